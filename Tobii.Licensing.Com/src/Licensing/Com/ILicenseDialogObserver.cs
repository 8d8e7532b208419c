using System;
using System.Runtime.InteropServices;

namespace Tobii.Licensing.Com
{
	/// <summary>
	/// A license dialog observer will be called back if the license dialog is forced closed due to invalid license
	/// </summary>
	[Guid("A10E2921-1CBC-4D40-8270-E48B2F84B72F")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILicenseDialogObserver
    {
        /// <summary>
        /// Callback for Closing application
        /// </summary>
        void ApplicationShutdownRequested();
    }
}
