// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>The host's main window: its place and style as set; activating and redrawing do nothing here.</summary>
    public class Window : IWindow
    {
        public Window()
        {
            Visible = true;
        }

        public void Activate()
        {
        }

        public void ActivatePrevious()
        {
        }

        public bool AlwaysOnTop { get; set; }

        public void Decorate()
        {
        }

        public bool FullScreen { get; set; }
        public int Height { get; set; }
        public int Left { get; set; }
        public bool Maximized { get; set; }
        public bool Minimized { get; set; }
        public int PreviousActive { get; set; }

        public void Refresh()
        {
        }

        public void ResetWindowStyle()
        {
        }

        public void ToggleWindowStyle()
        {
        }

        public int Top { get; set; }
        public int Transparency { get; set; }
        public bool Visible { get; set; }
        public int Width { get; set; }
        public int hWnd { get; set; }
    }
}
