// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>
    /// The host's own dialogs. No dialog is shown here: the ones that open a settings window do
    /// nothing, and the ones that ask the user to choose come back as cancelled (nothing chosen).
    /// </summary>
    public class Dialogs : IDialogs
    {
        public bool IsEditButtonWizardOpen { get; set; }

        /// <summary>Whether the edit button toolbar is shown.</summary>
        public bool EditButtonToolbar { get; set; }

        public string BrowseForPicture()
        {
            return string.Empty;
        }

        public string SelectPage(bool allowPopups)
        {
            return string.Empty;
        }

        public void SelectPage2(ref string selectedPage, ref bool wizardStyle, ref bool runScriptOnClose, bool isPopup)
        {
        }

        public void ChooseFavorite(FavoriteType favoriteType) { }
        public void ChangeSelectedDisplayOrderForContext(string contextName) { }
        public void ConfigureAudibleCue() { }
        public void ConfigureContacts() { }
        public void ConfigureDataFolders() { }
        public void ConfigureDictionaries() { }
        public void ConfigureGrammar() { }
        public void ConfigureHighlighting() { }
        public void ConfigureInputMethod() { }
        public void ConfigureKeyboardLayout() { }
        public void ConfigureLinkVisualization() { }
        public void ConfigureManageUsers() { }
        public void ConfigureMouseEmulation() { }
        public void ConfigureOrganizeMyPageSets() { }
        public void ConfigurePictureLibrarySettings() { }
        public void ConfigurePlaybackDevices() { }
        public void ConfigureReadAsYouType() { }
        public void ConfigureScanSettings() { }
        public void ConfigureStartupUser() { }
        public void ConfigureWordPrediction() { }
        public void ImportExportWizard() { }
        public void InvertEditButtonToolbar() { EditButtonToolbar = !EditButtonToolbar; }
        public void NewPageSet() { }
        public void OpenAlternativePronounciations() { }
        public void OpenCommunicatorHelpFile() { }
        public void OpenCommunicatorPrintedManual() { }
        public void OpenDownloadFirefoxPage() { }
        public void OpenGazeOnlineSupportAndDownload() { }
        public void OpenLicenseManager() { }
        public void OpenMyRecordedSounds() { }
        public void OpenOnlineSupportAndDownloads() { }
        public void OpenOnlineTrainingMaterial() { }
        public void OpenPageSet() { }
        public void OpenRecordNewSound() { }
        public void SoundLibraries() { }
        public void SoundSettings() { }
    }
}
