/*
 * Prepares editing of a phrase list's name. A stored "NewPhraseList" flag decides whether the
 * selected list's name or an empty string goes into the edit-phrase-list variable. The chosen mode
 * is kept on the shared PhraseHandler as EditPhraseListState for a later step to act on. The
 * dialog methods let the mode be chosen when the command is configured and store it as one
 * "True"/"False" property. GetDetails turns that property back into a short label.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.PhrasePlugin.Properties;

namespace LanriNia.Communicator.PhrasePlugin
{
    class EditPhraseListCommand : PluginCommandClass<PhrasePlugin>
    {
        public static string CommandID = "{3CD74391-C57D-40bd-B534-5A4A67C53E60}";

        const string NewPhraseListProperty = "NewPhraseList";

        public EditPhraseListCommand() :
            base(CommandID, 
            PhraseRes.EDIT_PHRASE_LIST, 
            PhraseRes.PREPARE_FOR_EDIT_PHRASE_LIST, 
            PhraseRes.PHRASES, 
            PhraseRes.PhraseLists)
        {
            this.HasDialog = true;
        }


        public override void Execute(List<IProperty> properties)
        {
            // With no stored property the command defaults to a new list.
            bool newPhraseList = GetPropertyValue(properties, NewPhraseListProperty, true);

            PhraseHandler handler = this.Document.Handler;
            PhraseListCollection phraseListCollection = this.Plugin.DisplayDocument.Application.ActiveUser.UserTools.PhraseListCollection;

            // Existing-list mode needs a valid selected list; without one the command falls back
            // to new-list mode.
            if ((!newPhraseList) && handler.IsSelectedPhraseListValid())
            {
                this.Document.Handler.EditPhraseListState = PhraseHandler.EditPhraseListStateEnum.EDIT_EXISTING_PHRASE_LIST;

                // Only the list's Name is put up for editing here, not its phrases.
                string phraseList = phraseListCollection.GetAt(handler.SelectedPhraseList).Name;
                this.Document.GetVariableByID(EditPhraseListVariable.VariableID).SetValue(phraseList, true);
            }
            else
            {
                this.Document.Handler.EditPhraseListState = PhraseHandler.EditPhraseListStateEnum.EDIT_NEW_PHRASE_LIST;
                this.Document.GetVariableByID(EditPhraseListVariable.VariableID).SetValue("", true);
            }
        }


        #region Dialog
        public override bool ShowDialog(List<IProperty> properties)
        {
            EditPhraseListCommandDialog dialog = new EditPhraseListCommandDialog();
            dialog.DialogText = this.Name;

            dialog.NewPhraseList = GetPropertyValue(properties, NewPhraseListProperty, true);

            // Cancelling leaves the properties unchanged and returns false.
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return false;
            }

            // Replaces the whole property list, so afterwards it holds only this one entry.
            properties.Clear();
            properties.Add(new PropertyClass(NewPhraseListProperty, dialog.NewPhraseList.ToString()));

            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            string details = "";

            bool newPhraseList = GetPropertyValue(properties, NewPhraseListProperty, true);

            if (newPhraseList)
            {
                details = PhraseRes.NEW_PHRASE_LIST;
            }
            else
            {
                details = PhraseRes.EDIT_PHRASE_LIST;
            }

            return details;
        }
        #endregion
    }
}
