/*
 * Defines a list button type in which each button shows one key of the large kana keyboard. The
 * key text comes from the plugin's GetKanaBigKeyBoardKeyAt, looked up by the button's zero-based
 * ListIndex. Positions whose key text is empty are made unselectable. In the setup view, each
 * button shows a fixed number counted from one instead of its key.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.ImePlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.ImePlugin.ButtonTypes
{
	internal class KanaLargeKeyboardKeyButtonType : MultiStateButtonType<global::LanriNia.Communicator.ImePlugin.ImePlugin>
	{
		public static string ButtonTypeID => "{3E009573-B2AC-4282-B8D6-500561B71121}";

		public KanaLargeKeyboardKeyButtonType()
			: base(ButtonTypeID, Resources.JapaneseBigKeyboardButtonTypeName, Resources.JapaneseBigKeyboardButtonTypeDescription, Resources.ImePluginName, Resources.Keyboards)
		{
			IsList = true;
			DefaultCommands = new List<string>();
			DefaultCommands.Add("{9EAF0A1D-0631-4544-BBFA-EF4934E3653F}");
		}

		protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
		{
			DisplayButton buttonFromID = base.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (buttonFromID != null)
			{
				buttonFromID.TextObject.Text = base.Document.GetKanaBigKeyBoardKeyAt(buttonFromID.ButtonType.ListIndex);
			}
		}

		protected override ButtonAttributes GetAttributes(int index)
		{
			ButtonAttributes result = new ButtonAttributes();
			// Only empty key text disables selection; every other attribute keeps its
			// ButtonAttributes default.
			if (base.Document.GetKanaBigKeyBoardKeyAt(index) == string.Empty)
			{
				result.Selectable = Tristate.False;
			}
			return result;
		}

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayButton buttonFromID = base.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (buttonFromID != null)
			{
				// ListIndex 0 shows "1" and ListIndex 9 shows "10".
				buttonFromID.FixedSetupViewText = (buttonFromID.ButtonType.ListIndex + 1).ToString();
				buttonFromID.LockNormalText = true;
			}
		}
	}
}
