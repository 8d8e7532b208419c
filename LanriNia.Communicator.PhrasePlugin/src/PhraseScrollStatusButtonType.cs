/*
 * Shows, as text on a status button, which range of the selected phrase list is scrolled into
 * view. UpdateButton initializes the shared phrase handler if needed. It then takes the handler's
 * scroll level and the number of buttons of one type on the active page, and writes "begin-end",
 * the OF resource text and the total into the button. UpdateButtonSetupView instead gives the
 * button a fixed setup-view text.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using PhrasePlugin_Properties = LanriNia.Communicator.PhrasePlugin.Properties;

namespace LanriNia.Communicator.PhrasePlugin
{
    // Phrase scroll status button
    class PhraseScrollStatusButtonType : PluginButtonTypeClass<PhrasePlugin>
    {
        /// <summary>
        /// Identifier under which the base class registers this button type; other commands pass it
        /// to UpdateButtonsByType to refresh these buttons.
        /// </summary>
        public static string ButtonTypeID  // must be unique
        {
            get { return "{C4B8ABB5-ED24-4efd-B051-EF4A06836D70}"; }
        }

        /// <summary>
        /// Hands the ID and the resource strings for name, description and the two category labels
        /// to the base class.
        /// </summary>
        public PhraseScrollStatusButtonType()
            : base  
            (
                ButtonTypeID,
                PhrasePlugin_Properties.PhraseRes.PHRASE_SCROLL_STATUS,
                PhrasePlugin_Properties.PhraseRes.PHRASE_SCROLL_STATUS_DESCRIPTION,                                        
                PhrasePlugin_Properties.PhraseRes.PHRASES,                                        
                PhrasePlugin_Properties.PhraseRes.PHRASES 
            )
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayDocument displayDocument = Document.DisplayDocument;
            VSCommunicatorLib.DisplayButton displayButton = displayDocument.Display.GetButtonFromID(buttonID);

            // Initialization runs before the null check on the button, so the handler gets
            // initialized even when no button has this ID.
            if (Document.Handler.IsInitialized == false)
                Document.Handler.Initialize();         
    
            if (displayButton != null)   
            {
                VSCommunicatorLib.PhraseList phraseList = Document.Handler.GetSelectedPhraseList();
                if (phraseList != null)
                {
                    VSCommunicatorLib.DisplayPage displayPage = displayDocument.Display.ActivePage;
                    // The count of buttons of the type with this ID on the active page serves as
                    // the page size for one scroll level.
                    int currentButtonCountForScrollable = displayPage.GetButtonCountByType("{18433AF0-F2B0-4b34-BD5A-F6BB5396F158}");
                             
                    // Status kan skrives i forhold til knapper p siden og scrollefunktion                     
                    int currentBegin = Document.Handler.PhraseScrollLevel * currentButtonCountForScrollable + 1;
                    // The range is one-based: with scroll level 2 and 5 such buttons, begin is
                    // 2*5+1 = 11 and end is 11+5-1 = 15.
                    int currentEnd = currentBegin + currentButtonCountForScrollable - 1;
                    // The last page may be partial: with 13 phrases the end is clamped from 15 to
                    // 13, so the text reads 11-13, the OF text, then 13.
                    if (phraseList.Count < currentEnd)
                    {
                        currentEnd = phraseList.Count;
                    }
                    if (phraseList.Count > 0)
                    {
                        displayButton.TextObject.Text = currentBegin + "-" + currentEnd + " " + PhrasePlugin_Properties.PhraseRes.OF + " " + phraseList.Count;
                    }
                    else
                    {
                        // An existing but empty list shows the same placeholder text as having no
                        // selected list at all.
                        displayButton.TextObject.Text = PhrasePlugin_Properties.PhraseRes.EMPTY_SCROLL_BUTTON_TEXT;
                    }
                }
                else
                {
                    displayButton.TextObject.Text = PhrasePlugin_Properties.PhraseRes.EMPTY_SCROLL_BUTTON_TEXT;
                }
            }           
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton displayButton = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (displayButton != null)
            {
                // In setup view the button shows this fixed resource text, and LockNormalText is
                // set on it as well.
                displayButton.FixedSetupViewText = PhrasePlugin_Properties.PhraseRes.SETUP_VIEW_SCROLL_BUTTON_TEXT;
                displayButton.LockNormalText = true;
            }
        }
    }
} // namespace LanriNia.Communicator.PhrasePlugin
