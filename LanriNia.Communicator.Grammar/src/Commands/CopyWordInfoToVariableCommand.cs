/*
 * A base for commands that copy a piece of grammar data about the word at the caret of the active
 * message window into a named global variable. Execute builds the settings through GetProperties
 * and clears the variable before anything else. It then checks the grammar and finds the word
 * group at the caret. It makes sure the group's stored WordInfo matches its text, looking it up
 * again if needed, and finally delegates to GetValue. Subclasses supply only the property parsing
 * and the value extraction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Grammar.CustomProperties;
using LanriNia.Communicator.Grammar.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.Commands
{
	internal abstract class CopyWordInfoToVariableCommand<TProperties> : PluginCommandClass<GrammarDocument> 
		where TProperties : CopyWordInfoToVariableCommandProperties
	{
		protected abstract TProperties GetProperties(List<IProperty> propertiesList);
		protected abstract string GetValue(TProperties properties, WordInfo wordInfo);

		internal CopyWordInfoToVariableCommand(string commandID, string commandName, string commandDescription)
			: base(commandID, commandName, commandDescription, GrammarRes.Grammar, GrammarRes.WriteWord)
		{
		}

		public override void Execute(List<IProperty> propertiesList)
		{
			TProperties properties = GetProperties(propertiesList);
			IGlobalVariable variable = Plugin.PluginHandler.GetOrCreateGlobalVariable(properties.VariableName);
			// The variable is cleared before any check, so each early return leaves it empty
			// instead of holding a previous word's value.
			variable.Value = "";

			if (!CheckLanguageGrammar(properties))
			{
				return;
			}

			LanguageGrammar languageGrammar = properties.LanguageGrammar;
			Tools tools = Document.DisplayDocument.Application.Tools;
			MessageWindow messageWindow = tools.MessageWindowCollection.ActiveMessageWindow;
			MessageWindowWordGroup wordGroup = messageWindow.GetWordGroupAt(messageWindow.CaretPosition);
			// A null word group means the caret is not on a word.
			if (wordGroup == null)
			{
				return;
			}
			
			WordInfo wordInfo = wordGroup.WordInfo;
			// If the stored info does not match the text, a fresh lookup is written back onto the
			// word group, so later commands reuse the corrected info.
			if (!VerifyWordInfo(languageGrammar, wordInfo, wordGroup.Text))
			{
				wordInfo = wordGroup.WordInfo = FindWordInfo(languageGrammar, wordGroup);
			}

			if (wordInfo != null)
			{
				variable.Value = GetValue(properties, wordInfo);
			}
		}

		protected bool CheckLanguageGrammar(TProperties properties)
		{
			if (properties.LanguageGrammar == null)
			{
				// Two messages are possible. One is for a grammar that was set but cannot be
				// found, and the other is for no grammar chosen at all.
				if (properties.HasLanguageGrammarBeenSet())
				{
					CommunicatorMessageBox.Show(Name, GrammarRes.ErrorMissingDatabase);
				}
				else
				{
					CommunicatorMessageBox.Show(Name, GrammarRes.ErrorNoDatabase);
				}
				return false;
			}
			return true;
		}

		private static bool VerifyWordInfo(LanguageGrammar grammar, WordInfo wordInfo, string word)
		{
			if(wordInfo == null)
			{
				return false;
			}
			// The check regenerates the inflected form from the word ID and inflection form. A
			// null result counts as a mismatch, and otherwise the form is compared
			// case-insensitively with the trimmed text, so "Walked " matches "walked".
			string inflectedForm = grammar.GetInflectedForm(wordInfo.WordId, wordInfo.InflectionForm);
			if (inflectedForm == null)
			{
				return false;
			}
			return inflectedForm.Equals(word.Trim(), StringComparison.InvariantCultureIgnoreCase);
		}

		private WordInfo FindWordInfo(LanguageGrammar grammar, MessageWindowWordGroup wordGroup)
		{
			WordInfo failedToGetWordInfo = wordGroup.WordInfo;
			string text = wordGroup.Text;
			WordInfo newWordInfoFromText = grammar.GetWordInfoOfWord(text);
			// If the grammar finds nothing for the text, the old info is returned even though it
			// failed verification, and it may be null.
			return newWordInfoFromText ?? failedToGetWordInfo;
		}
	}
}
