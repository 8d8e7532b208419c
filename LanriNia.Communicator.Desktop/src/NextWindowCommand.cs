/*
 * Implements a plugin command that moves the foreground to the next visible application window,
 * one window per run. Execute enumerates desktop windows through a static callback. The callback
 * filters them by visibility, ownership and style bits into a shared static list. That snapshot is
 * merged into this instance's persistent rotation list, which keeps known windows in their old
 * order and appends new ones. The head of the rotation is then moved to the tail, activated and
 * optionally docked. ShowDialog and GetDetails read and write the single docking option, which
 * counts as true when absent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Desktop.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities.Win32;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;
using User = LanriNia.Communicator.Utilities.Win32.User;

namespace LanriNia.Communicator.Desktop
{
    internal class NextWindowCommand
        : PluginCommandClass<DesktopPlugin>
    {
        #region Constructors (1) 

        /// <summary>
        /// Passes the fixed command identifier and resource texts to the base class; HasDialog
        /// marks the command as configurable through ShowDialog.
        /// </summary>
        public NextWindowCommand()
            : base(CommandID,
                    DesktopResources.NextWindow,
                    DesktopResources.NextWindowDescription,
                    DesktopResources.DesktopGroupName,
                    DesktopResources.WindowsSubGroup)
        {
            HasDialog = true;
        }

        #endregion Constructors 

        #region Fields (4) 

        public const string DockProperty = "DockWindow";
        /// <summary>
        /// Static so the static enumeration callback can fill it; cleared at the start of every
        /// Execute, so it holds only the latest snapshot.
        /// </summary>
        private static List<IntPtr> updatedList = new List<IntPtr>();
        /// <summary>
        /// Set for the duration of Execute so the callback can skip this application's own window,
        /// and reset to null afterwards.
        /// </summary>
        private static VSCommunicatorLib.Window _window;
        /// <summary>
        /// Persists between runs on the same instance and fixes the rotation order; the front entry
        /// is the next window to activate.
        /// </summary>
        private List<IntPtr> _topLevelWindows = new List<IntPtr>();

        #endregion Fields 

        #region Properties (1) 

        public static string CommandID
        {
            get { return "{83DD738C-D81F-4b99-BB98-29317C4E3526}"; }
        }

        #endregion Properties 

        #region Methods (7) 

        // Private Methods (5) 

        private static bool EnumWindowCallBack(IntPtr hwnd, IntPtr lParam)
        {
            // Hidden windows and the application's own window are never collected.
            if (hwnd != (IntPtr)_window.hWnd && 
                User.IsWindowVisible(hwnd))
            {
                // TopLevel here means GetWindow with 4 returned no handle.
                bool TopLevel = (User.GetWindow(hwnd, 4) == IntPtr.Zero);
                int exStyle = User.GetWindowLong(hwnd, -20);
                int style = User.GetWindowLong(hwnd, -16);
                
                bool ToolWindow = ((exStyle & 0x80) != 0);
                bool AppWindow = ((exStyle & 0x40000) != 0);
                bool ControlParent = ((exStyle & 0x10000) != 0);
                bool Disabled = ((style & 0x08000000) != 0);
                // Keeps windows that are top-level and not tool windows, non-top-level windows
                // with the AppWindow bit, and any ControlParent window, but only when not
                // disabled.
                if ((TopLevel && !ToolWindow) ||
                    (!TopLevel && AppWindow) || ControlParent)
                {
                    if (Disabled == false)
                    {
                        updatedList.Add(hwnd);
                    }
                }
            }

            // Returning true lets EnumWindows continue through every remaining window.
            return true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // Must be assigned before enumeration, because the callback dereferences it for every
            // window.
            _window = Document.DisplayDocument.Application.Tools.Window;

            updatedList.Clear();
            //Get window list
            User.EnumWindowsDelegate callback = new User.EnumWindowsDelegate(EnumWindowCallBack);
            User.EnumWindows(callback, 0);

            // Update window list
            UpdateWindowList(updatedList);

            // Display next window
            if (_topLevelWindows.Count > 0)
            {
                // Rotation example: with [A, B, C], A is activated and the list becomes [B, C, A],
                // so the next run picks B if it still exists.
                IntPtr window = _topLevelWindows[0];

                _topLevelWindows.RemoveAt(0);
                _topLevelWindows.Add(window);

                ActivateWindow(window);
                bool shouldDock = GetPropertyValue(properties, DockProperty, true);
                // With only one window in the rotation, docking happens regardless of the stored
                // option.
                if (_topLevelWindows.Count == 1)
                {
                    shouldDock = true;
                }
                if (shouldDock)
                {
                    DockWindowCommand.DockWindow(window, Document.DisplayDocument);
                }
            }

            _window = null;
        }

        /// <summary>
        /// The parameter hides the static field of the same name. Surviving windows keep their
        /// relative order, and newly seen handles are appended in enumeration order.
        /// </summary>
        private void UpdateWindowList(List<IntPtr> updatedList)
        {
            // Delete any windows in the original list that are no longer there
            for (int index = _topLevelWindows.Count - 1; index >= 0; index--)
            {
                // The loop runs from the end so each RemoveAt only shifts entries already checked.
                IntPtr listWindowHandle = _topLevelWindows[index];
                if (!HasListItem(updatedList, listWindowHandle))
                {
                    _topLevelWindows.RemoveAt(index);
                }
            }
            // Add in any windows we have found that aren't already in the list
            foreach (IntPtr updatedListWindowPtr in updatedList)
            {
                if (!HasListItem(_topLevelWindows, updatedListWindowPtr))
                {
                    _topLevelWindows.Add(updatedListWindowPtr);
                }
            }
        }

        /// <summary>
        /// Linear scan by value equality, so the merge costs the product of both list lengths.
        /// </summary>
        private bool HasListItem(List<IntPtr> list, IntPtr value)
        {
            foreach (IntPtr candidate in list)
            {
                if (candidate.Equals(value))
                {
                    return true;
                }
            }
            return false;
        }

        private void ActivateWindow(IntPtr handle)
        {
            // Get the foreground window and verify it
            IntPtr hForegndWnd = new IntPtr(User.GetForegroundWindow());
            // Returns early when the target is already in the foreground, so it is neither shown
            // nor reattached.
            if (handle.Equals(hForegndWnd)) { return; }

            // Restore window if minimized, otherwise show it normally
            if (User.IsIconic(handle) != 0)
            {
                User.ShowWindow(handle, 9);
            }
            else
            {
                User.ShowWindow(handle, 5);
            }

            User.UpdateWindow(handle);

            // Attach to the foreground window (if any) and go active
            int junk;
            // The process id output is discarded; only the thread id of the foreground window is
            // compared.
            int hForegndTID = User.GetWindowThreadProcessId(hForegndWnd, out junk);
            int myTID = Kernel.GetCurrentThreadId();
            if (hForegndTID != myTID)
            {
                // Attaching this thread's input to the foreground thread is what lets
                // SetForegroundWindow take effect from here; the attachment is undone right after
                // activation.
                User.AttachThreadInput(hForegndTID, myTID, 1);
            }
            
            User.SetForegroundWindow(handle);
            User.BringWindowToTop(handle);

            if (hForegndTID != myTID)
            {
                User.AttachThreadInput(hForegndTID, myTID, 0);
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            NextWindowDialog dlg = new NextWindowDialog();

            dlg.DialogText = Name;
            dlg.DockWindow = GetPropertyValue(properties, DockProperty, true);
            //Display config window and save settings if user selects yes
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Replaces every stored property with the single docking flag, stored as text;
                // cancelling leaves the list untouched.
                properties.Clear();
                properties.Add(new PropertyClass(DockProperty, dlg.DockWindow.ToString()));
                return true;
            }

            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            // A missing property counts as docking enabled, matching Execute and ShowDialog.
            bool dockWindow = GetPropertyValue(properties, DockProperty, true);

            if (dockWindow)
            {
                return DesktopResources.DockActivatedWindow;
            }
            else
            {
                return string.Empty;
            }
        }

        #endregion Methods 
    }
}
