/*
 * Saves the text of the active message window as a new phrase in the selected phrase list, selects
 * that phrase and scrolls the view to the bottom. Afterwards it refreshes four button types so
 * their text reflects the change, and it clears the handler's edit-phrase state. The refresh and
 * the reset happen even when the message text was empty and nothing was added.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using PhrasePlugin_Properties = LanriNia.Communicator.PhrasePlugin.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PhrasePlugin
{
    class SavePhraseFromMessageWindow : PluginCommandClass<PhrasePlugin>
    {
        public static string CommandID = "{7398D644-439A-4036-9E8D-F24D1E969066}"; 

        public SavePhraseFromMessageWindow()
            : base 
            (
                CommandID,  
                PhrasePlugin_Properties.PhraseRes.SavePhraseFromMessageWindowCommandName,
                PhrasePlugin_Properties.PhraseRes.SavePhraseFromMessageWindowCommandInfo , 
                PhrasePlugin_Properties.PhraseRes.PHRASES , 
                PhrasePlugin_Properties.PhraseRes.SelectedPhraseCategory
            )
        {
        }
        
        public override void Execute(List<IProperty> properties)
        {
            DisplayDocument displayDocument = Document.DisplayDocument;                          
            
            // Get the text in the Message Window
            string stringInMessageWindow = displayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Text;
            
            // An empty message adds nothing; a non-empty one is appended at the end of the
            // selected list.
            if (!stringInMessageWindow.Equals(""))
            {
                // Add the text as a Phrase
                Document.Handler.AddPhraseToSelectedPhraseList(stringInMessageWindow);
                
                // select new phrase
                PhraseList phraseList = Document.Handler.GetSelectedPhraseList();
                if (phraseList != null)
                {
                    // The phrase was just appended, so its zero-based index is Count - 1: with 4
                    // phrases after the add, index 3 is selected.
                    Document.Handler.SelectedPhrase = phraseList.Count - 1;
                }

                // move scroll view to end of phrase list
                Document.Handler.ScrollToBottomPhrase();
            }
        
            // update plugin buttons to show new phrase
            ButtonTypeHandler buttonTypeHandler = displayDocument.Application.Tools.ButtonTypeHandler;
            // Refreshes buttons of the type with this ID together with the selected-phrase,
            // scroll-status and phrase-list buttons, so each one redraws from the handler's
            // updated selection.
            buttonTypeHandler.UpdateButtonsByType("{18433AF0-F2B0-4b34-BD5A-F6BB5396F158}");
            buttonTypeHandler.UpdateButtonsByType(SelectedPhraseButtonType.ButtonTypeID);
            buttonTypeHandler.UpdateButtonsByType(PhraseScrollStatusButtonType.ButtonTypeID);
            buttonTypeHandler.UpdateButtonsByType(PhraseListButtonType.ButtonTypeID);                      

            // leave the edit phrase mode
            Document.Handler.EditPhraseState = PhraseHandler.EditPhraseStateEnum.UNDEFINED;
        }
    }
} // namespace LanriNia.Communicator.PhrasePlugin
