/*
 * Commits the name held in the edit-phrase-list variable, either renaming the selected phrase list
 * or adding a new one, depending on the handler's edit state. Names that are empty or already used
 * by any list are ignored. Whatever the state, it then refreshes the three phrase-list button
 * types and resets the edit state to UNDEFINED. Only the two edit states change any list.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using PhrasePlugin_Properties = LanriNia.Communicator.PhrasePlugin.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PhrasePlugin
{
    class SavePhraseListCommand : PluginCommandClass<PhrasePlugin>
    {
        public static string CommandID = "{590DDC16-765C-4110-9050-9B5467D7FF8C}";

        public SavePhraseListCommand()
            : base 
            (
                CommandID, 
                PhrasePlugin_Properties.PhraseRes.SavePhraseList, 
                PhrasePlugin_Properties.PhraseRes.SavePhraseListDescription,
                PhrasePlugin_Properties.PhraseRes.PHRASES , 
                PhrasePlugin_Properties.PhraseRes.PhraseLists  
            )
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            DisplayDocument displayDocument = Document.DisplayDocument;
            
            string phraseVariable = Document.GetVariableByID(EditPhraseListVariable.VariableID).GetValue(true);
            PhraseHandler.EditPhraseListStateEnum editPhraseListState = Document.Handler.EditPhraseListState;
            // Any other state, including UNDEFINED, matches no case and so changes no list, but it
            // still reaches the refresh and the reset below.
            switch (editPhraseListState)
            {
                case PhraseHandler.EditPhraseListStateEnum.EDIT_EXISTING_PHRASE_LIST:
                    // Renaming a list to its own current name counts as existing and is skipped,
                    // as is any name equal to another list's name.
                    if (!phraseVariable.Equals("") && PhraseListExists(phraseVariable) == false)
                    {
                        Document.Handler.UpdateSelectedPhraseList(phraseVariable);
                    }
                    break;
                case PhraseHandler.EditPhraseListStateEnum.EDIT_NEW_PHRASE_LIST:
                    if (!phraseVariable.Equals("") && PhraseListExists(phraseVariable) == false)
                    {
                        Document.Handler.AddPhraseList(phraseVariable);

                        // hop to end of list - new phraselist
                        Document.Handler.GetSelectedPhraseList();
                        PhraseListCollection phraseListCollection = Document.Handler.GetPhraseListCollection();
                        if (phraseListCollection != null)
                        {
                            // Selects the last list, index Count - 1, where the new list is taken
                            // to sit: with 3 lists after adding, index 2 becomes selected.
                            Document.Handler.SelectedPhraseList = phraseListCollection.Count - 1;
                        }
                        // Set together with the new selection so the handler can hop to the end of
                        // the list, as the comment above says.
                        Document.Handler.GoToListEndPhraseList = true;
                    }
                    break;
            }

            // update plugin buttons to show new phrase list
            ButtonTypeHandler buttonTypeHandler = displayDocument.Application.Tools.ButtonTypeHandler;
            buttonTypeHandler.UpdateButtonsByType(PhraseListButtonType.ButtonTypeID);
            buttonTypeHandler.UpdateButtonsByType(SelectedPhraseListButtonType.ButtonTypeID);
            buttonTypeHandler.UpdateButtonsByType(PhraseListScrollStatusButtonType.ButtonTypeID);            

            // leave the edit phrase list mode
            Document.Handler.EditPhraseListState = PhraseHandler.EditPhraseListStateEnum.UNDEFINED;
        }


        // If Phraselist allready excists
        private bool PhraseListExists(string name)
        {
            PhraseListCollection phraseListCollection = Document.Handler.GetPhraseListCollection();
            for (int index = 0; index < phraseListCollection.Count; index++)
            {
                // string.Compare with two arguments is culture-sensitive and case-sensitive, so
                // Home and home count as different names.
                if (string.Compare(phraseListCollection.GetAt(index).Name, name) == 0)
                {
                    return true;
                }                
            }
            return false;
        }
    }
} // namespace LanriNia.Communicator.PhrasePlugin
