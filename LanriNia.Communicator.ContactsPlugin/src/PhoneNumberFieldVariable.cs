using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.ContactsPlugin.Properties;

namespace LanriNia.Communicator.ContactsPlugin
{
    /// <summary>
    /// This variable is synced with the associated Edit Phone Number Field.
    /// When OnTextFieldChanged event is fired, it is therefore set to the content of 
    /// the field.
    /// </summary>
    class PhoneNumberFieldVariable : PluginVariableClass
    {
        internal const string VariableID = "{EACBD59D-6A2C-4FA1-8FD1-E0761CDFC16A}";
        private ContactsDocument _document;

        internal PhoneNumberFieldVariable(ContactsDocument document)
            : base(VariableID, Resources.PhoneNumberTextFieldVariableName)
        {
            // Starts empty without notifying, since the document has no edited contact to show
            // yet.
            SetValue("", false);

            _document = document;
            _document.OnTextFieldChanged += OnTextFieldChanged;
        }

        private void OnTextFieldChanged()
        {
            // Pushes the edited contact's number into the variable with notification so bound
            // fields update.
            SetValue(_document.EditedContact.PhoneNumber, true);
        }

        internal void SyncFromVariable()
        {
            // The variable text is copied as is into the number, with no format check here.
            _document.EditedContact.PhoneNumber = GetValue(true);
        }
    }
}
