namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// The notifications that the Phrase plug-in reacts to (PluginClass.Notify). Those that
    /// NotifyConstants also names keep its number; the others follow its last one.
    /// </summary>
    public enum eNotify
    {
        DisplayLoaded = NotifyConstants.DisplayOpen,
        DisplayClosing = NotifyConstants.DisplayClose,
        PhrasePredictionChanged = NotifyConstants.PhrasePredictionChange,
        LocaleChanged = NotifyConstants.SelectedPageSetsChanged + 1,
        ShowTextStorageChanged,
        ConversationPhraseListNotify,
        AfterTalk,
        StartMessageWindowChanged
    }
}
