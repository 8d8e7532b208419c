/*
 * Commits the text from the edit-phrase variable according to the EditPhraseState that
 * EditPhraseCommand left on the shared PhraseHandler. It either replaces the selected phrase or
 * appends a new one to the selected list. It then refreshes the phrase, selected-phrase and scroll
 * status buttons and resets the state to UNDEFINED.
 */
using System;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PhrasePlugin.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PhrasePlugin
{
    class SavePhraseCommand : PluginCommandClass<PhrasePlugin>
    {
        private const string CommandID = "{47483A0A-30F7-4707-9B76-F70246C35786}";

        public SavePhraseCommand() : 
            base(CommandID, 
            PhraseRes.SavePhrase, 
            PhraseRes.SavePhraseDescription, 
            PhraseRes.PHRASES, 
            PhraseRes.SelectedPhraseCategory)
        {

        }

        public override void Execute(System.Collections.Generic.List<IProperty> properties)
        {
            DisplayDocument displayDocument = this.Document.DisplayDocument;

            string phrase = this.Document.GetVariableByID(EditPhraseVariable.VariableID).GetValue(true);

            PhraseHandler.EditPhraseStateEnum editPhraseState = this.Document.Handler.EditPhraseState;

            switch (editPhraseState)
            {
                case PhraseHandler.EditPhraseStateEnum.EDIT_EXISTING_PHRASE:
                    // Empty text is ignored in both modes, so this command never blanks a phrase
                    // or adds an empty one.
                    if (!phrase.Equals(""))
                    {
                        this.Document.Handler.UpdateSelectedPhrase(phrase);
                    }
                    break;
                case PhraseHandler.EditPhraseStateEnum.EDIT_NEW_PHRASE:
                    if (!phrase.Equals(""))
                    {
                        this.Document.Handler.AddPhraseToSelectedPhraseList(phrase);
                        PhraseList list = this.Document.Handler.GetSelectedPhraseList();
                        if (list != null)
                        {
                            // Selects the appended phrase; for example, a list that now holds 5
                            // phrases selects index 4.
                            this.Document.Handler.SelectedPhrase = list.Count - 1;
                        }
                        // Tells PhraseButtonType to scroll to the bottom on its next update so the
                        // new phrase comes into view.
                        this.Document.Handler.GoToListEndPhrase = true;
                    }
                    break;
                default:
                    break;
            }

            ButtonTypeHandler handler = displayDocument.Application.Tools.ButtonTypeHandler;
            //Update the phrase buttons
            handler.UpdateButtonsByType(PhraseButtonType.ButtonTypeID);
            //Update the selected phrase buttons
            handler.UpdateButtonsByType(SelectedPhraseButtonType.ButtonTypeID);
            //Update the phrase scroll status button
            handler.UpdateButtonsByType(PhraseScrollStatusButtonType.ButtonTypeID);

            // The reset follows the refresh. A repeated run without EditPhraseCommand takes the
            // default branch and only refreshes buttons.
            this.Document.Handler.EditPhraseState = PhraseHandler.EditPhraseStateEnum.UNDEFINED;
        }

        public override string GetDetails(System.Collections.Generic.List<IProperty> properties)
           {
                // Returns the same description whatever properties are passed.
                return PhraseRes.SavePhraseDescription;
          }
    }
}
