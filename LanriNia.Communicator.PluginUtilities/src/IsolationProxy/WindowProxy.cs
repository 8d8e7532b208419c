/*
 * Implements IWindow by passing every method and property on to the application's window object,
 * reached from the display document through Application.Tools.Window. Nothing is cached: each call
 * walks that chain again, so it acts on whatever window object the document reports at that
 * moment, and getters return live values. Setters write straight through with no checks or
 * conversion, so ranges and side effects are left to the target window.
 */
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginUtilities.IsolationProxy
{
    public class WindowProxy : IWindow
    {
        /// <summary>
        /// The only state, fixed at construction and read by every member.
        /// </summary>
        readonly DisplayDocument _document;

        /// <summary>
        /// Stored as given; every member dereferences it, so it must be non-null for any call to
        /// succeed.
        /// </summary>
        public WindowProxy(DisplayDocument document)
        {
            _document = document;
        }

        #region IWindow Members

        /// <summary>
        /// Methods pass the call on unchanged and add nothing of their own.
        /// </summary>
        public void Activate()
        {
            _document.Application.Tools.Window.Activate();
        }

        public void ActivatePrevious()
        {
            _document.Application.Tools.Window.ActivatePrevious();
        }

        /// <summary>
        /// Both read and write go to the target each time, so reading back after a set returns what
        /// the target reports, not a stored copy.
        /// </summary>
        public bool AlwaysOnTop
        {
            get
            {
                return _document.Application.Tools.Window.AlwaysOnTop;
            }
            set
            {
                _document.Application.Tools.Window.AlwaysOnTop = value;
            }
        }

        public void Decorate()
        {
            _document.Application.Tools.Window.Decorate();
        }

        public bool FullScreen
        {
            get
            {
                return _document.Application.Tools.Window.FullScreen;
            }
            set
            {
                _document.Application.Tools.Window.FullScreen = value;
            }
        }

        /// <summary>
        /// Size and position values are plain ints handed on as they are; no bounds are enforced
        /// here.
        /// </summary>
        public int Height
        {
            get
            {
                return _document.Application.Tools.Window.Height;
            }
            set
            {
                _document.Application.Tools.Window.Height = value;
            }
        }

        public int Left
        {
            get
            {
                return _document.Application.Tools.Window.Left;
            }
            set
            {
                _document.Application.Tools.Window.Left = value;
            }
        }

        public bool Maximized
        {
            get
            {
                return _document.Application.Tools.Window.Maximized;
            }
            set
            {
                _document.Application.Tools.Window.Maximized = value;
            }
        }

        public bool Minimized
        {
            get
            {
                return _document.Application.Tools.Window.Minimized;
            }
            set
            {
                _document.Application.Tools.Window.Minimized = value;
            }
        }

        /// <summary>
        /// Read-only, like hWnd, since there is no setter to pass on.
        /// </summary>
        public int PreviousActive
        {
            get
            {
                return _document.Application.Tools.Window.PreviousActive;
            }
        }

        public void Refresh()
        {
            _document.Application.Tools.Window.Refresh();
        }

        public void ResetWindowStyle()
        {
            _document.Application.Tools.Window.ResetWindowStyle();
        }

        public void ToggleWindowStyle()
        {
            _document.Application.Tools.Window.ToggleWindowStyle();
        }

        public int Top
        {
            get
            {
                return _document.Application.Tools.Window.Top;
            }
            set
            {
                _document.Application.Tools.Window.Top = value;
            }
        }

        /// <summary>
        /// Passed through as an int with no range check here.
        /// </summary>
        public int Transparency
        {
            get
            {
                return _document.Application.Tools.Window.Transparency;
            }
            set
            {
                _document.Application.Tools.Window.Transparency = value;
            }
        }

        public bool Visible
        {
            get
            {
                return _document.Application.Tools.Window.Visible;
            }
            set
            {
                _document.Application.Tools.Window.Visible = value;
            }
        }

        public int Width
        {
            get
            {
                return _document.Application.Tools.Window.Width;
            }
            set
            {
                _document.Application.Tools.Window.Width = value;
            }
        }

        /// <summary>
        /// Returns the target's handle value as an int.
        /// </summary>
        public int hWnd
        {
            get
            {
                return _document.Application.Tools.Window.hWnd;
            }
        }

        #endregion
    }
}
