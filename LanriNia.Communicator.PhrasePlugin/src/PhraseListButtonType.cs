/*
 * Fills each phrase list button on the active page with the name of the list it currently maps to,
 * and reports which button shows the selected list so the base class can highlight it with colors
 * stored in the shared handler. A button shows the list at the handler's scroll level times the
 * number of these buttons on the page, plus the button's own position. Before updating, the colors
 * are read once from plugin properties into the handler. A pending jump-to-end request is served
 * before any name is placed.
 */
using System;
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.PhrasePlugin.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PhrasePlugin
{
    //Phrase list type class
    internal class PhraseListButtonType : SelectableListButtonTypeClass<PhrasePlugin>
    {
        public static string ButtonTypeID
        {
            get { return @"{1831611F-7F6B-4362-996E-C21BAAF25F0E}"; }
        }

        /// <summary>
        /// Registers the type under its identifier with resource strings, marks it as a list type,
        /// and gives it one default command by identifier.
        /// </summary>
        public PhraseListButtonType() : base(ButtonTypeID, PhraseRes.PHRASE_LIST, PhraseRes.PHRASE_LIST_DESCRIPTION, PhraseRes.PHRASES, PhraseRes.PhraseLists)
        {
            IsList = true;

            DefaultCommands = new List<string>();
            DefaultCommands.Add(@"{288234CE-381D-4ab4-B6BA-BCA7FF630849}");
        }

        /// <summary>
        /// The end-of-list request is handled first, so the scroll level used below is already the
        /// last page. The scroll status buttons are then refreshed so their range text matches, and
        /// the flag is cleared so the jump happens once.
        /// </summary>
        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
           DisplayDocument displayDocument = Document.DisplayDocument;

           DisplayButton button = displayDocument.Display.GetButtonFromID(buttonID);

            if (Document.Handler.GoToListEndPhraseList)
            {
                Document.Handler.ScrollToBottomPhraseList();
                displayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(PhraseListScrollStatusButtonType.ButtonTypeID);
                Document.Handler.GoToListEndPhraseList = false;
            }

           if (button != null)
           {
                User user = displayDocument.Application.ActiveUser;
                UserTools userTools = user.UserTools;
                PhraseListCollection phraseLists = userTools.PhraseListCollection;

                int buttonCount = displayDocument.Display.ActivePage.GetButtonCountByType(ButtonTypeID);

                int scrollLevel = Document.Handler.PhraseListScrollLevel;
                // Example: scroll level 2 with 5 list buttons and a button at list position 3
                // shows list 2*5+3 = 13; a position past the end of the collection blanks the
                // button.
                int scrollIndex = scrollLevel * buttonCount;
                int buttonListIndex = button.ButtonType.ListIndex;
                int phraseListIndex = scrollIndex + buttonListIndex;

                Int16 index = (Int16)(phraseListIndex);
                if ((index >= 0) && (index < phraseLists.Count))
                {
                    string phraseListText = phraseLists.GetAt(index).Name;
                    button.TextObject.Text = phraseListText;
                    button.TextObject.WordEllipsis = true;
                }
                else
                {
                    button.TextObject.Text = string.Empty;

                }
           }
        }

        /// <summary>
        /// Uses the same mapping as UpdateButtonAfterSelection, so a button counts as selected only
        /// while the selected list is on the current page.
        /// </summary>
        protected override bool IsSelectedItem(int buttonListIndex)
        {
             int buttonCount = Document.DisplayDocument.Display.ActivePage.GetButtonCountByType(ButtonTypeID);

            int scrollLevel = Document.Handler.PhraseListScrollLevel;
            int scrollIndex = scrollLevel * buttonCount;
            int phraseListIndex = scrollIndex + buttonListIndex;
    
            if (phraseListIndex == Document.Handler.SelectedPhraseList)
            {
                return true;
            }

            return false;
        }

        protected override ButtonAttributes GetSelectedItemButtonAttributes(IDisplayButton button, List<IProperty> properties)
        {
            ButtonAttributes buttonAttributes = new ButtonAttributes();
            buttonAttributes.BorderColor = Document.Handler.PhraseListSelectedBorderColor;
            buttonAttributes.BGColor = Document.Handler.PhraseListSelectedBGColor;

            return buttonAttributes;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                // Labels are one-based: the button at list position 0 reads as the prefix followed
                // by 1.
                button.FixedSetupViewText = string.Concat(PhraseRes.PHRASE_LIST_PREFIX, " ", button.ButtonType.ListIndex + 1);
                button.LockNormalText = true;
            }
        }

        /// <summary>
        /// Colors arrive as plugin property strings and are converted with Convert.ToInt32, which
        /// turns null into 0 and throws on non-numeric text. The PhraseListInitialize flag limits
        /// this loading to the first update.
        /// </summary>
        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            if (!Document.Handler.PhraseListInitialize)
            {
                string phraseSelectedBGColor = GetPluginPropertyValue(@"{3259DFC3-8FD2-4a79-A451-4B3C5D7C619E}", button);
                Document.Handler.PhraseListSelectedBGColor = System.Convert.ToInt32(phraseSelectedBGColor);

                string phraseSelectedBorderColor = GetPluginPropertyValue(@"{A0612680-020A-42ed-8D42-940F1AD5DD73}", button);
                Document.Handler.PhraseListSelectedBorderColor = System.Convert.ToInt32(phraseSelectedBorderColor);

                Document.Handler.PhraseListInitialize = true;
            }

            if (!Document.Handler.IsInitialized)
            {
                Document.Handler.Initialize();
            }
        }
    }
}
