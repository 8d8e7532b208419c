/*
 * Implements a script command that disables, enables or toggles word prediction. Execute first
 * records the new state in the handler's Enabled flag and then applies it to the word prediction
 * object. The order matters because the second step reads the flag the first one set. ShowDialog
 * and GetDetails edit and describe the same integer property, which defaults to Disable when it is
 * missing.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.WordPrediction.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.WordPrediction
{
    public class SetStatusCommand : PluginCommandClass<WordPredictionPlugin>
    {
        public enum NewStatus { Disable, Enable, Toggle };
        public const string PropNewStatus = "NewStatus";

        public const string CommandID = "{E0E1F328-FEA3-4496-AC3B-FE824A164A45}";

        public SetStatusCommand()
            : base(CommandID, WPRes.SetStatusCommand, WPRes.SetStatusCommandDescription, WPRes.WORD_PREDICTION_SCRIPT_TAB_TEXT, WPRes.GeneralSubGroup)
        {
            this.HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // For East Asian program languages, neither the flag nor the word prediction state is
            // touched.
            if (LanguageHelper.IsEastAsianLanguage(this.Document.DisplayDocument.Application.ProgramLanguage))
            {
                return;
            }

            WordPredictionHandler handler = this.Document.Handler;

            SetNewStatus(properties, handler);

            ActivateDeactivateWordPrediction(this.Document.DisplayDocument, handler);
        }

        private static void ActivateDeactivateWordPrediction(DisplayDocument displayDoc, WordPredictionHandler handler)
        {
            VSCommunicatorLib.WordPrediction wordPrediction = displayDoc.Application.Tools.WordPrediction;
            if (handler.Enabled)
            {
                EnableWordPrediction(handler, wordPrediction);
            }
            else
            {
                DisableWordPrediction(displayDoc, wordPrediction);
            }
        }

        /// <summary>
        /// Enabling always turns auto-correct on, but turns prediction on only when the handler
        /// allows activation. So Enabled can be true while prediction stays inactive.
        /// </summary>
        private static void EnableWordPrediction(WordPredictionHandler handler, VSCommunicatorLib.WordPrediction wordPrediction)
        {
            if (handler.AllowActivate)
            {
                wordPrediction.Active = true;
            }
            wordPrediction.ActiveAutoCorrect = true;
        }

        /// <summary>
        /// Disabling also clears the prediction state and redraws the prediction buttons so they
        /// reflect the cleared state.
        /// </summary>
        private static void DisableWordPrediction(DisplayDocument displayDoc, VSCommunicatorLib.WordPrediction wordPrediction)
        {
            wordPrediction.Active = false;
            wordPrediction.ActiveAutoCorrect = false;
            wordPrediction.Clear();
            displayDoc.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(PredictionButtonType.ButtonTypeID);
        }

        private void SetNewStatus(List<IProperty> properties, WordPredictionHandler handler)
        {
            // A missing property defaults to Disable, and any value other than Disable or Enable
            // is treated as Toggle.
            NewStatus status = (NewStatus)GetPropertyValue(properties, PropNewStatus, (int)NewStatus.Disable);

            if (status == NewStatus.Disable)
            {
                handler.Enabled = false;
            }
            else if (status == NewStatus.Enable)
            {
                handler.Enabled = true;
            }
            else
            {
                // Toggle flips the current flag, for example from true to false.
                // this.Document.Handler is the same handler that Execute passed in.
                handler.Enabled = !this.Document.Handler.Enabled;
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            SetStatusCommandDialog dialog = new SetStatusCommandDialog();
            dialog.DialogText = this.Name;
            dialog.NewStatus = (NewStatus)GetPropertyValue(properties, PropNewStatus, (int)NewStatus.Disable);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // All stored properties are replaced with the single status value.
                properties.Clear();

                properties.Add(new PropertyClass(PropNewStatus, ((int)dialog.NewStatus).ToString()));

                return true;
            }

            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            NewStatus status = (NewStatus)GetPropertyValue(properties, PropNewStatus, (int)NewStatus.Disable);
            if (status == NewStatus.Enable)
                return WPRes.Enable;
            // Values other than Enable and Disable are summarized as Toggle, matching
            // SetNewStatus.
            if (status == NewStatus.Disable)
                return WPRes.Disable;
            return WPRes.Toggle;
        }
    }
}
