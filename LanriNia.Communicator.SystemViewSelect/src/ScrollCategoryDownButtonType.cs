/*
 * Decides whether the scroll-down button beside the numbered category buttons is shown. Each
 * update initialises the shared document if needed and takes the page size from the image preview
 * buttons on the active page. It resets the stored scroll values when they exceed the maximum,
 * then compares the category count with the categories covered through the current scroll-bar
 * step. The numbered button type uses the same category arithmetic, so the two stay in step.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemViewSelect
{
    /// <summary>
    /// Shows the down button only when more categories lie beyond the four numbered buttons now
    /// shown.
    /// </summary>
    internal class ScrollCategoryDownButtonType : ReadyMadeButtonType
    {
        #region --- Statics ---

        #region + ButtonTypeID {get;}

        public static string ButtonTypeID
        {
            get { return "{55380FD4-8F38-4c35-9313-C68F8F0BDD28}"; }
        }

        #endregion + ButtonTypeID {get;}

        #endregion

        public ScrollCategoryDownButtonType()
            : base(ButtonTypeID, Properties.SVSResources.ScrollCategoryDownButtonTypeName, Properties.SVSResources.ScrollCategoryDownButtonTypeDescription, Properties.SVSResources.SubSystem, Properties.SVSResources.SystemViewSelect, false)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            // Initialised first because the scroll values and the collection read below come from
            // the document.
            if (!Document.IsInitialized)
            {
                Document.Initialize();
            }

            DisplayDocument doc = Document.DisplayDocument;
            DisplayButton button = doc.Display.GetButtonFromID(buttonID);
            IButtonType buttonType = button.ButtonType;
            IDisplayObject obj = (IDisplayObject)button;

            Page activePage = doc.Display.ActivePage;
            if (activePage == null)
            {
                return;
            }
            int highestListIndex = activePage.GetHighestListIndexByType(ReadyMadeImagePreviewButtonType.ButtonTypeID);
            // A page without image preview buttons gives -1 + 1 = 0 and returns early, leaving
            // visibility as it was.
            int buttonCount = highestListIndex + 1;
            if (buttonCount <= 0)
            {
                return;
            }

            int scrollValue = Document.GetScrollValueOffsetFromButtonType(buttonType);
            int maxScrollValue = Document.GetMaxScrollValueFromButtonType(buttonType, buttonCount);
            // A stored value past the maximum resets all scroll values, though this method keeps
            // reading its own earlier value.
            if (scrollValue > maxScrollValue)
            {
                Document.ResetScrollValues();
            }

            ReadyMadeCollection coll = Document.GetReadyMadeCollectionFromButtonType(buttonType);
            // Hidden by default, which also covers a missing collection.
            bool isVisible = false;
            if (coll != null)
            {
                int count = coll.Count;
                // Ceiling division: 17 sets over 4 buttons gives 16/4+1 = 5 categories.
                int numCategories = (count - 1) / buttonCount + 1;
                // Four or fewer categories fit on the numbered buttons, so down is never needed.
                if (numCategories > SystemViewSelectDocument.ScrollButtonCount)
                {
                    int scrollOffset = Document.GetScrollBarScrollOffsetFromButtonType(buttonType);
                    // Number of categories shown through the current step: offset 0 covers 4,
                    // offset 1 covers 8.
                    int listIndex = SystemViewSelectDocument.ScrollButtonCount * (scrollOffset + 1);
                    // With 9 categories at offset 1, 9 > 8, so down stays visible.
                    if (numCategories > listIndex)
                    {
                        isVisible = true;
                    }
                }
            }
            obj.Visible = isVisible;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            // The setup view shows a fixed resource text and locks the normal text.
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            button.FixedSetupViewText = Properties.SVSResources.ScrollCategoryDownButtonTypeSetupViewText;
            button.LockNormalText = true;
        }
    }
}
