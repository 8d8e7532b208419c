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
    /// One row of the participant list (the contacts): the name.
    /// </summary>
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class ParticipantNameListButtonType : MultiStateButtonType<SkypeDocument>
    {
        public const string ButtonId = "{D0F2B4C6-1A8E-4D5F-B7C9-3E5A7C9E1F82}";

        public ParticipantNameListButtonType() : base(ButtonId, Properties.Resources.NameItem,
            Properties.Resources.ParticipantButtonTypeDescription, Properties.Resources.MainGroupName,
            Properties.Resources.ParticipantListSubGroup)
        {
            IsList = true;
            DefaultCommands = new List<string> { SelectParticipantAction.CommandID };
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateListButtonTextAfterSelection(Plugin, buttonID, ID, Document.ParticipantListScroll, Document.GetContactName);
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            var attributes = new ButtonAttributes();
            ButtonTypeExtensions.SetDefaultVisibility(attributes, Document.ParticipantListScroll.CurrentScrollIndex + index, Document.ParticipantListScroll.TotalItemsCount);
            return attributes;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateListButtonTextView(Plugin, buttonID, Properties.Resources.NameListItem);
        }
    }
}
