/*
 * Button type for a scrollable page of phrases from the selected phrase list. Each button shows
 * one phrase, chosen from its ListIndex plus the handler's scroll level times the number of such
 * buttons on the page. State is shared through PhraseHandler: the selected list and phrase, the
 * scroll level, the selection colors, and a GoToListEndPhrase flag that SavePhraseCommand sets
 * after appending. OnBeforeUpdateButton loads the selection colors once and initializes the
 * handler before buttons are drawn.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PhrasePlugin.Properties;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PhrasePlugin
{
    class PhraseButtonType :
        SelectableListButtonTypeClass<PhrasePlugin>
    {
        public const string ButtonTypeID = "{18433AF0-F2B0-4b34-BD5A-F6BB5396F158}";

        public PhraseButtonType()
            : base(ButtonTypeID, PhraseRes.PHRASE_ITEM, PhraseRes.PHRASE_ITEM_DESCRIPTION, PhraseRes.PHRASES, PhraseRes.PHRASES)
        {
            this.IsList = true;

            this.DefaultCommands = new List<string>();
            // Commands attached by default. The third ID is the same one ReadPhraseButtonTemplate
            // attaches.
            this.DefaultCommands.Add("{BE37193B-F793-4b0c-ADDD-36F4B2D53910}");
            this.DefaultCommands.Add("{1BC67AE9-D4E7-403f-BD05-99BB3449128A}");
            this.DefaultCommands.Add("{91954FB0-9D19-464e-A504-080B1BD1285E}");
            this.Level = 1;
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayDocument displayDoc = this.Document.DisplayDocument;

            DisplayButton button = displayDoc.Display.GetButtonFromID(buttonID);

            // Set after a new phrase is appended. The first button updated scrolls to the bottom,
            // refreshes the scroll status buttons and clears the flag, so the jump happens once
            // and not once per button.
            if (Document.Handler.GoToListEndPhrase)
            {
                DisplayDocument displayDocument = Document.DisplayDocument;
                Document.Handler.ScrollToBottomPhrase();
                ButtonTypeHandler handler =
                    displayDocument.Application.Tools.ButtonTypeHandler;
                handler.UpdateButtonsByType(PhraseScrollStatusButtonType.ButtonTypeID);

                Document.Handler.GoToListEndPhrase = false;
            }

            PhraseList phraseList = this.Document.Handler.GetSelectedPhraseList();
            if (phraseList != null)
            {
                if (phraseList.Count > 0)
                {
                    // The number of phrase buttons on the active page is the page size used for
                    // scrolling.
                    int phraseButtonCount =
                        this.Document.DisplayDocument.Display.ActivePage.GetButtonCountByType(base.ID);
                    int scrollLevel = this.Document.Handler.PhraseScrollLevel * phraseButtonCount;
                    // Example: with 4 phrase buttons, scroll level 2 and ListIndex 1, the index is
                    // 2*4+1 = 9. That phrase is shown only if the list holds at least 10 phrases;
                    // otherwise the button is blanked.
                    int actualPhrase = scrollLevel + button.ButtonType.ListIndex;
                    if ((actualPhrase < phraseList.Count) && (actualPhrase >= 0))
                    {
                        short selectedPhrase = (short)(actualPhrase);
                        button.TextObject.Text = phraseList.GetAt(selectedPhrase);
                        button.TextObject.WordEllipsis = true;
                    }
                    else
                    {
                        button.TextObject.Text = string.Empty;
                    }
                }
                else
                {
                    button.TextObject.Text = string.Empty;
                }
            }
            else
            {
                button.TextObject.Text = string.Empty;
            }
        }

        protected override bool IsSelectedItem(int buttonListIndex)
        {
            PhraseList phraseList = this.Document.Handler.GetSelectedPhraseList();
            if (phraseList != null)
            {
                if (phraseList.Count == 0)
                {
                    return false;
                }

                int phraseButtonCount =
                    this.Document.DisplayDocument.Display.ActivePage.GetButtonCountByType(ButtonTypeID);
                int scrollLevel = this.Document.Handler.PhraseScrollLevel * phraseButtonCount;
                int actualPhrase = scrollLevel + buttonListIndex;
                // Uses the same index formula as UpdateButtonAfterSelection, so only the button
                // currently showing the selected phrase is highlighted.
                if (actualPhrase == this.Document.Handler.SelectedPhrase)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        protected override ButtonAttributes GetSelectedItemButtonAttributes(IDisplayButton button, List<IProperty> properties)
        {
            // Only the border and background colors are set here, both taken from the values
            // cached on the handler.
            ButtonAttributes attributes = new ButtonAttributes();

            attributes.BorderColor = this.Document.Handler.PhraseItemSelectedBorderColor;
            attributes.BGColor = this.Document.Handler.PhraseItemSelectedBGColor;

            return attributes;
        }

        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            // The selection colors are read from the plugin properties once and cached on the
            // handler. Convert.ToInt32 throws on text that is not an integer; the background
            // default is "-1".
            if (!this.Document.Handler.PhraseItemInitialize)
            {
                string BGColor = GetPluginPropertyValue(PhraseItemSelectedBGColor.PluginPropertyID, button);
                string borderColor = GetPluginPropertyValue(PhraseItemSelectedBorderColor.PluginPropertyID, button);

                this.Document.Handler.PhraseItemSelectedBGColor = Convert.ToInt32(BGColor);
                this.Document.Handler.PhraseItemSelectedBorderColor = Convert.ToInt32(borderColor);

                this.Document.Handler.PhraseItemInitialize = true;
            }

            // Lazily initializes the shared handler before the first phrase button is drawn.
            if (!this.Document.Handler.IsInitialized)
            {
                this.Document.Handler.Initialize();
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // The setup view shows a fixed label numbered from 1, so ListIndex 0 reads as the
            // prefix followed by " 1".
            button.FixedSetupViewText = PhraseRes.PHRASE_ITEM_PREFIX + " " + (button.ButtonType.ListIndex + 1);
            button.LockNormalText = true;
        }
    }
}
