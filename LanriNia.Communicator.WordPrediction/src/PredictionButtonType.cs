/*
 * Defines a list button type in which each button shows one word prediction, taken from the slot
 * given by the button's ListIndex. UpdateButton turns word prediction on when the handler allows
 * it and fills the button's text from that slot. UpdateButtonSetupView gives each button a fixed
 * numbered label for the setup view.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.WordPrediction.Properties;

namespace LanriNia.Communicator.WordPrediction
{
    internal class PredictionButtonType : PluginButtonTypeClass<WordPredictionPlugin>
    {
        public static string ButtonTypeID { get { return "{63B41E99-E450-49ff-8B40-0386D77B3B66}"; } }

        public PredictionButtonType( ) : base(ButtonTypeID, WPRes.PREDICTION_BUTTON_TYPE, WPRes.PREDICTION_BUTTON_TYPE_DESCRIPTION, WPRes.WORD_PREDICTION_SCRIPT_TAB_TEXT, WPRes.PredictedText)
        {
            IsList = true;

            // New buttons of this type get these two commands by default; the second one sends the
            // predicted text.
            DefaultCommands = new List<string>();
            DefaultCommands.Add("{4121E384-ACB1-47c0-8F63-2459B9FC4955}");
            DefaultCommands.Add(SendPredictedTextCommand.CommandID);
            this.Level = 1;
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            VSCommunicatorLib.WordPrediction wp = this.Document.DisplayDocument.Application.Tools.WordPrediction;
            if (!wp.Active && this.Document.Handler.AllowActivate)
            {
                wp.Active = true;
            }

            // If prediction is still inactive because activation is not allowed, the button is
            // blanked so no old prediction remains on it.
            if (wp.Active)
            {
                short predictionListIndex = (short)button.ButtonType.ListIndex;
                button.TextObject.Text = wp.GetDisplayText(predictionListIndex);
                button.TextObject.WordEllipsis = true;
            }
            else
            {
                button.TextObject.Text = string.Empty;
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // Labels are 1-based, so ListIndex 0 shows as "Prediction 1", with the word taken
                // from resources.
                button.FixedSetupViewText = WPRes.Prediction + " " + (button.ButtonType.ListIndex + 1);
                button.LockNormalText = true;
            }

        }
    }
}
