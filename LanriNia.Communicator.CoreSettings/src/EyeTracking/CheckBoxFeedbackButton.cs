/*
 * Base for buttons that show a selected state. In normal view, UpdateButton sets the button font
 * and shows SelectionText when the subclass's GetIsSelected returns true, or empty text when it
 * returns false. In setup view, UpdateButtonSetupView shows the fixed SetupViewText and locks the
 * normal text. Both methods return without doing anything when the button ID does not resolve to a
 * display button.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CoreSettings.EyeTracking
{
	public abstract class CheckBoxFeedbackButton : PluginButtonTypeClass<CoreSettingsDocument>
	{
		private const string FontName = "Wingdings";
        private const string SelectionText = "ü";
        private const string SetupViewText = "X";

		/// <summary>
		/// Subclasses decide selection from the button's stored properties; it is called on each
		/// UpdateButton after the display button has been found.
		/// </summary>
		protected abstract bool GetIsSelected(List<IProperty> properties);

		protected CheckBoxFeedbackButton(string id, string name, string description, string groupName, string subGroupName)
			: base(id, name, description, groupName, subGroupName)
		{
		}

		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			var displayButton = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

			if (displayButton == null)
			{
				return;
			}

			// The font is set before the text so that SelectionText is drawn in FontName.
			displayButton.TextFont.Name = FontName;
			displayButton.TextObject.Text = GetIsSelected(properties) ? SelectionText : String.Empty;
		}

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			var displayButton = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

			if (displayButton == null)
			{
				return;
			}

			displayButton.FixedSetupViewText = SetupViewText;
			displayButton.LockNormalText = true;
		}
	}
}
