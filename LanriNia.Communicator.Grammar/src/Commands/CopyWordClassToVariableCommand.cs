/*
 * Specialises the word-info copy command so that the global variable receives the ID of the word
 * class of the word at the caret. Each method builds a fresh properties object from the raw
 * property list and the document's grammar handler. ShowDialog first checks that a language
 * grammar resolves, then lets the user edit the variable name and grammar. The inherited Execute
 * finds the word and calls GetValue to pick out the class ID.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Grammar.CustomProperties;
using LanriNia.Communicator.Grammar.Properties;
using PropertyClass = LanriNia.Communicator.PluginBase.PropertyClass;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Grammar.Dialogs;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.Commands
{
	internal class CopyWordClassToVariableCommand : CopyWordInfoToVariableCommand<CopyWordClassToVariableCommandProperties>
	{
		private const string CommandID = "{20173116-C64B-4279-BA64-3C7FAA17B39B}";

		internal CopyWordClassToVariableCommand()
			: base(CommandID, GrammarRes.CopyWordClassToVariableCommandName, GrammarRes.CopyWordClassToVariableCommandDescription)
		{
			HasDialog = true;
		}

		public override string GetDetails(List<IProperty> propertiesList)
		{
			CopyWordClassToVariableCommandProperties properties = new CopyWordClassToVariableCommandProperties(propertiesList, Document.GrammarHandler);
			// The detail text only fills the variable name into the resource format string.
			return string.Format(GrammarRes.CopyWordClassToVariableCommandInfo, properties.VariableName);
		}

		public override bool ShowDialog(List<IProperty> propertiesList)
		{
			CopyWordClassToVariableCommandProperties properties = new CopyWordClassToVariableCommandProperties(propertiesList, Document.GrammarHandler);

			// When no grammar resolves, CheckLanguageGrammar has already shown the error, so the
			// dialog is skipped and false is returned.
			if(!CheckLanguageGrammar(properties))
			{
				return false;
			}

			// The dialog is offered every language grammar the handler currently exposes,
			// enumerated through ComExtensions.
			CopyWordClassToVariableCommandDialog dialog = new CopyWordClassToVariableCommandDialog(Document.GrammarHandler.GetLanguageGrammars());
			dialog.DialogText = Name;
			dialog.VariableName = properties.VariableName;
			dialog.LanguageGrammar = properties.LanguageGrammar;

			if (dialog.ShowDialog() == DialogResult.OK)
			{
				// The edited values are written back only on OK, and cancel leaves the properties
				// untouched.
				properties.VariableName = dialog.VariableName;
				properties.LanguageGrammar = dialog.LanguageGrammar;
				return true;
			}
			return false;
		}

		protected override CopyWordClassToVariableCommandProperties GetProperties(List<IProperty> propertiesList)
		{
			return new CopyWordClassToVariableCommandProperties(propertiesList, Document.GrammarHandler);
		}

		protected override string GetValue(CopyWordClassToVariableCommandProperties properties, WordInfo wordInfo)
		{
			// If the word info, its inflection form or that form's word class is missing, the
			// result is an empty string, which leaves the variable blank.
			if (wordInfo != null && wordInfo.InflectionForm != null && wordInfo.InflectionForm.WordClass != null)
			{
				return wordInfo.InflectionForm.WordClass.ID;
			}
			return string.Empty;
		}
	}
}
