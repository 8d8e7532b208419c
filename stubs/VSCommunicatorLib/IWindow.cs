// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    public interface IWindow
    {
        void Activate();
        void ActivatePrevious();
        bool AlwaysOnTop { get; set; }
        void Decorate();
        bool FullScreen { get; set; }
        int Height { get; set; }
        int Left { get; set; }
        bool Maximized { get; set; }
        bool Minimized { get; set; }
        int PreviousActive { get; }
        void Refresh();
        void ResetWindowStyle();
        void ToggleWindowStyle();
        int Top { get; set; }
        int Transparency { get; set; }
        bool Visible { get; set; }
        int Width { get; set; }
        int hWnd { get; }
    }
}
