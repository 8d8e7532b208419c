/*
 * List-style multi-state button type for the small kana keyboard, in which each button's list
 * index selects its key from the document. After a selection the button label is set to the key at
 * that index. Indexes whose key is empty are marked not selectable, so gaps in the layout cannot
 * be chosen. In setup view each button shows its one-based position, and new buttons get
 * PressJapaneseKeyBoardKeyAction as their default command.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.ImePlugin.Actions;
using LanriNia.Communicator.ImePlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.ImePlugin.ButtonTypes
{
	class Kana50KeyboardKeyButtonType : MultiStateButtonType<ImePlugin>
	{
		public static string ButtonTypeID
		{
			get { return "{AE251E81-2094-48b5-A94D-0981EA0273F0}"; }
		}

		public Kana50KeyboardKeyButtonType()
			: base(ButtonTypeID, Resources.JapaneseSmallKeyboardButtonTypeName, Resources.JapaneseSmallKeyboardButtonTypeDescription,
				Resources.ImePluginName, Resources.Keyboards)
		{
			IsList = true;
			DefaultCommands = new List<string>();
			DefaultCommands.Add(PressJapaneseKeyBoardKeyAction.CommandID);
		}

		protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
		{
			var button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (button != null)
			{
				button.TextObject.Text = Document.GetKanaSmallKeyBoardKeyAt(button.ButtonType.ListIndex);
			}
		}

		protected override ButtonAttributes GetAttributes(int index)
		{
			var attributes = new ButtonAttributes();
			// An empty key makes the position not selectable; every other attribute keeps its
			// default.
			if (Document.GetKanaSmallKeyBoardKeyAt(index).Equals(String.Empty))
			{
				attributes.Selectable = Tristate.False;
			}
			return attributes;
		}

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			var button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (button != null)
			{
				// ListIndex is zero based, so the first button shows "1" in setup view.
				var index = button.ButtonType.ListIndex + 1;
				button.FixedSetupViewText = (index).ToString();
				button.LockNormalText = true;
			}
		}
	}
}
