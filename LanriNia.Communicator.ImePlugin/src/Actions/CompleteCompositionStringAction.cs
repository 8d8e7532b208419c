/*
 * Finishes an IME composition from a display button by sending keystrokes through TextSender to
 * the display document, chosen by input language and by which button was pressed. Outside a
 * composition it does nothing.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.ImePlugin.ButtonTypes;
using LanriNia.Communicator.ImePlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.ImePlugin.Actions
{
	internal class CompleteCompositionStringAction : PluginCommandClass<global::LanriNia.Communicator.ImePlugin.ImePlugin>
	{
		public static string CommandID => "{DFB3EFDC-63A4-43e6-A159-CE971ADDDF10}";

		public CompleteCompositionStringAction()
			: base(CommandID, Resources.CompleteCompositionActionName, Resources.CompleteCompositionActionDescription, Resources.ImePluginName, Resources.CompositionSubGroup)
		{
		}

		public override void Execute(List<IProperty> properties)
		{
			if (base.Document.ImeHandler.IsInComposition())
			{
				// Input language 0 sends a fixed key sequence; any other language sends the
				// pressed candidate button's number or, failing that, a space.
				if (base.Document.ImeHandler.GetInputLanguage() == 0)
				{
					TextSender.Send("^(n)", base.Document.DisplayDocument, false);
				}
				else
				{
					DisplayButton pressedButton = base.Document.DisplayDocument.PressedButton;
					if (pressedButton != null && pressedButton.ButtonType.ButtonTypeID == CandidateListButtonType.ButtonTypeID)
					{
						_ = base.Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(CandidateListButtonType.ButtonTypeID);
						// ListIndex is zero-based, so the first candidate button sends "1" and the
						// third sends "3".
						TextSender.Send((pressedButton.ButtonType.ListIndex + 1).ToString(), base.Document.DisplayDocument, false);
					}
					else
					{
						TextSender.Send(" ", base.Document.DisplayDocument, false);
					}
				}
			}
		}
	}
}
