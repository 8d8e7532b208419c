/*
 * Prepares the phrase editor. A stored "NewPhrase" flag decides whether the selected phrase or an
 * empty string goes into the edit-phrase variable. The chosen mode is recorded on the shared
 * PhraseHandler as EditPhraseState. SavePhraseCommand later reads that state to decide between
 * updating and appending, so this command has to run before a save. The dialog methods let the
 * mode be picked when the command is configured and keep it as one "True"/"False" property.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.PhrasePlugin.Properties;

namespace LanriNia.Communicator.PhrasePlugin
{
    class EditPhraseCommand : PluginCommandClass<PhrasePlugin>
    {
        public static string CommandID = "{DCE39878-0699-4c0a-BBF2-522B4613343E}";

        /// <summary>
        /// Property key that holds the mode as bool text; when the property is missing it is read
        /// as true, meaning a new phrase.
        /// </summary>
        const string NewPhraseProperty = "NewPhrase";

        public EditPhraseCommand() : base(
          CommandID, 
          PhraseRes.EDIT_PHRASE, 
          PhraseRes.PREPARE_FOR_EDIT_PHRASE, 
          PhraseRes.PHRASES, 
          PhraseRes.SelectedPhraseCategory)
        {
            this.HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // The default of true makes an unconfigured command start a new phrase.
            bool newPhrase = GetPropertyValue(properties, NewPhraseProperty, true);

            PhraseHandler handler = this.Document.Handler;

            PhraseListCollection phraseListCollection = this.Plugin.DisplayDocument.Application.ActiveUser.UserTools.PhraseListCollection;

            // Edit mode also needs a valid selection; with none, the command falls back to
            // new-phrase mode even if the property asks for edit.
            if ( (! newPhrase) && handler.IsSelectionValid())
            {
                this.Document.Handler.EditPhraseState = PhraseHandler.EditPhraseStateEnum.EDIT_EXISTING_PHRASE;

                // Looks up the selected list by the handler's list index, then the phrase in it by
                // the handler's phrase index.
                string phrase = phraseListCollection.GetAt(handler.SelectedPhraseList).GetAt(handler.SelectedPhrase);
                this.Document.GetVariableByID(EditPhraseVariable.VariableID).SetValue(phrase, true);
            }
            else
            {
                this.Document.Handler.EditPhraseState = PhraseHandler.EditPhraseStateEnum.EDIT_NEW_PHRASE;
                // Clearing the variable gives the editor an empty starting text.
                this.Document.GetVariableByID(EditPhraseVariable.VariableID).SetValue("", true);
            }
        }


        #region Dialog
        public override bool ShowDialog(List<IProperty> properties)
        {
            EditPhraseCommandDialog dialog = new EditPhraseCommandDialog();
            dialog.DialogText = this.Name;

            dialog.NewPhrase = GetPropertyValue(properties, NewPhraseProperty, true);

            // On cancel the property list is left untouched and false is returned.
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return false;
            }

            // The list is replaced rather than merged, so afterwards it holds only this one
            // property.
            properties.Clear();
            properties.Add(new PropertyClass(NewPhraseProperty, dialog.NewPhrase.ToString()));

            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            string details;

            bool newPhrase = GetPropertyValue(properties, NewPhraseProperty, true);

            if (newPhrase)
            {
                details = PhraseRes.NEW_PHRASE;
            }
            else
            {
                details = PhraseRes.EDIT_PHRASE;
            }

            return details;
        }
        #endregion
    }
}
