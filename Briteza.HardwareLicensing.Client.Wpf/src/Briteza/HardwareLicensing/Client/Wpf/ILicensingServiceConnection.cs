using System.Threading;
using ZalreRia.HardwareLicensing.Client.Contracts;

namespace Briteza.HardwareLicensing.Client.Wpf
{
    /// <summary>
    /// Service stays null until Open succeeds, and again after Close.
    /// </summary>
    public interface ILicensingServiceConnection
    {
        /// <summary>
        /// The service
        /// </summary>
        ILicensingService Service { get; }

        /// <summary>
        /// Opens the connection with the host.
        /// </summary>
        /// <param name="ct">The cancellation token</param>
        /// <returns>True if the connection was open</returns>
        bool Open(CancellationToken ct = default(CancellationToken));

        /// <summary>
        /// Closes the connection with the host
        /// </summary>
        void Close();
    }
}
