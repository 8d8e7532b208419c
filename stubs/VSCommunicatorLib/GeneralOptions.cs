// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    public interface IGeneralOptions
    {
        InputMode InputMode { get; set; }
        bool PreventContextMenu { get; set; }
        bool OnScreenKeyboard { get; set; }
        bool BigToolBars { get; set; }
        bool AutoHideMouseCursor { get; set; }
    }

    /// <summary>A user's general options, as set.</summary>
    public class GeneralOptions : IGeneralOptions
    {
        public InputMode InputMode { get; set; }
        public ScanSwitchModeType ScanSwitchMode { get; set; }
        public StartupDisplay StartupDisplay { get; set; }
        public string KeyboardLayoutFile { get; set; }
        public int KeyboardLayout { get; set; }
        public string UserHome { get; set; }
        public bool ContentDeveloperMode { get; set; }
        public bool PreventContextMenu { get; set; }
        public bool OnScreenKeyboard { get; set; }
        public bool BigToolBars { get; set; }
        public bool AutoHideMouseCursor { get; set; }
    }
}
