using System.Collections.Generic;
using System.ComponentModel.Composition;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.SkypePlugin.Commands;
using VSCommunicatorLib;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Participant
{
    /// <summary>
    /// One row of the participant list: its background, marked when the contact is chosen as a participant.
    /// </summary>
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class ParticipantBackgroundListButtonType : MultiStateButtonType<SkypeDocument>
    {
        public const string ButtonId = "{40DD9765-CB59-455E-8959-C3183CD67405}";

        public ParticipantBackgroundListButtonType() : base(ButtonId, Properties.Resources.BackgroundItem,
            Properties.Resources.ParticipantBackgroundButtonTypeDescription, Properties.Resources.MainGroupName,
            Properties.Resources.ParticipantListSubGroup)
        {
            IsList = true;
            DefaultCommands = new List<string> { SelectParticipantAction.CommandID };
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
        }

        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            if (!Document.ContactListButtonStyle.StyleIsApplied)
            {
                string color = GetPluginPropertyValue("{50702DB6-836C-4A4A-95CE-8C3F492D3DD7}", button);
                string border = GetPluginPropertyValue("{55E4BA53-1491-4E9F-99D6-F50BFE1A3F18}", button);
                string borderColor = GetPluginPropertyValue("{1D3E394D-51BA-4B88-B0AB-AC3D47F4848B}", button);
                int borderValue, colorValue, borderColorValue;
                if (int.TryParse(border, out borderValue) && int.TryParse(color, out colorValue) && int.TryParse(borderColor, out borderColorValue))
                    Document.ContactListButtonStyle.SetStyle(borderValue, colorValue, borderColorValue);
            }
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            var attributes = new ButtonAttributes();
            int itemIndex = Document.ParticipantListScroll.CurrentScrollIndex + index;
            ButtonTypeExtensions.SetDefaultVisibility(attributes, itemIndex, Document.ParticipantListScroll.TotalItemsCount);
            if (Document.SelectedParticipants != null && Document.SelectedParticipants.ContainsKey(itemIndex))
            {
                attributes.BorderColor = Document.ContactListButtonStyle.BorderColor;
                attributes.BorderThickness = Document.ContactListButtonStyle.BorderThickeness;
                attributes.BGColor = Document.ContactListButtonStyle.BackgroundColor;
            }
            return attributes;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateListButtonTextView(Plugin, buttonID, Properties.Resources.BackgroundListItem);
        }
    }
}
