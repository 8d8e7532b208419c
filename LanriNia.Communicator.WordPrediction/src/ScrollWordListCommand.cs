/*
 * Implements a script command that scrolls the word list through the handler's up or down method.
 * It then refreshes the word list buttons and the scroll status buttons so they match the new
 * scroll level. The direction is stored as an integer property. ShowDialog edits that property
 * with a shared vertical direction dialog, and GetDetails names it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Forms;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.WordPrediction.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.WordPrediction
{
    internal class ScrollWordListCommand : PluginCommandClass<WordPredictionPlugin>
    {
        public const string PropScrolldirection = "ScrollDirection";

        public const string CommandID = "{2931B876-D4C5-46b1-8DF9-53A7527E8D0A}";

        public ScrollWordListCommand() :
            base(CommandID, WPRes.SCROLL_WORD_LIST, WPRes.SCROLL_WORD_LIST_DESCRIPTION, WPRes.WORD_PREDICTION_SCRIPT_TAB_TEXT, WPRes.Dictionary)
        {
            this.HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // A missing property defaults to Down, and any stored value other than Down scrolls
            // up.
            int direction = GetPropertyValue(properties, PropScrolldirection, (int)ScrollDirection.Down);

            if (direction == (int)ScrollDirection.Down)
            {
                this.Document.Handler.ScrollWordListDown();
            }
            else
            {
                this.Document.Handler.ScrollWordListUp();
            }

            // Word list buttons must be redrawn because LoadWordListCommand maps them through the
            // same scroll level. The status buttons are redrawn to stay in step.
            ButtonTypeHandler handler = this.Document.DisplayDocument.Application.Tools.ButtonTypeHandler;
            
            // Update all word list buttons.
            handler.UpdateButtonsByType(WordListButtonType.ButtonTypeID);

            // Update scroll status buttons.
            handler.UpdateButtonsByType(WordListScrollStatusButtonType.ButtonTypeID);
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            VerticalScrollDirectionDialog dialog = new VerticalScrollDirectionDialog(this.Name);
            // A failing property read or cast is reported, and the dialog still opens.
            try
            {
                dialog.ScrollDirection = (ScrollDirection)GetPropertyValue(properties, PropScrolldirection, (int)ScrollDirection.Down);
            }
            catch ( Exception ex )
            {
                ExceptionHandler.ShowException(ex);
            }

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // All stored properties are replaced with the single direction value.
                properties.Clear();
                properties.Add(new PropertyClass(PropScrolldirection, ((int)dialog.ScrollDirection).ToString()));
                return true;
            }

            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            ScrollDirection direction = (ScrollDirection)GetPropertyValue(properties, PropScrolldirection, (int)ScrollDirection.Down);
            switch (direction)
            {
                case ScrollDirection.Down:
                    return WPRes.Down;
                case ScrollDirection.Up:
                    return WPRes.Up;
                // Unknown stored values produce an empty summary.
                default:
                    return string.Empty;
            }
        }
    }
}
