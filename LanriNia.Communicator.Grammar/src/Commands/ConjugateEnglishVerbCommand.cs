/*
 * A button command that conjugates the verb at the caret into one of five English forms, kept as
 * an integer under "EnglishConjugateForm". The dialog edits that integer and stores it back into
 * the property list only when the user confirms. Execute hands it to the document through an
 * EnglishVerb, and GetDetails shows the matching label.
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
	internal class ConjugateEnglishVerbCommand : PluginCommandClass<GrammarDocument>
	{
		public const string _parameterEnglishConjugateForm = "EnglishConjugateForm";

		public static string CommandID
		{
			get
			{
				return "{43A98932-45AD-438a-9FBE-7D51518D57BD}";
			}
		}

		public ConjugateEnglishVerbCommand()
				: base(
					CommandID, 
					GrammarResources.ConjugateEnglichVerbCommandName, 
					GrammarResources.ConjugateEnglichVerbComandInfo, 
					GrammarResources.Grammar,
					GrammarResources.ConjugateVerb
				)
		{
			HasDialog = true;
			ButtonOnlyCommand = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			int conjugateForm = GetPropertyValue(properties, _parameterEnglishConjugateForm, 0);
			EnglishVerb englishVerb = new EnglishVerb();
			englishVerb.ConjugateForm = conjugateForm;

			Document.ConjugateVerbAtCaret(englishVerb);
		}

		public override bool ShowDialog(List<IProperty> properties)
		{
			EnglishVerbCommandDialog dialog = new EnglishVerbCommandDialog();
			// A failure while presetting the dialog is reported but does not stop the dialog from
			// being shown.
			try
			{
				dialog.ConjugateForm = GetPropertyValue(properties, _parameterEnglishConjugateForm, 0);
				dialog.DialogText = Name;
			}
			catch (Exception ex)
			{
				ExceptionHandler.ShowException(ex);
			}

			// Cancel returns false before the property list is touched, so the earlier setting
			// survives.
			if (dialog.ShowDialog() != DialogResult.OK) 
			{
				return false;
			}

			// After OK the list holds only the chosen form, as its integer text.
			properties.Clear();

			properties.Add(new ToolsPropertyClass(_parameterEnglishConjugateForm, dialog.ConjugateForm.ToString()));
			return true;
		}

		public override string GetDetails(List<IProperty> properties)
		{
			int conjugateForm = GetPropertyValue(properties, _parameterEnglishConjugateForm, 0);

			// 0 is the simple present, 1 the present participle, 2 the simple past, 3 the past
			// participle and 4 the third person singular. Any other value, such as 9, yields an
			// empty string.
			switch (conjugateForm)
			{
				case 0:
					return ConstantsList.ENGLISH_SIMPLE_PRESENT_NAME;
				case 1:
					return ConstantsList.ENGLISH_PRESENT_PARTICIPLE_NAME;
				case 2:
					return ConstantsList.ENGLISH_SIMPLE_PAST_NAME;
				case 3:
					return ConstantsList.ENGLISH_PAST_PARTICIPLE_NAME;
				case 4:
					return ConstantsList.ENGLISH_THIRD_PERSON_SINGULAR_NAME;
				default:
					return "";
			}
		}
	}
}
