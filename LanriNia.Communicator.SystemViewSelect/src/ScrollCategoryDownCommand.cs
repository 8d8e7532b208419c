/*
 * Moves the row of category buttons one page forward when its down button is pressed. The page
 * size is taken from the name and image-preview list buttons on the active page. The scroll-bar
 * offset is increased by one, capped at the document's maximum for that page size, stored, and
 * followed by a redraw of all the document's buttons.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemViewSelect
{
    internal class ScrollCategoryDownCommand : ReadyMadeCommand
    {
        #region --- Statics ---

        #region + CommandID {get;}

        public static string CommandID
        {
            get { return "{C0D45CD5-59B5-4a60-A565-5242B4A2A42D}"; }
        }

        #endregion + CommandID {get;}

        #endregion

        public ScrollCategoryDownCommand()
            : base(CommandID, Properties.SVSResources.ScrollCategoryDownCommandName, Properties.SVSResources.ScrollCategoryDownCommandDescription, Properties.SVSResources.SubSystem, Properties.SVSResources.SystemViewSelect)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            DisplayButton pressedButton = Document.DisplayDocument.PressedButton;
            if (pressedButton != null)
            {
                ButtonType buttonType = pressedButton.ButtonType;
                // Only presses from a ScrollCategoryDownButtonType button act; others are ignored.
                if (buttonType.ButtonTypeID == ScrollCategoryDownButtonType.ButtonTypeID)
                {
                    Page activePage = Document.DisplayDocument.Display.ActivePage;
                    if (activePage == null)
                    {
                        return;
                    }
                    int highestPreviewListIndex = activePage.GetHighestListIndexByType(ReadyMadeNameButtonType.ButtonTypeID);
                    int highestNameListIndex = activePage.GetHighestListIndexByType(ReadyMadeImagePreviewButtonType.ButtonTypeID);
                    // Uses the larger of the two highest indexes, so either button kind can set
                    // the page size; -1 for both gives 0 and an early return.
                    int highestListIndex = Math.Max(highestPreviewListIndex, highestNameListIndex);
                    int buttonCount = highestListIndex + 1;
                    if (buttonCount <= 0)
                    {
                        return;
                    }
                    int scrollOffset = Document.GetScrollBarScrollOffsetFromButtonType(buttonType);
                    // Advances by one whole row of category buttons; ScrollCategoryButtonType
                    // multiplies the offset by ScrollButtonCount.
                    scrollOffset++;
                    int maxScrollBarScrollValue = Document.GetMaxScrollBarScrollValue(buttonType, buttonCount);
                    if (scrollOffset > maxScrollBarScrollValue)
                    {
                        // At the last row the offset stays put. For example, with a maximum of 2,
                        // an offset of 2 becomes 3 and is capped back to 2, and the buttons are
                        // still redrawn.
                        scrollOffset = maxScrollBarScrollValue;
                    }
                    Document.SetScrollBarScrollOffset(buttonType, scrollOffset);
                    Document.UpdateSystemViewSelectButtons();
                }
            }
        }
    }
}
