using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.ContactsPlugin.Properties;

using VSCommunicatorLib;

namespace LanriNia.Communicator.ContactsPlugin
{
    /// <summary>
    /// This variable is synced with the associated phone usage selection.
    /// When OnPhoneNumberUsageChanged event is fired, it is therefore set to the 
    /// selected usage.
    /// </summary>
    class PhoneUsageTypeFieldVariable : PluginVariableClass
    {
        internal const string VariableID = "{46E2C556-0877-435C-A414-F8AF12216BBD}";
        private ContactsDocument _document;

        internal PhoneUsageTypeFieldVariable(ContactsDocument document)
            : base(VariableID, Resources.PhoneUsageTypeFieldVariableName)
        {
            SetValue("", false);

            _document = document;
            // Tied to the usage change event, not OnTextFieldChanged, so text edits do not reset
            // it.
            _document.OnPhoneNumberUsageChanged += OnPhoneUsageChanged;
        }

        private void OnPhoneUsageChanged()
        {
            // The usage is stored as display text, which SyncFromVariable must match back exactly.
            SetValue(_document.PhoneUsageToString(_document.EditedPhoneUsage), true);
        }

        internal void SyncFromVariable()
        {
            // Language dependant solution (and fragile solution: better would be to have a setter using an index when in newer virtual script) 
            string val = GetValue(true);
            // Matching is against the localized resource strings; any other value, including
            // empty, becomes Both.
            if (val == Resources.CallingOnly)
                _document.EditedPhoneUsage = PhoneNumberUsage.PhoneOnly;
            else if (val == Resources.TextMessagingOnly)
                _document.EditedPhoneUsage = PhoneNumberUsage.MessagingOnly;
            else
                _document.EditedPhoneUsage = PhoneNumberUsage.Both;
        }
    }
}
