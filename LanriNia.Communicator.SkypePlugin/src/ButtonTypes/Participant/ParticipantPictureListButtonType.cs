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
    /// One row of the participant list (the contacts): the picture.
    /// </summary>
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class ParticipantPictureListButtonType : MultiStateButtonType<SkypeDocument>
    {
        public const string ButtonId = "{7672B8BC-D1CF-45FF-BFEA-DA076555C9A7}";

        public ParticipantPictureListButtonType() : base(ButtonId, Properties.Resources.PictureItem,
            Properties.Resources.ParticipantPictureButtonTypeDescription, Properties.Resources.MainGroupName,
            Properties.Resources.ParticipantListSubGroup)
        {
            IsList = true;
            DefaultCommands = new List<string> { SelectParticipantAction.CommandID };
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateListButtonPictureAfterSelection(Plugin, buttonID, ID, Document.ParticipantListScroll, Document.GetContactPicturePath);
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            var attributes = new ButtonAttributes();
            ButtonTypeExtensions.SetDefaultVisibility(attributes, Document.ParticipantListScroll.CurrentScrollIndex + index, Document.ParticipantListScroll.TotalItemsCount);
            return attributes;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateListButtonTextView(Plugin, buttonID, Properties.Resources.PictureListItem);
        }
    }
}
