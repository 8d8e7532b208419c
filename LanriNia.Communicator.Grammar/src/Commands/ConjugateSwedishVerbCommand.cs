/*
 * A button command that conjugates the verb at the caret into one Swedish form, chosen as an
 * integer stored under "SwedishConjugateForm". ShowDialog edits the integer and saves it into the
 * property list when the user confirms. Execute sends it to the document inside a SwedishVerb, and
 * GetDetails gives its label.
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
	internal class ConjugateSwedishVerbCommand : PluginCommandClass<GrammarDocument>
	{
		public const string _parameterSwedishConjugateForm = "SwedishConjugateForm";

		public static string CommandID
		{
			get
			{
				return "{82BF2A72-610F-4659-B406-9224F78110EE}";
			}
		}

		public ConjugateSwedishVerbCommand()
				: base(
					CommandID, 
					GrammarResources.ConjugateSwedishVerbCommandName, 
					GrammarResources.ConjugateSwedishVerbCommandInfo, 
					GrammarResources.Grammar,
					GrammarResources.ConjugateVerb
				)
		{
			HasDialog = true;
			ButtonOnlyCommand = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			int conjugateForm = GetPropertyValue(properties, _parameterSwedishConjugateForm, 0);
			SwedishVerb swedishVerb = new SwedishVerb();
			swedishVerb.ConjugateForm = conjugateForm;

			Document.ConjugateVerbAtCaret(swedishVerb);
		}

		public override bool ShowDialog(List<IProperty> properties)
		{
			SwedishVerbCommandDialog dialog = new SwedishVerbCommandDialog();
			// A failure while presetting the dialog is reported, and the dialog is shown
			// regardless.
			try
			{
				dialog.ConjugateForm = GetPropertyValue(properties, _parameterSwedishConjugateForm, 0);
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

			// Earlier entries are discarded so the list carries only the new form, written as
			// integer text.
			properties.Clear();

			properties.Add(new ToolsPropertyClass(_parameterSwedishConjugateForm, dialog.ConjugateForm.ToString()));
			return true;
		}

		public override string GetDetails(List<IProperty> properties)
		{
			int conjugateForm = GetPropertyValue(properties, _parameterSwedishConjugateForm, 0);

			// Values 0 to 3 reuse the Scandinavian form names. Any other value, for example 4, is
			// shown as an empty string.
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
