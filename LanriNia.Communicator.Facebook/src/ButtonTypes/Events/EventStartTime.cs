/*
 * Shows the start time of the document's current event as button text. UpdateButton tells the
 * document that a button is visible, finds the display button by its ID, and writes the string
 * returned by GetEventStartTime. That helper returns an empty string when no event is current, so
 * the button is blanked instead of keeping an earlier event's time.
 */
using System;
using VSCommunicatorLib;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Facebook.Properties;
using System.Collections.Generic;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Events {
	/// <summary>
	/// Displays the start time of the current event
	/// </summary>
	internal class EventStartTime : FacebookButtonTypeBase {
		public const string ButtonId = "{10C9EF45-B104-4b59-A2BB-E11746450653}";

		public EventStartTime( FacebookDocument document )
			: base( document, ButtonId, Resources.ButtonTypeEventStartTimeName, Resources.ButtonTypeEventStartTimeDescription, Resources.MainGroupName, Resources.SubEvents ) {
			}

		#region functions - public

		/// <summary>
		/// Overrides the UpdateButton function
		/// </summary>
		/// <param name="buttonId">the current button ID</param>
		/// <param name="properties">a list of IProperty objects</param>
		public override void UpdateButton(Int32 buttonId, List<IProperty> properties) {
			Document.FacebookButtonVisibleNotify();

			DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID( buttonId );
			string eventStartTime = GetEventStartTime();
			button.TextObject.Text = eventStartTime;
		}

		#endregion

		#region functions - private

		private string GetEventStartTime() {
			EventItem eventItem = Document.GetCurrentEvent();
			// A missing event gives an empty string rather than null, which clears the button
			// text.
			if( eventItem == null) {
				return String.Empty;
			}
			return eventItem.StartTimeString();

		}

		#endregion
	}
}
