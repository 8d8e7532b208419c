using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.ContactsPlugin.Properties;

namespace LanriNia.Communicator.ContactsPlugin
{
    /// <summary>
    /// This variable is synced with the associated Edit Field.
    /// When OnTextFieldChanged event is fired, it is therefore set to the content of 
    /// the field.
    /// </summary>
    class EmailTextFieldVariable : PluginVariableClass
    {
        internal const string VariableID = "{A56CCAEB-CD43-4795-995A-264D2A15B06E}";
        private ContactsDocument _document;

        internal EmailTextFieldVariable(ContactsDocument document)
            : base(VariableID, Resources.EmailTextFieldVariableName)
        {
            // Starts empty without notifying, since the document has no edited contact to show
            // yet.
            SetValue("", false);

            _document = document;
            _document.OnTextFieldChanged += OnTextFieldChanged;
        }

        private void OnTextFieldChanged()
        {
            // Pushes the edited contact's email into the variable with notification so bound
            // fields update.
            SetValue(_document.EditedContact.Email, true);
        }

        internal void SyncFromVariable()
        {
            // Reverse direction: the variable's current text overwrites the edited contact's
            // email.
            _document.EditedContact.Email = GetValue(true);
        }
    }
}
