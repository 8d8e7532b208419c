/*
 * A button command that conjugates the verb at the caret into one Danish form, chosen as an
 * integer kept under the "DanishConjugateForm" property. ShowDialog lets the user pick the form
 * and writes it back into the property list. Execute reads it into a DanishVerb for the document.
 * GetDetails turns the same integer into a label.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Grammar.Dialogs;
using ToolsPropertyClass = LanriNia.Communicator.PluginBase.PropertyClass;
using GrammarResources = LanriNia.Communicator.Grammar.Properties.GrammarRes;

namespace LanriNia.Communicator.Grammar.Commands
{
	internal class ConjugateDanishVerbCommand : PluginCommandClass<GrammarDocument>
	{
		public const string ParameterDanishConjugateForm = "DanishConjugateForm";

		public static string CommandID
		{
			get
			{
				return "{C6CE4761-D16A-4807-9CF0-4FD04191E50F}";
			}
		}

		public ConjugateDanishVerbCommand()
				: base(
					CommandID, 
					GrammarResources.ConjugateDanishVerbComandName, 
					GrammarResources.ConjugateDanishVerbComandInfo, 
					GrammarResources.Grammar,
					GrammarResources.ConjugateVerb
				)
		{
			HasDialog = true;
			ButtonOnlyCommand = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			// The form is read with 0 as the value passed for the default, and GetDetails labels 0
			// with the infinitive name.
			int conjugateForm = GetPropertyValue(properties, ParameterDanishConjugateForm, 0);

			DanishVerb danishVerb = new DanishVerb();
			danishVerb.ConjugateForm = conjugateForm;

			Document.ConjugateVerbAtCaret(danishVerb);
		}

		public override bool ShowDialog(List<IProperty> properties)
		{
			DanishVerbCommandDialog dialog = new DanishVerbCommandDialog();

			dialog.DialogText = Name;
			dialog.ConjugateForm = GetPropertyValue(properties, ParameterDanishConjugateForm, 0);
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				// Clearing first leaves exactly one entry, the chosen form, as integer text:
				// picking 2 stores "2", which Execute and GetDetails later read back.
				properties.Clear();
				
				properties.Add(new ToolsPropertyClass(ParameterDanishConjugateForm, dialog.ConjugateForm.ToString()));
				return true;
			}
			// On cancel the property list is left as it was.
			return false;
		}

		public override string GetDetails(List<IProperty> properties)
		{
			int conjugateForm = GetPropertyValue(properties, ParameterDanishConjugateForm, 0);

			// Only 0 to 3 have labels, and they are the Scandinavian names shared with the
			// Norwegian and Swedish commands. Any other stored value, such as 5, shows an empty
			// string.
			switch (conjugateForm)
			{
				case 0:
					return ConstantsList.SCANDINAVIA_INFINITE_NAME;
				case 1:
					return ConstantsList.SCANDINAVIA_PRESENT_NAME;
				case 2:
					return ConstantsList.SCANDINAVIA_PRETERITE_NAME;
				case 3:
					return ConstantsList.SCANDINAVIA_PERFECT_PARTICIPLE_NAME;
				default:
					return "";
			}
		}
	}
}
