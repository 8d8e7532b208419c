using System;
using System.Drawing;
using VSCommunicatorLib;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Facebook.Properties;
using System.Collections.Generic;

namespace LanriNia.Communicator.Facebook.ButtonTypes.General {
	/// <summary>
	/// Displays the web page when the web page is active.
	/// </summary>
	internal class Browser : FacebookButtonTypeBase {
		/// <summary>
		/// Fixed identifier for this button type; it is passed to the base constructor.
		/// </summary>
		public const string ButtonId = "{9D8D4AA6-C64B-456c-903E-9E4FC0B76003}";

		public Browser( FacebookDocument document )
			: base( document, ButtonId, Resources.ButtonTypeBrowserName, Resources.ButtonTypeBrowserDescription, Resources.MainGroupName, Resources.SubGeneral ) {
			}

		#region functions - plugin api - overridden

		/// <summary>
		/// Overrides the UpdateButton function
		/// </summary>
		/// <param name="buttonId">the current button ID</param>
		/// <param name="properties">a list of IProperty objects</param>
		public override void UpdateButton(Int32 buttonId, List<IProperty> properties) {

			DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID( buttonId );
			// Starts the browser only once. Later updates leave it running and do not move it.
			if (! Document.Browser.Active()) {
				IDisplayObject displayObject = (IDisplayObject) button;
				// The browser takes the button's on-screen bounds and the signed-in user ID from
				// settings.
				Document.Browser.Start( new Rectangle( displayObject.Left, displayObject.Top, displayObject.Width, displayObject.Height ),
				                        true, Settings.Default.currentFacebookUserID );
			}

		}
		#endregion
	}
}
