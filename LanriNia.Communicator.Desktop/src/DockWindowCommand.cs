/*
 * Moves another top-level window into the largest free strip of the primary screen's working area
 * beside the communicator window, and resizes it there when it can be resized. Execute takes the
 * previously active window handle from the host and passes it to DockWindow. DockWindow filters
 * the handle through IsTaskbarWindow, then hands the communicator's current bounds to
 * ArrangeToMaxRect as the area to avoid. The public static DockWindow can also be called directly
 * with any handle.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Desktop.Properties;
using LanriNia.Communicator.Utilities.Win32;

namespace LanriNia.Communicator.Desktop
{
    internal class DockWindowCommand : PluginCommandClass<DesktopPlugin>
    {
        public static string CommandID { get { return "{8FB87CF9-F083-4509-99FD-0DC2268B565A}"; } }

        public DockWindowCommand()
            : base(CommandID, DesktopResources.DockWindow,
                    DesktopResources.DockWindowDescription,
                  DesktopResources.DesktopGroupName, DesktopResources.WindowsSubGroup)
        {

        }

        public override void Execute(List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayDocument displayDocument = this.Document.DisplayDocument;
			int previousWindowHandle;
			previousWindowHandle = displayDocument.Application.Tools.Window.PreviousActive;

            // A zero handle means there is no previous window. The communicator's own handle is
            // skipped so it is never docked beside itself.
            if (previousWindowHandle != 0 && previousWindowHandle != displayDocument.Application.Tools.Window.hWnd)
            {
                DockWindow(new IntPtr(previousWindowHandle), displayDocument);
            }
        }

        public static void DockWindow(IntPtr windowHandle, VSCommunicatorLib.DisplayDocument displayDocument)
        {
            if (windowHandle.Equals(new IntPtr(0)))
            {
                return;
            }

            // Only windows that pass the taskbar test are moved; all others are left where they
            // are.
            if (IsTaskbarWindow(windowHandle))
            {
                var communicatorWindow = displayDocument.Application.Tools.Window;
                Rectangle communicatorCurrentRect = new Rectangle();
                communicatorCurrentRect.Location = new Point(communicatorWindow.Left, communicatorWindow.Top);
                communicatorCurrentRect.Size = new Size(communicatorWindow.Width, communicatorWindow.Height);
                ArrangeToMaxRect(windowHandle, communicatorCurrentRect);
            }
        }

        private static bool IsTaskbarWindow(IntPtr hWnd)
        {
            bool isVisible = User.IsWindowVisible(hWnd);
            IntPtr ownerHandle = User.GetParent(hWnd);
            int exStyle = User.GetWindowLong(hWnd, (int)User.GetWindowLongFlags.GWL_EXSTYLE);
            
            // A window counts when it is visible, has no parent, and either lacks WS_EX_TOOLWINDOW
            // while ownerless or has WS_EX_APPWINDOW while owned. In the test below, && binds
            // tighter than ||.
            if (isVisible && ownerHandle == IntPtr.Zero)
            {
                bool ownerless = (User.GetWindow(hWnd, (int)User.GetWindowFlags.GW_OWNER) == IntPtr.Zero);
                bool hasAppWindow = (exStyle & (int)User.ExtendedWindowStyles.WS_EX_APPWINDOW) != 0;

                if ((exStyle & (int)User.ExtendedWindowStyles.WS_EX_TOOLWINDOW) == 0 && ownerless || 
					hasAppWindow && !ownerless)
                {
                    return true;
                }
            }
            
            return false;
        }

        private static void ArrangeToMaxRect(IntPtr hWnd, Rectangle avoidRect)
        {
            // Builds four strips of the working area that lie above, below, left of and right of
            // avoidRect. Example: a working area of 0,0,1920x1040 with the communicator at
            // 0,0,400x1040 gives zero-area top, bottom and left strips, and a 1520x1040 right
            // strip starting at x=400.
            Rectangle screenRect = Screen.PrimaryScreen.WorkingArea;

            // possible rects for window arrangement
            Rectangle topRect = new Rectangle(screenRect.Location, screenRect.Size);
            topRect.Height = avoidRect.Top - topRect.Top;

            Rectangle bottomRect = new Rectangle();
            bottomRect.Location = new Point(screenRect.Left, avoidRect.Bottom);
            bottomRect.Size = new Size(screenRect.Width, screenRect.Bottom - avoidRect.Bottom);

            Rectangle leftRect = new Rectangle(screenRect.Location, screenRect.Size);
            leftRect.Width = avoidRect.Left - leftRect.Left;

            Rectangle rightRect = new Rectangle();
            rightRect.Location = new Point(avoidRect.Right, screenRect.Top);
            rightRect.Size = new Size(screenRect.Right - avoidRect.Right, screenRect.Height);

            // find max rectangle
            Rectangle maxRect = topRect;
            // The strict < keeps the earlier strip when areas are equal, so ties prefer top, then
            // bottom, then left.
            if (maxRect.Width * maxRect.Height < bottomRect.Width * bottomRect.Height)
            {
                maxRect = bottomRect;
            }
            if (maxRect.Width * maxRect.Height < leftRect.Width * leftRect.Height)
            {
                maxRect = leftRect;
            }
            if (maxRect.Width * maxRect.Height < rightRect.Width * rightRect.Height)
            {
                maxRect = rightRect;
            }

            // HWND_TOP is an instance member of User, which is why this instance is created.
            User user = new User();
            // Resizable windows are given the strip's full size. A maximized window is restored
            // first so that it leaves the maximized state before it is placed.
            if ((User.GetWindowLong(hWnd, (int)User.GetWindowLongFlags.GWL_STYLE) & (int)User.WindowStyles.WS_SIZEBOX) != 0)
            {
                if (User.IsZoomed(hWnd) != 0)
                {
                    User.ShowWindow(hWnd, (int)User.ShowWindowFlags.SW_SHOWNORMAL);
                }
                User.SetWindowPos(hWnd, user.HWND_TOP, maxRect.Left, maxRect.Top, maxRect.Width, maxRect.Height, 0);
            }
            else
            {
                // Windows without a sizing border keep their size through SWP_NOSIZE and are only
                // moved to the strip's top-left corner.
                User.SetWindowPos(hWnd, user.HWND_TOP, maxRect.Left, maxRect.Top, maxRect.Width, maxRect.Height, 
                    (int)(User.SetWindowPosFlags.SWP_NOSIZE));
            }
        }
    }
}
