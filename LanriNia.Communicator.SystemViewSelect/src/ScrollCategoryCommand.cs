/*
 * Handles a press on a numbered category button by turning its position into a zero-based scroll
 * value. It checks that the pressed button is a ScrollCategoryButtonType. It then works out the
 * page size from the name and image-preview list buttons on the active page, caps the value at the
 * document's maximum, stores it, and asks the document to redraw all its buttons.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemViewSelect
{
    internal class ScrollCategoryCommand : ReadyMadeCommand
    {
        #region --- Statics ---

        #region + CommandID {get;}

        public static string CommandID
        {
            get { return "{E42EE6EB-2F2A-4fa7-AC66-65AB51D624CB}"; }
        }

        #endregion + CommandID {get;}

        #endregion

        public ScrollCategoryCommand()
            : base(CommandID, Properties.SVSResources.ScrollCategoryCommandName, Properties.SVSResources.ScrollCategoryCommandDescription, Properties.SVSResources.SubSystem, Properties.SVSResources.SystemViewSelect)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // The command acts only for a pressed button of the category type; for any other
            // source it does nothing.
            DisplayButton pressedButton = Document.DisplayDocument.PressedButton;
            if (pressedButton != null)
            {
                ButtonType buttonType = pressedButton.ButtonType;
                if (buttonType.ButtonTypeID == ScrollCategoryButtonType.ButtonTypeID)
                {
                    int localIndex = buttonType.ListIndex;
                    Page activePage = Document.DisplayDocument.Display.ActivePage;
                    if (activePage == null)
                    {
                        return;
                    }
                    int highestPreviewListIndex = activePage.GetHighestListIndexByType(ReadyMadeNameButtonType.ButtonTypeID);
                    int highestNameListIndex = activePage.GetHighestListIndexByType(ReadyMadeImagePreviewButtonType.ButtonTypeID);
                    // The page size is the larger of the highest name index and the highest
                    // image-preview index, plus one. For example, highest indexes of 3 and 5 give
                    // six entries per category.
                    int highestListIndex = Math.Max(highestPreviewListIndex, highestNameListIndex);
                    int buttonCount = highestListIndex + 1;
                    if (buttonCount <= 0)
                    {
                        return;
                    }
                    int scrollOffset = Document.GetScrollBarScrollOffsetFromButtonType(buttonType);
                    // Zero-based, unlike the one-based number the button shows. With
                    // ScrollButtonCount = 5, an offset of 2 and a ListIndex of 1, the value is 1 +
                    // 10 = 11, shown on the button as 12.
                    int scrollValue = localIndex + scrollOffset * SystemViewSelectDocument.ScrollButtonCount;
                    int maxScrollValue = Document.GetMaxScrollValueFromButtonType(buttonType, buttonCount);
                    if (scrollValue > maxScrollValue)
                    {
                        // A button past the last category, if pressed, selects the last category
                        // instead of an empty one.
                        scrollValue = maxScrollValue;
                    }
                    Document.SetScrollValueOffsetFromButtonType(buttonType, scrollValue);
                    // Redraws all the buttons so the category numbers, bold marking and list
                    // contents pick up the new value.
                    Document.UpdateSystemViewSelectButtons();
                }
            }
        }
    }
}
