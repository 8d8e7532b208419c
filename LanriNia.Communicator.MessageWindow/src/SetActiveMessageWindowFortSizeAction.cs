/*
 * Sets the font size of the document's active message window to a stored integer. Execute,
 * ShowDialog and GetDetails all read the FontSize entry with 16 as the default. A confirmed dialog
 * replaces the property list with that single entry, so the number shown by GetDetails is the one
 * Execute applies.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginBase;
using System.Windows.Forms;
using LanriNia.Communicator.MessageWindow.Dialogs;
using LanriNia.Communicator.MessageWindow.Properties;

namespace LanriNia.Communicator.MessageWindow
{
    internal class SetActiveMessageWindowFortSizeAction : PluginCommandClass<MessageWindowPlugin>
    {

        public const string CommandID = "{DE85BB8B-548C-4c47-BCA7-B4AB642CCD98}";
        public const string PropertyFontSize = "FontSize";
        public SetActiveMessageWindowFortSizeAction()
            : base(CommandID,
                MessageWindowResource.SetMessageWindowFontSizeActionName,
                MessageWindowResource.SetMessageWindowFontSizeActionDescription,
                MessageWindowResource.MessageWindowGroupName,
                MessageWindowResource.GeneralSubGroup)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // The default of 16 is repeated in all three methods; they must stay equal for the
            // details text to match what Execute does.
            int fontSizeAsInt = GetPropertyValue(properties, PropertyFontSize, 16);
            // Only the window active at the moment of execution is changed.
            Document.ActiveMessageWindow.SetFontSize(fontSizeAsInt);
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            SetMessageWindowFontSizeActionDialog dialog = new SetMessageWindowFontSizeActionDialog();
            dialog.DialogText = Name;
            dialog.FontSize = GetPropertyValue(properties, PropertyFontSize,16);
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            // After OK the list holds exactly one FontSize entry, with the size as a decimal
            // string.
            properties.Clear();
            properties.Add(new PropertyClass(PropertyFontSize, dialog.FontSize.ToString()));   
            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            return GetPropertyValue (properties, PropertyFontSize,16).ToString();
        }  
    }
}
