/*
 * Turns a control's painting on or off by sending the set-redraw message with 1 or 0 as the first
 * parameter. Reading Handle creates the window handle if the control has none yet.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.Win32;

namespace LanriNia.Communicator.Utilities.Extensions
{
    public static class ControlExtensions
    {
        private const uint SetRedrawMessage = 0x000B;

        public static void SetRedrawEnabled(this Control control, bool enable)
        {
            User.SendMessage(control.Handle, SetRedrawMessage, new IntPtr(Convert.ToInt32(enable)), new IntPtr(0));
        }
    }
}
