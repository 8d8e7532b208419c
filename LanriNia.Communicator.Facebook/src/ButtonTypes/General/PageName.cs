using System;
using VSCommunicatorLib;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Facebook.Properties;
using System.Collections.Generic;

namespace LanriNia.Communicator.Facebook.ButtonTypes.General {
	/// <summary>
	/// Displays the name of the active page
	/// </summary>
	internal class PageName : FacebookButtonTypeBase {
		/// <summary>
		/// Fixed identifier for this button type; it is passed to the base constructor.
		/// </summary>
		public const string ButtonId = "{BEB1B6EB-9228-4900-8E5C-FA4DAE0B5409}";

		public PageName( FacebookDocument document )
			: base( document, ButtonId, Resources.ButtonTypePageNameName, Resources.ButtonTypePageNameDescription, Resources.MainGroupName, Resources.SubGeneral ) {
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
			// Shows the name of the page that is active right now, so the text changes whenever
			// the page changes.
			String displayText = Document.DisplayDocument.Display.ActivePage.Name;
			button.TextObject.Text = displayText;
			}

		#endregion
	}
}
