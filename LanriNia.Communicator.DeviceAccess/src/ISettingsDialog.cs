/*
 * A COM-visible entry point for showing the settings dialog of a Feature, with or without a parent
 * window handle.
 */
using System;
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.DeviceAccess
{
    [ComVisible(true)]
    public interface ISettingsDialog
    {
        void ShowDialogForFeature(Feature feature, IntPtr parentWindow);
        void ShowDialogForFeature(Feature feature);
    }
}
