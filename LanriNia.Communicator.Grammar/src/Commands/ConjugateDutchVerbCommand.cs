/*
 * A button command that conjugates the verb at the caret into one of eight Dutch forms, stored as
 * an integer under "DutchConjugateForm". ShowDialog presets a dialog from the stored value and, on
 * OK, replaces the property list with the new choice. Execute passes that integer to the document
 * inside a DutchVerb. GetDetails maps it to a label for display.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Grammar.Dialogs;
using LanriNia.Communicator.Utilities;
using ToolsPropertyClass = LanriNia.Communicator.PluginBase.PropertyClass;
using GrammarResources = LanriNia.Communicator.Grammar.Properties.GrammarRes;

namespace LanriNia.Communicator.Grammar.Commands
{
	internal class ConjugateDutchVerbCommand : PluginCommandClass<GrammarDocument>
	{
		public const string _parameterDutchConjugateForm = "DutchConjugateForm";

		public static string CommandID
		{
			get
			{
				return "{81D32FDD-2E09-4fef-8904-D8B677A6EC64}";
			}
		}

		public ConjugateDutchVerbCommand()
				: base(
					CommandID, 
					GrammarResources.ConjugateDutchVerbComandName, 
					GrammarResources.ConjugateDutchVerbComandInfo, 
					GrammarResources.Grammar,
					GrammarResources.ConjugateVerb
				)
		{
			HasDialog = true;
			ButtonOnlyCommand = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			int conjugateForm = GetPropertyValue(properties, _parameterDutchConjugateForm, 0);
			DutchVerb dutchVerb = new DutchVerb();
			dutchVerb.ConjugateForm = conjugateForm;

			Document.ConjugateVerbAtCaret(dutchVerb);
		}

		public override bool ShowDialog(List<IProperty> properties)
		{
			DutchVerbCommandDialog dialog = new DutchVerbCommandDialog();
			// If reading the stored form or presetting the dialog throws, the error is shown and
			// the dialog still opens, just without those preset values.
			try
			{
				dialog.ConjugateForm = GetPropertyValue(properties, _parameterDutchConjugateForm, 0);
				dialog.DialogText = Name;
			}
			catch (Exception ex)
			{
				ExceptionHandler.ShowException(ex);
			}

			if (dialog.ShowDialog() != DialogResult.OK) 
			{
				return false;
			}

			// Any earlier entries are dropped, so the list ends with the single chosen form
			// written as integer text, for example "6".
			properties.Clear();

			properties.Add(new ToolsPropertyClass(_parameterDutchConjugateForm, dialog.ConjugateForm.ToString()));
			return true;
		}

		public override string GetDetails(List<IProperty> properties)
		{
			int conjugateForm = GetPropertyValue(properties, _parameterDutchConjugateForm, 0);

			// 0 is the infinitive and 1 the perfect participle. 2 to 5 are the present forms, and
			// 6 and 7 are preterite singular and plural. Values outside 0 to 7 give an empty
			// label.
			switch (conjugateForm)
			{
				case 0:
					return ConstantsList.DUTCH_INFINITIVE_NAME;
				case 1:
					return ConstantsList.DUTCH_PERFECT_PARTICIPLE_NAME;
				case 2:
					return ConstantsList.DUTCH_PRESENT1PS_NAME;
				case 3:
					return ConstantsList.DUTCH_PRESENT2PS_NAME;
				case 4:
					return ConstantsList.DUTCH_PRESENT3PS_NAME;
				case 5:
					return ConstantsList.DUTCH_PRESENT123PP_NAME;
				case 6:
					return ConstantsList.DUTCH_PRETERITE123PS_NAME;
				case 7:
					return ConstantsList.DUTCH_PRETERITE123PP_NAME;
				default:
					return "";
			}
		}
	}
}
