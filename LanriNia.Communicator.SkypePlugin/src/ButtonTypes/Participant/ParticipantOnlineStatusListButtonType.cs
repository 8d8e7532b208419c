using System.Collections.Generic;
using System.ComponentModel.Composition;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.Commands;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Participant
{
    /// <summary>
    /// One row of the participant list (the contacts): the online status.
    /// </summary>
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class ParticipantOnlineStatusListButtonType : OnlineStatusListButtonTypeBase
    {
        public const string ButtonId = "{36AA91E1-1436-4EC0-AEE4-EF1B557DF8CD}";

        public ParticipantOnlineStatusListButtonType() : base(ButtonId, Properties.Resources.OnlineStatusItem,
            Properties.Resources.ParticipantStatusButtonTypeDescription, Properties.Resources.MainGroupName,
            Properties.Resources.ParticipantListSubGroup)
        {
            IsList = true;
            DefaultCommands = new List<string> { SelectParticipantAction.CommandID };
        }

        public override string GetOnlineStatus(int buttonIndex)
        {
            return Document.GetContactStatus(Document.ParticipantListScroll.CurrentScrollIndex + buttonIndex);
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            var attributes = new ButtonAttributes();
            ButtonTypeExtensions.SetDefaultVisibility(attributes, Document.ParticipantListScroll.CurrentScrollIndex + index, Document.ParticipantListScroll.TotalItemsCount);
            return attributes;
        }
    }
}
