// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>The program's folders and files (Application.ApplicationPaths), as the host sets them.</summary>
    public class HostApplicationPaths
    {
        public string ProgramPath { get; set; }
        /// <summary>The installed keyboard layouts (*.dta), with a closing separator; the host installs them in Keyboards beside the program.</summary>
        public string InstalledKeyboardLayoutFilesPath { get; set; } =
            System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(HostApplicationPaths).Assembly.Location), "Keyboards") + System.IO.Path.DirectorySeparatorChar;
        public string WelcomeDisplayFile { get; set; }
        public string SelectUserDisplay { get; set; }
        public string ViewReadyMadePageSetsPath { get; set; }
        public string UserHomeDisplaysPath { get; set; }
        public string SpecialDisplaysPath { get; set; }
        public string SetupWizardPath { get; set; }
        public string ReadyMadeSymbolCommunicationPath { get; set; }
        public string ReadyMadeTextCommunicationPath { get; set; }
        public string ReadyMadeKeyboardsPath { get; set; }
        public string ReadyMadeEmailPath { get; set; }
        public string ReadyMadeTextMessagingPath { get; set; }
        public string ReadyMadeTelecommunicationPath { get; set; }
        public string ReadyMadeGamesPath { get; set; }
        public string ReadyMadePaperPath { get; set; }
        public string ReadyMadeMiscPath { get; set; }
    }
}
