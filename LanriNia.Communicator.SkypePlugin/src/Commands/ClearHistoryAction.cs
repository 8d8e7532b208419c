/*
 * Clears message history either for the selected contact or for every contact, depending on one
 * boolean property named ClearAll. ShowDialog lets the user pick the mode and stores it in the
 * property list. Execute later reads it back and falls back to the selected contact when the
 * property is absent.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.Forms;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.Commands
{
    internal class ClearHistoryAction : PluginCommandClass<SkypeDocument>
    {
        public const string CommandID = "{A2EF813D-50E2-4303-B42A-36ABE4E9077D}";
        public const string ClearAllPropertyName = "ClearAll";

        public ClearHistoryAction()
            : base(CommandID,
                   Resources.ClearHistoryActionName,
                   Resources.ClearHistoryActionDescription,
                   Resources.MainGroupName,
                   Resources.SubHistory)
        {
            // Set so the command offers the ShowDialog below for choosing between the two clearing
            // modes.
            HasDialog = true;
        }

        public override void Execute(System.Collections.Generic.List<PluginBase.IProperty> properties)
        {
            var clearAll = GetPropertyValue<bool>(properties, ClearAllPropertyName, false);

            if (clearAll)
            {
                Document.ClearHistoryForAllContacts();
            }
            else
            {
                Document.ClearHistoryForSelectedContact();
            }
        }

        public override bool ShowDialog(System.Collections.Generic.List<PluginBase.IProperty> properties)
        {
            var clearAll = GetPropertyValue<bool>(properties, ClearAllPropertyName, false);
            var dlg = new ClearHistoryForm(clearAll);
            dlg.DialogText = Name;
            bool result = dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK;

            if (result)
            {
                // On OK the whole list is replaced by the single ClearAll entry; on cancel the
                // previous properties are left untouched.
                properties.Clear();
                properties.Add(new PropertyClass(ClearAllPropertyName, dlg.IsClearAllContactsHistory));
            }
            return result;
        }
    }
}
