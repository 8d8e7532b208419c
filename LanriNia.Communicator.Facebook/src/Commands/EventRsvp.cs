using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using LanriNia.Communicator.Facebook.ButtonTypes.Events.Reply;
using LanriNia.Communicator.Facebook.Forms;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.Commands
{
    /// <summary>
    /// Replies to the current event's invitation. The reply is the command's own, else the one
    /// of the pressed reply button, else the user picks it.
    /// </summary>
    class EventRsvp : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{57422CB3-595B-449d-839C-AFBF4AA9EB6A}";
        private const string ReplyProperty = "Reply";

        public EventRsvp() :
            base(CommandId, Resources.CommandEventRSVPName, Resources.CommandEventRSVPDescription, Resources.MainGroupName, Resources.SubEvents)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            RsvpReply reply = GetReply(properties);
            if (reply == RsvpReply.NotReplied)
            {
                reply = GetReplyOfPressedButton();
            }

            if (reply == RsvpReply.NotReplied)
            {
                using (var select = new RsvpReplySelect())
                {
                    select.ShowDialog();
                    reply = select.Reply;
                }
            }

            switch (reply)
            {
                case RsvpReply.Attending:
                    Document.RsvpToCurrentEvent("attending");
                    break;
                case RsvpReply.MaybeAttending:
                    Document.RsvpToCurrentEvent("maybe");
                    break;
                case RsvpReply.NotAttending:
                    Document.RsvpToCurrentEvent("declined");
                    break;
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            using (var dialog = new ReplyOptions(GetReply(properties)))
            {
                dialog.DialogText = Name;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                properties.Clear();
                properties.Add(new PropertyClass(ReplyProperty, ((int)dialog.Reply).ToString(CultureInfo.InvariantCulture)));
            }

            return true;
        }

        private RsvpReply GetReply(List<IProperty> properties)
        {
            return (RsvpReply)GetPropertyValue(properties, ReplyProperty, (int)RsvpReply.NotReplied);
        }

        private RsvpReply GetReplyOfPressedButton()
        {
            var button = Plugin.DisplayDocument.PressedButton;
            string buttonTypeId = button != null ? button.ButtonType.ButtonTypeID : null;
            if (buttonTypeId == ReplyAttending.ButtonId)
            {
                return RsvpReply.Attending;
            }

            if (buttonTypeId == ReplyMaybe.ButtonId)
            {
                return RsvpReply.MaybeAttending;
            }

            if (buttonTypeId == ReplyDecline.ButtonId)
            {
                return RsvpReply.NotAttending;
            }

            return RsvpReply.NotReplied;
        }
    }
}
