using System.Runtime.InteropServices;

namespace Tobii.Licensing.Com
{
	/// <summary>
	/// Not required for use, but if you opt in to providing a logger, it must contain these implemented four primitive messaging types.
	/// </summary>
	[Guid("745AF48A-89EC-48BA-802B-C27026EE5052")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILicenseLogger
    {
        /// <summary>
        /// Output a debug message
        /// </summary>
        /// <param name="message">Message to log</param>
        void Debug(string message);

        /// <summary>
        /// Output an informational message
        /// </summary>
        /// <param name="message">Message to log</param>
        void Info(string message);

        /// <summary>
        /// Output a message indicating a warning
        /// </summary>
        /// <param name="message">Message to log</param>
        void Warning(string message);

        /// <summary>
        /// Output a message indicating an error
        /// </summary>
        /// <param name="message">Message to log</param>
        void Error(string message);
    }
} 
