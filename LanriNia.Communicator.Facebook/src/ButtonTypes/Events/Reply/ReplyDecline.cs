/*
 * Paints a button light green when the current event's RSVP status is Declined or NotAttending.
 * For any other status, or when no event is current, the button is painted white. Both colors are
 * converted to Win32 integers before they are set, and the check runs again on every update.
 */
using System;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.Facebook.Properties;
using System.Collections.Generic;
using System.Drawing;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Events.Reply
{
    /// <summary>
    /// Highlights the button when the current event reply is "declined"
    /// </summary>
    internal class ReplyDecline : FacebookButtonTypeBase
    {
        public const string ButtonId = "{483EEE67-D088-454d-A3DE-CDBDE79FB302}";

        public ReplyDecline( FacebookDocument document )
            : base( document, ButtonId, Resources.ButtonTypeReplyDeclineName, Resources.ButtonTypeReplyDeclineDescription, Resources.MainGroupName, Resources.SubEvents )
        {
            // This is the same default command that the attending and maybe reply buttons use.
            DefaultCommands = new List<string> { "{57422CB3-595B-449d-839C-AFBF4AA9EB6A}" };
        }

        #region functions - public
        public override void UpdateButton( int buttonId, List<IProperty> properties )
        {
            Document.FacebookButtonVisibleNotify();

            EventItem eventItem = Document.GetCurrentEvent();

            string rsvp = eventItem == null ? null : eventItem.RsvpStatus;

            DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID( buttonId );
            // Both spellings count as a decline, and the comparison ignores case, so "declined" or
            // "NOTATTENDING" also highlight the button. A null status from a missing event matches
            // neither value, so the button turns white.
            if( string.Compare( rsvp, "Declined", StringComparison.OrdinalIgnoreCase ) == 0 || string.Compare( rsvp, "NotAttending", StringComparison.OrdinalIgnoreCase ) == 0 ) {
                button.BackgroundColor = ColorTranslator.ToWin32( Color.LightGreen );
            } else {
                button.BackgroundColor = ColorTranslator.ToWin32( Color.White );
            }


        }

        #endregion
    }
}
