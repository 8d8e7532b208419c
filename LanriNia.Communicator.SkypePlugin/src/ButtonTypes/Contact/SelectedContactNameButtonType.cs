/*
 * Shows the selected contact's name on a single button, taken from Document.GetSelectedContactName
 * on every update, and uses the shared single-button helper for the setup view.
 */
using System.ComponentModel.Composition;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Contact
{
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class SelectedContactNameButtonType : PluginButtonTypeClass<SkypeDocument> 
    {
        public static string ButtonTypeID {get { return "{6061E089-8381-4D33-891B-D908BAD379D1}"; }}

        public SelectedContactNameButtonType() : 
            base(ButtonTypeID,
            Properties.Resources.Name, 
            Properties.Resources.SelectedContactNameButtonTypeDescription,
            Properties.Resources.MainGroupName, 
            Properties.Resources.SelectedContactCategory)
        {
        }

        public override void UpdateButton(int buttonID, System.Collections.Generic.List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID( buttonID );
            // A button ID missing from the display leaves nothing to update; unlike the call
            // buttons, no popup check runs afterwards.
            if (button!=null)
            {
                button.TextObject.Text = Document.GetSelectedContactName();
            }
        }

        public override void UpdateButtonSetupView(int buttonID, System.Collections.Generic.List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateSingleButtonView(Plugin, buttonID, Properties.Resources.Name);
        }
    }
}
