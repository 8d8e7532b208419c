/*
 * Configures and runs a selection change in the message window, such as extending the selection by
 * a word, a line, a page or to the start or end of the text. The direction lives in one property
 * entry as the integer value of SelectDirection. Execute casts it and passes it to the document's
 * message window helper. ShowDialog reads the entry into a dialog and writes it back, and
 * GetDetails maps every supported direction to its own resource label. When no entry is stored,
 * all three methods fall back to 0 cast to SelectDirection.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginBase;
using System.Windows.Forms;
using LanriNia.Communicator.MessageWindow.Dialogs;
using LanriNia.Communicator.MessageWindow.Properties;

namespace LanriNia.Communicator.MessageWindow
{
    public class SelectCommand : PluginCommandClass<MessageWindowPlugin>
    {
        public const string CommandID = "{2BF1B2C2-22D5-4334-924F-A5763D10C509}";
        /// <summary>
        /// The stored key is the text "SelectDirection" even though the constant is named
        /// SelectionDirection. Execute, ShowDialog and GetDetails all look entries up by this
        /// value, so changing it hides any entries written under the old key.
        /// </summary>
        public const string SelectionDirection= "SelectDirection";
        public SelectCommand()
            : base(CommandID,
                MessageWindowResource.SelectCommandName,
                MessageWindowResource.SelectCommandInfo,
                MessageWindowResource.MessageWindowGroupName,
                MessageWindowResource.EditSubGroupe)
        {
            base.HasDialog = true;
        }
        public override void Execute(List<IProperty> properties)
        {
            // With no stored entry the default 0 is cast to SelectDirection, so the direction is
            // whichever member has the value 0.
            SelectDirection selectDirection = (SelectDirection)GetPropertyValue(properties, SelectionDirection, 0);
            Document.MessageWindowHelper.SelectText(selectDirection);
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            SelectCommandDialog dialog = new SelectCommandDialog();
            dialog.DialogText = Name;
            // If reading the saved value fails, the exception is shown through ExceptionHandler
            // and the dialog still opens with its own initial selection instead of aborting the
            // setup.
            try
            {
                dialog.SelectDirection = (SelectDirection)GetPropertyValue(properties, SelectionDirection, 0);
            }catch(Exception ex)
            {
                LanriNia.Communicator.Utilities.ExceptionHandler.ShowException(ex);
            }
            // Cancelling leaves the existing properties untouched and returns false.
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            // Only one SelectDirection entry remains after this, stored as the enum's integer in
            // string form.
            properties.Clear();
            properties.Add(new PropertyClass(SelectionDirection, ((int)dialog.SelectDirection).ToString()));
            return true;
        }
        public override string GetDetails(List<IProperty> properties)
        {

            SelectDirection selectDirection = (SelectDirection)GetPropertyValue(properties, SelectionDirection, 0);
            // Each direction returns its own resource label directly, so no fall-through between
            // cases is possible.
            switch (selectDirection)
            {
                case SelectDirection.SelectLeft:
                    return MessageWindowResource.Left;

                case SelectDirection.SelectRight:
                    return MessageWindowResource.Right;

                case SelectDirection.SelectUp:
                    return MessageWindowResource.Up;

                case SelectDirection.SelectDown:
                    return MessageWindowResource.Down;

                case SelectDirection.SelectWordLeft:
                    return MessageWindowResource.WordLeft;

                case SelectDirection.SelectWordRight:
                    return MessageWindowResource.WordRight;

                case SelectDirection.SelectToStartOfLine:
                    return MessageWindowResource.StartOfLine;

                case SelectDirection.SelectToEndOfLine:
                    return MessageWindowResource.EndOfLine;

                case SelectDirection.SelectToStart:
                    return MessageWindowResource.StartOfText;

                case SelectDirection.SelectToEnd:
                    return MessageWindowResource.EndOfText;
                case SelectDirection.SelectPageUp:
                    return MessageWindowResource.SelectPageUp;

                case SelectDirection.SelectPageDown:
                    return MessageWindowResource.SelectPageDown;

                case SelectDirection.SelectAll:
                    return MessageWindowResource.All;

                case SelectDirection.SelectParagraphDown:
                    return MessageWindowResource.SelectParagraphDown;

                case SelectDirection.SelectParagraphUp:
                    return MessageWindowResource.SelectParagraphUp;

                case SelectDirection.SelectSentenceLeft:
                    return MessageWindowResource.SelectSentenceLeft;

                case SelectDirection.SelectSentenceRight:
                    return MessageWindowResource.SelectSentenceRight;

            }

            // Reached only for an integer that matches no listed member; the details text is then
            // empty.
            return string.Empty;
        }

    }
}
