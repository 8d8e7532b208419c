/*
 * Writes the verb from the pressed button into the active message window. Execute reads three
 * flags and picks the verb text with GetVerb, which uses either the button text or a stored custom
 * text. If cycling is on and the word at the caret is already a form of that verb, it cycles that
 * word in place. Otherwise WriteVerb resolves the current verb form and WriteTheVerb writes it.
 * ShowDialog edits the same five property keys through WriteVerbCommandDialog, and GetDetails
 * summarizes two of them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Grammar.Dialogs;
using LanriNia.Communicator.Grammar.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.Commands
{
    internal class WriteVerbCommand : PluginCommandClass<GrammarDocument>
    {
        /// <summary>
        /// Keys into the property list. Execute, GetVerb, ShowDialog and GetDetails each read them
        /// with their own default, so a changed default has to be changed at every read site to
        /// stay consistent.
        /// </summary>
        public const string ParameterCustomOrButtonText = "customOrButtonText";
        public const string ParameterCustomText = "customText";
        public const string ParamterSpaceAfterVerb = "spaceAfterVerb";
        public const string ParameterTextOnly = "writeTextOnly";
        public const string ParameterCycleVerb = "cycleVerb";

        public static string CommandID
        {
            get { return "{267AFE76-7262-4372-8276-E7C61692B84E}"; }
        }

        public WriteVerbCommand()
            : base(CommandID, GrammarRes.WriteVerbCommandName, GrammarRes.WriteVerbCommandInfo, GrammarRes.Grammar, GrammarRes.WriteVerb)
        {
            // Lets the host call ShowDialog to edit the settings before the command is used.
            HasDialog = true;
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // The defaults are a trailing space, a picture along with the text, and no cycling,
            // matching what ShowDialog pre-fills.
            bool space = GetPropertyValue(properties, ParamterSpaceAfterVerb, true);
            bool textOnly = GetPropertyValue(properties, ParameterTextOnly, false);
            bool cycle = GetPropertyValue(properties, ParameterCycleVerb, false);
            DisplayButton pressedButton = Document.DisplayDocument.PressedButton;
            // Without a pressed button there is no verb to write, so the command does nothing.
            if (pressedButton != null)
            {
                var tools = Document.DisplayDocument.Application.Tools;
                MessageWindow messageWindow = tools.MessageWindowCollection.ActiveMessageWindow;
                // This may be null when the caret is on no word group; then cycling is skipped and
                // the verb is written instead.
                MessageWindowWordGroup wordGroup = messageWindow.GetWordGroupAt(messageWindow.CaretPosition);
                string buttonText = GetVerb(properties, pressedButton);
                // Both sides are trimmed so a trailing space from an earlier write, or spaces in
                // custom text, don't block the match. For example, with the caret on "went " and
                // the button "go", cycling happens only if IsFormOf accepts the pair.
                if (cycle && (wordGroup != null && Document.IsFormOf(wordGroup.Text.Trim(), buttonText.Trim())))
                {
                    // An undo step is saved before the word at the caret is replaced, so the cycle
                    // can be undone as one step.
                    messageWindow.SaveUndoStep();
                    Document.CycleVerbAtPosition(messageWindow.CaretPosition);
                }
                else
                {
                    WriteVerb(space, textOnly, pressedButton, buttonText);
                }
            }
        }

        private string GetVerb(List<IProperty> properties, DisplayButton pressedButton)
        {
            // The value 1, which is also the default, selects the button's own text; any other
            // value selects the custom text.
            int customOrButtonText = GetPropertyValue(properties, ParameterCustomOrButtonText, 1);
            if (customOrButtonText == 1)
            {
                return pressedButton.TextObject.Text;
            }
            string customText = GetPropertyValue(properties, ParameterCustomText, string.Empty);
            // Custom text is trimmed here, but button text is returned untrimmed and is only
            // trimmed for the comparison in Execute.
            return customText.Trim();
        }

        private void WriteVerb(bool space, bool textOnly, DisplayButton pressedButton, string buttonText)
        {
            string newVerb = Document.GetCurrentVerbForm(buttonText);
            // When the document yields no form (null or empty), the base text is written
            // unchanged.
            if (string.IsNullOrEmpty(newVerb))
            {
                newVerb = buttonText;
            }
            WriteTheVerb(space, textOnly, pressedButton, newVerb);
        }

        private void WriteTheVerb(bool space, bool textOnly, DisplayButton pressedButton, string newVerb)
        {
            var tools = Document.DisplayDocument.Application.Tools;
            MessageWindow messageWindow = tools.MessageWindowCollection.ActiveMessageWindow;
            // The space is appended before Write, so it is part of both the shown text and the
            // third argument.
            if (space)
            {
                newVerb += " ";
            }
            // Text-only mode passes an empty picture name; otherwise the button's picture goes
            // with the word.
            if (textOnly)
            {
                messageWindow.Write(newVerb, string.Empty, newVerb);
            }
            else
            {
                messageWindow.Write(newVerb, pressedButton.PictureFileName, newVerb);
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            var writeVerbDialog = new WriteVerbCommandDialog();
            // If reading a property throws, the error is shown and the dialog still opens, with
            // only the fields set before the failure.
            try
            {
                writeVerbDialog.CustomText = GetPropertyValue(properties, ParameterCustomText, string.Empty);
                writeVerbDialog.CustomOrButtonText = GetPropertyValue(properties, ParameterCustomOrButtonText, 1);
                writeVerbDialog.Space = GetPropertyValue(properties, ParamterSpaceAfterVerb, true);
                writeVerbDialog.TextOnly = GetPropertyValue(properties, ParameterTextOnly, false);
                writeVerbDialog.Cycle = GetPropertyValue(properties, ParameterCycleVerb, false);
                writeVerbDialog.DialogText = Name;
            }
            catch (Exception exception)
            {
                ExceptionHandler.ShowException(exception);
            }
            // On cancel, the property list is left exactly as it was.
            if (writeVerbDialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            // On OK, the list is cleared and refilled with all five keys, so any other entries it
            // held are dropped.
            properties.Clear();
            properties.Add(new PluginBase.PropertyClass(ParameterCustomText, writeVerbDialog.CustomText));
            properties.Add(new PluginBase.PropertyClass(ParameterCustomOrButtonText, writeVerbDialog.CustomOrButtonText));
            properties.Add(new PluginBase.PropertyClass(ParamterSpaceAfterVerb, writeVerbDialog.Space));
            properties.Add(new PluginBase.PropertyClass(ParameterTextOnly, writeVerbDialog.TextOnly));
            properties.Add(new PluginBase.PropertyClass(ParameterCycleVerb, writeVerbDialog.Cycle));
            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            // With the defaults (1 and true), this yields WriteButtonText followed by ", " and
            // AddSpace.
            int buttonOrCustomText = GetPropertyValue(properties, ParameterCustomOrButtonText, 1);
            bool space = GetPropertyValue(properties, ParamterSpaceAfterVerb, true);
            string details = buttonOrCustomText == 1 ? GrammarRes.WriteButtonText : GrammarRes.WriteCustomText;
            if (space)
            {
                details = details + ", " + GrammarRes.AddSpace;
            }
            return details;
        }
    }
}
