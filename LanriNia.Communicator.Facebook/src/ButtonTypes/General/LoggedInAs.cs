/*
 * Shows the signed-in user's name. The user ID stored in the application settings is resolved to a
 * user through the document, and that user's name is formatted into the LoggedInAs resource
 * string.
 */
using System;
using VSCommunicatorLib;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Facebook.Properties;
using System.Collections.Generic;

namespace LanriNia.Communicator.Facebook.ButtonTypes.General {
	/// <summary>
	/// Display the user's Facebook name
	/// </summary>
	internal class LoggedInAs : FacebookButtonTypeBase {
		public const string ButtonId = "{EB34F820-C906-41b9-A107-FB616413A7F9}";

		public LoggedInAs( FacebookDocument document )
			: base( document, ButtonId, Resources.ButtonTypeLoggedInAsName, Resources.ButtonTypeLoggedInAsDescription, Resources.MainGroupName, Resources.SubGeneral ) {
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
			String userId = Settings.Default.currentFacebookUserID;
			FacebookUser user = Document.GetUserFromId(userId);
			// If the ID resolves to no user, the method returns before touching the text, so the
			// button keeps whatever it showed before.
			if (user == null) {
				return;
			}
			// String.Format substitutes the user's name for any {0} placeholder in the resource
			// string.
			button.TextObject.Text = String.Format(Resources.LoggedInAs, user.Name);

		}

		#endregion
	}
}
