/*
 * Sets up a grammar plugin whose commands and single button type all share one GrammarDocument
 * instance. The constructor wires that shared document into each command and button type.
 * SetDisplayDocument passes the host's display document on to it. Notify resets the document's
 * ConjugateIndex on two host events and refreshes buttons of one type when the message window
 * changes. ConvertCommand rewrites older "VerbConjugator.*" script lines as new command IDs with a
 * language-specific form parameter; it and the message-window branch of Notify dereference
 * DisplayDocument.Application, so both rely on a display document being available.
 */
using System;
using System.Windows.Forms;

using VSCommunicatorLib;

using LanriNia.Communicator.PluginBase;

using LanriNia.Communicator.Utilities;

using LanriNia.Communicator.Grammar.Commands;

using LanriNia.Communicator.Grammar.ButtonTypes;
using LanriNia.Communicator.Grammar.Properties;

namespace LanriNia.Communicator.Grammar
{
	public class GrammarPlugin : PluginClass
	{
		/// <summary>
		/// Host notification IDs that Notify matches; any other ID passed to Notify is ignored.
		/// </summary>
		private const int NotifyLineIsEntered = 3;
		private const int NotifyViewBeginUndoStep = 19;
		private const int NotifyMessageWindowChanged = 42;

		/// <summary>
		/// Every command and the button type receive this same reference, so state one of them
		/// changes on it, such as ConjugateIndex, is seen by all of them.
		/// </summary>
		private GrammarDocument _grammarDocument = new GrammarDocument();

		public GrammarPlugin()
		{
			ID = "{7C08E707-13E5-4fa7-BD92-499DD7007ED2}";
			Name = GrammarRes.PluginName;
			Description = GrammarRes.PluginDescription;

			// Commands are added in this order, so the Commands collection holds them in this
			// order when the loop below visits them.
			Commands.Add(new ConjugateEnglishVerbCommand());
			Commands.Add(new ConjugateNorwegianVerbCommand());
			Commands.Add(new ConjugateDanishVerbCommand());
			Commands.Add(new ConjugateSwedishVerbCommand());
			Commands.Add(new ConjugateGermanVerbCommand());
			Commands.Add(new ConjugateDutchVerbCommand());

			Commands.Add(new WriteVerbCommand());
			Commands.Add(new SetTenseCommand());
			Commands.Add(new SetPersonCommand());
			Commands.Add(new SetNumberCommand());
			Commands.Add(new CycleVerbCommand());

			Commands.Add(new WriteWordCommand());
			Commands.Add(new WriteInflectedWordCommand());

			Commands.Add(new CopyWordClassToVariableCommand());
			Commands.Add(new CopyWordInFormToVariableCommand());

			// The foreach casts each element to PluginCommandClass<GrammarDocument>, so adding a
			// command of another type would throw InvalidCastException here during construction.
			// The loop runs after all Adds, and a command added after it would get no Plugin or
			// Document.
			foreach (PluginCommandClass<GrammarDocument> command in Commands)
			{
				command.Plugin = this;
				command.Document = _grammarDocument;
			}

			ButtonTypes.Add(new InflectedWordButtonType());

			// Button types receive only the shared document; unlike commands they are not given a
			// Plugin reference. The same cast rule applies, so a button type of another type would
			// throw here.
			foreach (PluginButtonTypeClass<GrammarDocument> buttonType in ButtonTypes)
			{
				buttonType.Document = _grammarDocument;
			}
		}

		public override void SetDisplayDocument(DisplayDocument displayDocument)
		{
			// The base implementation runs first, then the same display document is handed to the
			// shared grammar document so commands and the button type reading through it see the
			// current one.
			base.SetDisplayDocument(displayDocument);
			this._grammarDocument.DisplayDocument = displayDocument;
		}

