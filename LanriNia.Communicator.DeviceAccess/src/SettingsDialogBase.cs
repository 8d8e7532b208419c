using System;
using System.Diagnostics;

namespace LanriNia.Communicator.DeviceAccess
{
    /// <summary>
    /// Base class for the settings dialog. Class uses the platform to determine what 
    /// values to parse in as parameters to ShowDialogForFeatureAction.
    /// </summary>
    /// <seealso cref="LanriNia.Communicator.DeviceAccess.ISettingsDialog" />
    public class SettingsDialogBase : ISettingsDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsDialogBase" /> class.
        /// </summary>
        /// <param name="supportModalWindow">if set to <c>true</c> [support modal window].</param>
        public SettingsDialogBase(bool supportModalWindow)
        {
            // Fixed at construction; it decides whether a caller's parent window is honoured.
            SupportModalWindow = supportModalWindow;
        }

        /// <summary>
        /// Gets a value indicating whether this instance support modal window.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance support modal window; otherwise, <c>false</c>.
        /// </value>
        public bool SupportModalWindow { get; private set; }

        /// <summary>
        /// Shows the dialog for feature.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="parentWindow">The parent window.</param>
        public void ShowDialogForFeature(Feature feature, IntPtr parentWindow)
        {
            IntPtr hWnd;
            // Without modal support the caller's window is always ignored and the process main
            // window is used.
            if (SupportModalWindow)
            {
                // IntPtr.Zero means no parent was given, so the process main window stands in.
                hWnd = parentWindow != IntPtr.Zero ? parentWindow : GetCommunicatorWindowHandle();
            }
            else
            {
                hWnd = GetCommunicatorWindowHandle();
            }

            ShowDialogForFeatureAction(feature, hWnd);
        }

        /// <summary>
        /// Shows the dialog for feature.
        /// </summary>
        /// <param name="feature">The feature.</param>
        public void ShowDialogForFeature(Feature feature)
        {
            // IntPtr.Zero makes the main window the parent in both modes.
            ShowDialogForFeature(feature, IntPtr.Zero);
        }

        protected static IntPtr GetCommunicatorWindowHandle()
        {
            // IntPtr.Zero when the process has no main window.
            return Process.GetCurrentProcess().MainWindowHandle;
        }

        /// <summary>
        /// When overridden in a derived class, performs the task of showing the dialog for the specified feature.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="parentWindow">The parent window.</param>
        protected virtual void ShowDialogForFeatureAction(Feature feature, IntPtr parentWindow)
        {
        }
    }
}
