/*
 * Paints a button light green when the current event's RSVP status is Attending, and white
 * otherwise. The check runs again on every UpdateButton call. The decline and maybe button types
 * follow the same pattern with the same default command, and they differ only in the statuses they
 * match.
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
	/// Highlights the button when the current event reply is "attending"
	/// </summary>
	internal class ReplyAttending : FacebookButtonTypeBase
	{
		public const string ButtonId = "{5B630B56-8F55-4643-9F98-D47267E12FDC}";

		public ReplyAttending( FacebookDocument document )
			: base( document, ButtonId, Resources.ButtonTypeReplyAttendingName, Resources.ButtonTypeReplyAttendingDescription, Resources.MainGroupName, Resources.SubEvents )
		{
			DefaultCommands = new List<string> { "{57422CB3-595B-449d-839C-AFBF4AA9EB6A}" };
			}

		#region functions - public
		public override void UpdateButton( int buttonId, List<IProperty> properties )
		{
			Document.FacebookButtonVisibleNotify();

			EventItem eventItem = Document.GetCurrentEvent();

			// A missing event gives a null status. string.Compare sorts null before any string, so
			// the test fails and the button is painted white.
			string rsvp = eventItem == null ? null : eventItem.RsvpStatus;

			DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID( buttonId );
			if( string.Compare( rsvp, "Attending", StringComparison.OrdinalIgnoreCase ) == 0 ) {
				// ColorTranslator.ToWin32 converts the color into the Win32 integer form that
				// BackgroundColor is set with.
				button.BackgroundColor = ColorTranslator.ToWin32( Color.LightGreen );
			} else {
				button.BackgroundColor = ColorTranslator.ToWin32( Color.White );
			}


		}

		#endregion
	}
}
