/*
 * Button type that shows phrases suggested by the application's PhrasePrediction tool, one per
 * button, with the button's ListIndex picking the slot. Updating any such button turns the
 * predictor on if it is off. Without a predictor the button is blanked. In setup view each button
 * gets a fixed numbered label instead.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.PhrasePlugin.Properties;

namespace LanriNia.Communicator.PhrasePlugin
{
    class PredictedPhraseButtonType :
        PluginButtonTypeClass<PhrasePlugin>
    {
        /// <summary>
        /// A static property that returns the same text every time; the constructor passes it as
        /// the type ID.
        /// </summary>
        public static string ButtonTypeID
        {
            get
            {
                return "{87EDE5F7-9F51-4ab7-9F8A-D95A04385B07}";
            }
        }

        public PredictedPhraseButtonType()
            : base(ButtonTypeID, PhraseRes.PredictedPhraseButtonTypeName, PhraseRes.PredictedPhraseButtonTypeInfo,
                PhraseRes.PHRASES, PhraseRes.PHRASES)
        {
            this.IsList = true;

            this.DefaultCommands = new List<string>();
            this.DefaultCommands.Add("{290CA5BD-D9A7-4cdb-99DF-13EDB67515D2}");
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayDocument displayDoc = this.Document.DisplayDocument;

            DisplayButton button = displayDoc.Display.GetButtonFromID(buttonID);
            if (button == null)
            {
                return;
            }

            PhrasePrediction phrasePredictor = displayDoc.Application.Tools.PhrasePrediction;

            if (phrasePredictor != null)
            {
                // The predictor is switched on lazily, on the first update of a button of this
                // type.
                if (!phrasePredictor.Active)
                {
                    phrasePredictor.Active = true;
                }

                // The button's ListIndex is passed to the predictor as the slot to read.
                short listIndex = (short)button.ButtonType.ListIndex;

                button.TextObject.Text = phrasePredictor.GetPredictedPhrase(listIndex);
                button.TextObject.WordEllipsis = true;
            }
            else
            {
                button.TextObject.Text = string.Empty;
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // The label is numbered from 1, so ListIndex 2 reads as the resource text followed
                // by " 3".
                button.FixedSetupViewText = PhraseRes.PredictedPhrase + " " + (button.ButtonType.ListIndex + 1);
                button.LockNormalText = true;
            }
        }
    }
}
