/*
 * Two commands that speak a phrase through the application's SpeechController: one speaks the
 * phrase on the pressed phrase button, the other speaks the handler's currently selected phrase.
 * Each keeps a single boolean "wait" property, edited in SayPhraseCommandDialog, passed as the
 * second argument of SpeakSentence, and shown in GetDetails only when true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PhrasePlugin.Dialogs;
using VSCommunicatorLib;
using LanriNia.Communicator.PhrasePlugin.Properties;

namespace LanriNia.Communicator.PhrasePlugin
{
    #region CLASS SayPhraseCommand

    /// <summary>
    /// Command that speaks the phrase shown on the pressed phrase button, using the same index
    /// arithmetic as phrase selection.
    /// </summary>
    class SayPhraseCommand : PluginCommandClass<PhrasePlugin>
    {
        #region PROPERTIES

        public const string CommandID = "{91954FB0-9D19-464e-A504-080B1BD1285E}";

        /// <summary>
        /// Property key for the wait flag; a missing entry reads as false.
        /// </summary>
        private const string PropertyWait = "wait";

        #endregion

        #region CONSTRUCTORS

        public SayPhraseCommand() :
            base
            (
                CommandID,
                PhraseRes.SAY_PHRASE,
                PhraseRes.SAY_PHRASE_DESCRIPTION, 
                PhraseRes.PHRASES,
                PhraseRes.Other
            )
        {
            HasDialog = true;
            Level = 1;
            // Button-only, since the phrase to speak comes from the pressed button's position.
            ButtonOnlyCommand = true;
        }
        #endregion

        #region FUNCTIONS

        /// <summary>
        /// Sayphrase on button with selected phrase
        /// </summary>
        /// <param name="properties"></param>
        public override void Execute(List<IProperty> properties)
        {
            DisplayDocument displayDoc = Document.DisplayDocument;
            DisplayButton pressedButton = displayDoc.PressedButton;
            if (pressedButton == null)
            {
                // No pressed button means no phrase to speak, so the command does nothing.
                return;
            }
            int scrollableButtonCount = displayDoc.Display.ActivePage.GetButtonCountByType(PhraseButtonType.ButtonTypeID);
            int scrollStep = Document.Handler.PhraseScrollLevel * scrollableButtonCount;
            // Example: five phrase buttons, scroll level 1 and ListIndex 3 give 1 × 5 + 3 = 8; the
            // phrase is spoken only if the pressed button is a phrase button and index 8 lies
            // within the selected list.
            int phraseIndex = scrollStep + pressedButton.ButtonType.ListIndex;
            
            // Check the button type
            if (pressedButton.ButtonType.ButtonTypeID == PhraseButtonType.ButtonTypeID)
            {
                // Get the phrase list
                PhraseList list = Document.Handler.GetSelectedPhraseList();

                // Check that the list is valid and not empty
                if (list != null && 
                    list.Count > 0 &&
                    phraseIndex >= 0 &&
                    phraseIndex < list.Count)
                {
                    // Get text from list
                    string sentence = list.GetAt(phraseIndex);

                    // Make VC speak the sentence
                    displayDoc.Application.Tools.SpeechController.SpeakSentence(sentence, GetPropertyValue(properties, PropertyWait, false));
                }
            }
        }

        /// <summary>
        /// ShowDialog
        /// </summary>
        /// <param name="properties"></param>
        /// <returns></returns>
        public override bool ShowDialog(List<IProperty> properties)
        {
            SayPhraseCommandDialog dlg = new SayPhraseCommandDialog();
            dlg.DialogText = Name;
            // The dialog starts from the saved wait flag, or false when none is stored.
            dlg.Wait = GetPropertyValue(properties, PropertyWait, false);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The list is cleared and holds only the wait flag afterwards, written as the
                // bool's string form.
                properties.Clear();
                properties.Add(new PropertyClass(PropertyWait, dlg.Wait.ToString()));
                return true;
            }
            // Cancel returns false and leaves the properties untouched.
            return false;
        }

        /// <summary>
        /// GetDetails
        /// </summary>
        /// <param name="properties"></param>
        /// <returns></returns>
        public override string GetDetails(List<IProperty> properties)
        {
            string details = string.Empty;

            // Details show the Wait label only when waiting is on; otherwise they are empty.
            if (GetPropertyValue(properties, PropertyWait, false))
            {
                details = PhraseRes.Wait;
            }

            return details;
        }

        #endregion
    }

    #endregion

    #region CLASS SaySelectedPhraseCommand

    /// <summary>
    /// Command that speaks the handler's selected phrase in the selected list, with no need for a
    /// pressed button.
    /// </summary>
    class SaySelectedPhraseCommand : PluginCommandClass<PhrasePlugin>
    {
        #region PROPERTIES

        public const string CommandID = "{F91DA058-27DF-4e79-B843-EE28BB614E91}";

        /// <summary>
        /// Same key as in SayPhraseCommand, so both commands read and write the wait flag
        /// identically.
        /// </summary>
        private const string PropertyWait = "wait";

        #endregion

        #region CONSTRUCTORS

        public SaySelectedPhraseCommand() :
            base
            (
                CommandID,
                PhraseRes.SAY_SELECTED_PHRASE,
                PhraseRes.SAY_SELECTED_PHRASE_DESCRIPTION, 
                PhraseRes.PHRASES,
                PhraseRes.SelectedPhraseCategory
            )
        {
            // Enables the wait-flag dialog below.
            HasDialog = true;
        }
        #endregion

        #region FUNCTIONS

        /// <summary>
        /// Reads the selection from the handler, narrowing the index to short as the
        /// selected-phrase button does; a missing list or an out-of-range index means nothing is
        /// spoken.
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            // Get the selected phraselist
            PhraseList list = Document.Handler.GetSelectedPhraseList();

            // Get the selected phrase
            short index = (short)Document.Handler.SelectedPhrase;

            // Check that the list is valid and the index is not out of range
            if (list != null && index >= 0 && index < list.Count)
            {
                // Get current phrase
                string sentence = list.GetAt(index);

                // Make VC speak it
                Document.DisplayDocument.Application.Tools.SpeechController.SpeakSentence(sentence, GetPropertyValue(properties, PropertyWait, false));
            }
        }

        /// <summary>
        /// ShowDialog
        /// </summary>
        /// <param name="properties"></param>
        /// <returns></returns>
        public override bool ShowDialog(List<IProperty> properties)
        {
            SayPhraseCommandDialog dlg = new SayPhraseCommandDialog();
            dlg.DialogText = Name;
            // Preloads the dialog with the saved flag, defaulting to false.
            dlg.Wait = GetPropertyValue(properties, PropertyWait, false);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Replaces the properties with the single wait entry from the dialog.
                properties.Clear();
                properties.Add(new PropertyClass(PropertyWait, dlg.Wait.ToString()));
                return true;
            }
            return false;
        }

        /// <summary>
        /// GetDetails
        /// </summary>
        /// <param name="properties"></param>
        /// <returns></returns>
        public override string GetDetails(List<IProperty> properties)
        {
            string details = "";

            // Returns the Wait label only when the flag is true, so an unset flag shows no
            // details.
            if (GetPropertyValue(properties, PropertyWait, false))
            {
                details = PhraseRes.Wait;
            }

            return details;
        }

        #endregion
    }

    #endregion
}
