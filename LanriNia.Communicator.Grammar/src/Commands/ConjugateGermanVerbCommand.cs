/*
 * A button command that conjugates the verb at the caret into one of fourteen German forms, stored
 * as an integer under "GermanConjugateForm". ShowDialog presets a dialog from that stored integer
 * and, when the user confirms, replaces the property list with the new choice. Execute wraps the
 * integer in a GermanVerb and passes it to the document. GetDetails maps the integer to the name
 * of the form.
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
	internal class ConjugateGermanVerbCommand : PluginCommandClass<GrammarDocument>
	{
		public const string _parameterGermanConjugateForm = "GermanConjugateForm";

		public static string CommandID
		{
			get
			{
				return "{4E392A0B-E542-4867-97F7-A67A05CEA27E}";
			}
		}

		public ConjugateGermanVerbCommand()
				: base(
					CommandID, 
					GrammarResources.ConjugateGermanVerbComandName, 
					GrammarResources.ConjugateGermanVerbComandInfo, 
					GrammarResources.Grammar,
					GrammarResources.ConjugateVerb
				)
		{
			HasDialog = true;
			ButtonOnlyCommand = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			int conjugateForm = GetPropertyValue(properties, _parameterGermanConjugateForm, 0);
			GermanVerb germanVerb = new GermanVerb();
			germanVerb.ConjugateForm = conjugateForm;

			Document.ConjugateVerbAtCaret(germanVerb);
		}

		public override bool ShowDialog(List<IProperty> properties)
		{
			GermanVerbCommandDialog dialog = new GermanVerbCommandDialog();
			// Errors while filling in the dialog are shown to the user, and the dialog then opens
			// anyway.
			try
			{
				dialog.ConjugateForm = GetPropertyValue(properties, _parameterGermanConjugateForm, 0);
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

			// The list is emptied so the single stored entry is the confirmed form, for example
			// "10" for the third person singular preterite.
			properties.Clear();

			properties.Add(new ToolsPropertyClass(_parameterGermanConjugateForm, dialog.ConjugateForm.ToString()));
			return true;
		}

		public override string GetDetails(List<IProperty> properties)
		{
			int conjugateForm = GetPropertyValue(properties, _parameterGermanConjugateForm, 0);

			// The numbering runs as follows. 0 is the infinitive and 1 the perfect participle. 2
			// to 7 are the present forms, first to third person singular and then plural. 8 to 13
			// are the preterite forms in the same order. Values outside 0 to 13 show an empty
			// string.
			switch (conjugateForm)
			{
				case 0:
					return ConstantsList.GERMAN_INFINITIVE_NAME;
				case 1:
					return ConstantsList.GERMAN_PERFECT_PARTICIPLE_NAME;
				case 2:
					return ConstantsList.GERMAN_PRESENT1PS_NAME;
				case 3:
					return ConstantsList.GERMAN_PRESENT2PS_NAME;
				case 4:
					return ConstantsList.GERMAN_PRESENT3PS_NAME;
				case 5:
					return ConstantsList.GERMAN_PRESENT1PP_NAME;
				case 6:
					return ConstantsList.GERMAN_PRESENT2PP_NAME;
				case 7:
					return ConstantsList.GERMAN_PRESENT3PP_NAME;
				case 8:
					return ConstantsList.GERMAN_PRETERITE1PS_NAME;
				case 9:
					return ConstantsList.GERMAN_PRETERITE2PS_NAME;
				case 10:
					return ConstantsList.GERMAN_PRETERITE3PS_NAME;
				case 11:
					return ConstantsList.GERMAN_PRETERITE1PP_NAME;
				case 12:
					return ConstantsList.GERMAN_PRETERITE2PP_NAME;
				case 13:
					return ConstantsList.GERMAN_PRETERITE3PP_NAME;
				default:
					return "";
			}
		}
	}
}
