/*
 * Advances an active IME composition by sending a space when the handler's input language is 0 and
 * a down-arrow key otherwise, and does nothing when no composition is in progress.
 */
using System.Collections.Generic;
using LanriNia.Communicator.ImePlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.ImePlugin.Actions
{
	internal class ConversionAction : PluginCommandClass<global::LanriNia.Communicator.ImePlugin.ImePlugin>
	{
		public static string CommandID => "{8FB85DBC-359B-437c-B6DB-6C3D21755325}";

		public ConversionAction()
			: base(CommandID, Resources.ConvertCompositionActionName, Resources.ConvertCompositionActionDescription, Resources.ImePluginName, Resources.CompositionSubGroup)
		{
		}

		public override void Execute(List<IProperty> properties)
		{
			if (base.Document.ImeHandler.IsInComposition())
			{
				if (base.Document.ImeHandler.GetInputLanguage() == 0)
				{
					TextSender.Send(" ", base.Document.DisplayDocument, false);
				}
				else
				{
					// Any nonzero input language takes this branch, not only one specific value.
					TextSender.Send("{DOWN}", base.Document.DisplayDocument, false);
				}
			}
		}
	}
}
