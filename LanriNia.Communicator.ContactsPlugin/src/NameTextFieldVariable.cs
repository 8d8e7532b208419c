using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.ContactsPlugin.Properties;

namespace LanriNia.Communicator.ContactsPlugin
{
    /// <summary>
    /// This variable is synced with the associated Edit Field.
    /// When OnTextFieldChanged event is fired, it is therefore set to the content of 
    /// the field.
    /// </summary>
    class NameTextFieldVariable : PluginVariableClass
    {
        internal const string VariableID = "{1E415A02-5DC6-4AC7-B954-83C610BDBFFD}";
        private ContactsDocument _document;

        internal NameTextFieldVariable(ContactsDocument document)
            : base(VariableID, Resources.NameTextFieldVariableName)
        {
            // Starts empty without notifying, since the document has no edited contact to show
            // yet.
            SetValue("", false);

            _document = document;
            _document.OnTextFieldChanged += OnTextFieldChanged;
        }

        private void OnTextFieldChanged()
        {
            // Pushes the edited contact's name into the variable with notification so bound fields
            // update.
            SetValue(_document.EditedContact.Name, true);
        }

        internal void SyncFromVariable()
        {
            _document.EditedContact.Name = GetValue(true);
        }
    }
}