		public override void Notify(int notifyID, string extraInformation)
		{
			// Only the three IDs below are handled; every other notification falls through the
			// switch with no effect.
			switch (notifyID)
			{
				case NotifyLineIsEntered:
					// Entering a line resets the shared index to 0, so an index built up before
					// the line was entered does not carry over.
					_grammarDocument.ConjugateIndex = 0;
					break;
				
				case NotifyViewBeginUndoStep:
					// The start of an undo step resets the index to 0 in the same way as an
					// entered line.
					_grammarDocument.ConjugateIndex = 0;
					break;

				case NotifyMessageWindowChanged:
					// IgnoreMessageWindowNotifies is static, so it is shared by every
					// GrammarDocument rather than held per instance; while it is true,
					// message-window changes trigger no button refresh.
					if (!GrammarDocument.IgnoreMessageWindowNotifies)
					{
						ButtonTypeHandler buttonTypeHandler = DisplayDocument.Application.Tools.ButtonTypeHandler;
						// Refreshes every button of the button type with this fixed ID through the
						// host's button type handler.
						buttonTypeHandler.UpdateButtonsByType("{C1D8F57D-50AF-47F9-B17A-A8871AE4D464}");
					}
					break;
			}
		}

		public override bool ConvertCommand(string line)
		{
			// The command name is compared case-insensitively (ignoreCase true), but the form
			// parameter below is compared case-sensitively (false). For example,
			// "verbconjugator.conjugatedanishverb" matches the Danish branch, but a form of
			// "infinitive" matches none of the form strings.
			Version3ScriptCommandParser parser = new Version3ScriptCommandParser(line);
			string command = parser.GetCommand();
			// The converter comes from the host application's tools; each branch writes its new
			// command and parameter into it.
			Version3CommandConverter converter = DisplayDocument.Application.Tools.CommandConverter;
			if (String.Compare(command, "VerbConjugator.ConjugateDanishVerb", true) == 0)
			{
				// Output is written only when the source is a clipboard paste; for any other
				// source the name is still recognised and true is returned, but nothing is added
				// to the converter.
				if (converter.Source == CommandConverterSource.cvsClipboardPaste)
				{
					converter.AddCommand(ConjugateDanishVerbCommand.CommandID);
					// The form is read from the first parameter. If it matches none of the strings
					// below, the command is still added but without a form parameter. A null form
					// also matches nothing, because String.Compare ranks null below any string.
					string form = parser.GetParameter(0);
					if (String.Compare(form, "Infinitive", false) == 0)
					{
						// Each value is the constant's ToString text. Danish, Norwegian and
						// Swedish share the SCANDINAVIA constants and differ only in the parameter
						// name.
						converter.AddParameter("DanishConjugateForm", ConstantsList.SCANDINAVIA_INFINITE.ToString());
					}
					else if (String.Compare(form, "Present", false) == 0)
					{
						converter.AddParameter("DanishConjugateForm", ConstantsList.SCANDINAVIA_PRESENT.ToString());
					}
					else if (String.Compare(form, "Preterite", false) == 0)
					{
						converter.AddParameter("DanishConjugateForm", ConstantsList.SCANDINAVIA_PRETERITE.ToString());
					}
					else if (String.Compare(form, "Perfect Participle", false) == 0)
					{
						converter.AddParameter("DanishConjugateForm", ConstantsList.SCANDINAVIA_PERFECT_PARTICIPLE.ToString());
					}
				}
				return true;
			}
			else if (String.Compare(command, "VerbConjugator.ConjugateNorwegianVerb", true) == 0)
			{
				if (converter.Source == CommandConverterSource.cvsClipboardPaste)
				{
					// Same mapping as the Danish branch, written under the parameter name
					// NorwegianConjugateForm.
					converter.AddCommand(ConjugateNorwegianVerbCommand.CommandID);
					string form = parser.GetParameter(0);
					if (String.Compare(form, "Infinitive", false) == 0)
					{
						converter.AddParameter("NorwegianConjugateForm", ConstantsList.SCANDINAVIA_INFINITE.ToString());
					}
					else if (String.Compare(form, "Present", false) == 0)
					{
						converter.AddParameter("NorwegianConjugateForm", ConstantsList.SCANDINAVIA_PRESENT.ToString());
					}
					else if (String.Compare(form, "Preterite", false) == 0)
					{
						converter.AddParameter("NorwegianConjugateForm", ConstantsList.SCANDINAVIA_PRETERITE.ToString());
					}
					else if (String.Compare(form, "Perfect Participle", false) == 0)
					{
						converter.AddParameter("NorwegianConjugateForm", ConstantsList.SCANDINAVIA_PERFECT_PARTICIPLE.ToString());
					}
				}
				return true;
			}
			else if (String.Compare(command, "VerbConjugator.ConjugateSwedishVerb", true) == 0)
			{
				if (converter.Source == CommandConverterSource.cvsClipboardPaste)
				{
					// Same mapping again, written under SwedishConjugateForm.
					converter.AddCommand(ConjugateSwedishVerbCommand.CommandID);
					string form = parser.GetParameter(0);
					if (String.Compare(form, "Infinitive", false) == 0)
					{
						converter.AddParameter("SwedishConjugateForm", ConstantsList.SCANDINAVIA_INFINITE.ToString());
					}
					else if (String.Compare(form, "Present", false) == 0)
					{
						converter.AddParameter("SwedishConjugateForm", ConstantsList.SCANDINAVIA_PRESENT.ToString());
					}
					else if (String.Compare(form, "Preterite", false) == 0)
					{
						converter.AddParameter("SwedishConjugateForm", ConstantsList.SCANDINAVIA_PRETERITE.ToString());
					}
					else if (String.Compare(form, "Perfect Participle", false) == 0)
					{
						converter.AddParameter("SwedishConjugateForm", ConstantsList.SCANDINAVIA_PERFECT_PARTICIPLE.ToString());
					}
				}
				return true;
			}
			else if (String.Compare(command, "VerbConjugator.ConjugateEnglishVerb", true) == 0)
			{
				if (converter.Source == CommandConverterSource.cvsClipboardPaste)
				{
					// English uses its own five forms instead of the four Scandinavian ones. For
					// example, "Past Participle" yields ENGLISH_PAST_PARTICIPLE as text under
					// EnglishConjugateForm.
					converter.AddCommand(ConjugateEnglishVerbCommand.CommandID);
					string form = parser.GetParameter(0);
					if (String.Compare(form, "Simple Present", false) == 0)
					{
						converter.AddParameter("EnglishConjugateForm", ConstantsList.ENGLISH_SIMPLE_PRESENT.ToString());
					}
					else if (String.Compare(form, "Simple Past", false) == 0)
					{
						converter.AddParameter("EnglishConjugateForm", ConstantsList.ENGLISH_SIMPLE_PAST.ToString());
					}
					else if (String.Compare(form, "Past Participle", false) == 0)
					{
						converter.AddParameter("EnglishConjugateForm", ConstantsList.ENGLISH_PAST_PARTICIPLE.ToString());
					}
					else if (String.Compare(form, "Present Participle", false) == 0)
					{
						converter.AddParameter("EnglishConjugateForm", ConstantsList.ENGLISH_PRESENT_PARTICIPLE.ToString());
					}
					else if (String.Compare(form, "Third Person Singular", false) == 0)
					{
						converter.AddParameter("EnglishConjugateForm", ConstantsList.ENGLISH_THIRD_PERSON_SINGULAR.ToString());
					}
				}
				return true;
			}
			else if (String.Compare(command, "VerbConjugator.ConjugateDutchVerb", true) == 0)
			{
				if (converter.Source == CommandConverterSource.cvsClipboardPaste)
				{
					// Dutch has eight forms: present singular is split by person, while present
					// plural and both preterite forms cover persons 1-3 together.
					converter.AddCommand(ConjugateDutchVerbCommand.CommandID);
					string form = parser.GetParameter(0);
					if (String.Compare(form, "Infinitive", false) == 0)
					{
						converter.AddParameter("DutchConjugateForm", ConstantsList.DUTCH_INFINITIVE.ToString());
					}
					else if (String.Compare(form, "Perfect Participle", false) == 0)
					{
						converter.AddParameter("DutchConjugateForm", ConstantsList.DUTCH_PERFECT_PARTICIPLE.ToString());
					}
					else if (String.Compare(form, "Present 1. Person Singular", false) == 0)
					{
						converter.AddParameter("DutchConjugateForm", ConstantsList.DUTCH_PRESENT1PS.ToString());
					}
					else if (String.Compare(form, "Present 2. Person Singular", false) == 0)
					{
						converter.AddParameter("DutchConjugateForm", ConstantsList.DUTCH_PRESENT2PS.ToString());
					}
					else if (String.Compare(form, "Present 3. Person Singular", false) == 0)
					{
						converter.AddParameter("DutchConjugateForm", ConstantsList.DUTCH_PRESENT3PS.ToString());
					}
					else if (String.Compare(form, "Present 1-3. Person Plural", false) == 0)
					{
						converter.AddParameter("DutchConjugateForm", ConstantsList.DUTCH_PRESENT123PP.ToString());
					}
					else if (String.Compare(form, "Preterite 1-3. Person Singular", false) == 0)
					{
						converter.AddParameter("DutchConjugateForm", ConstantsList.DUTCH_PRETERITE123PS.ToString());
					}
					else if (String.Compare(form, "Preterite 1-3. Person Plural", false) == 0)
					{
						converter.AddParameter("DutchConjugateForm", ConstantsList.DUTCH_PRETERITE123PP.ToString());
					}
				}
				return true;
			}
			else if (String.Compare(command, "VerbConjugator.ConjugateGermanVerb", true) == 0)
			{
				if (converter.Source == CommandConverterSource.cvsClipboardPaste)
				{
					// German splits every person and number for both present and preterite, giving
					// fourteen forms including the infinitive and perfect participle.
					converter.AddCommand(ConjugateGermanVerbCommand.CommandID);
					string form = parser.GetParameter(0);
					if (String.Compare(form, "Infinitive", false) == 0)
					{
						converter.AddParameter("GermanConjugateForm", ConstantsList.GERMAN_INFINITIVE.ToString());
					}
					else if (String.Compare(form, "Perfect Participle", false) == 0)
					{
						converter.AddParameter("GermanConjugateForm", ConstantsList.GERMAN_PERFECT_PARTICIPLE.ToString());
					}
					else if (String.Compare(form, "Present 1. Person Singular", false) == 0)
					{
						converter.AddParameter("GermanConjugateForm", ConstantsList.GERMAN_PRESENT1PS.ToString());
					}
					else if (String.Compare(form, "Present 2. Person Singular", false) == 0)
					{
						converter.AddParameter("GermanConjugateForm", ConstantsList.GERMAN_PRESENT2PS.ToString());
					}
					else if (String.Compare(form, "Present 3. Person Singular", false) == 0)
					{
						converter.AddParameter("GermanConjugateForm", ConstantsList.GERMAN_PRESENT3PS.ToString());
					}
					else if (String.Compare(form, "Present 1. Person Plural", false) == 0)
					{
						converter.AddParameter("GermanConjugateForm", ConstantsList.GERMAN_PRESENT1PP.ToString());
					}
					else if (String.Compare(form, "Present 2. Person Plural", false) == 0)
					{
						converter.AddParameter("GermanConjugateForm", ConstantsList.GERMAN_PRESENT2PP.ToString());
					}
					else if (String.Compare(form, "Present 3. Person Plural", false) == 0)
					{
						converter.AddParameter("GermanConjugateForm", ConstantsList.GERMAN_PRESENT3PP.ToString());
					}
					else if (String.Compare(form, "Preterite 1. Person Singular", false) == 0)
					{
						converter.AddParameter("GermanConjugateForm", ConstantsList.GERMAN_PRETERITE1PS.ToString());
					}
					else if (String.Compare(form, "Preterite 2. Person Singular", false) == 0)
					{
						converter.AddParameter("GermanConjugateForm", ConstantsList.GERMAN_PRETERITE2PS.ToString());
					}
					else if (String.Compare(form, "Preterite 3. Person Singular", false) == 0)
					{
						converter.AddParameter("GermanConjugateForm", ConstantsList.GERMAN_PRETERITE3PS.ToString());
					}
					else if (String.Compare(form, "Preterite 1. Person Plural", false) == 0)
					{
						converter.AddParameter("GermanConjugateForm", ConstantsList.GERMAN_PRETERITE1PP.ToString());
					}
					else if (String.Compare(form, "Preterite 2. Person Plural", false) == 0)
					{
						converter.AddParameter("GermanConjugateForm", ConstantsList.GERMAN_PRETERITE2PP.ToString());
					}
					else if (String.Compare(form, "Preterite 3. Person Plural", false) == 0)
					{
						converter.AddParameter("GermanConjugateForm", ConstantsList.GERMAN_PRETERITE3PP.ToString());
					}
				}
				return true;
			}
			else
			{
				// Any other command name returns false without touching the converter.
				return false;
			}
		}
	}
}
