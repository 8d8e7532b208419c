/*
 * Shows one numbered category button per page of ready-made entries, where a page is as many
 * entries as there are image-preview list buttons on the active page. Each button's one-based
 * number comes from its list index and the scroll-bar offset held by the document. The button is
 * visible only when there is more than one category and its number is within range, and the
 * category that matches the current scroll value is drawn bold and without underline. Pressing a
 * button is handled by ScrollCategoryCommand.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemViewSelect
{
    internal class ScrollCategoryButtonType : ReadyMadeButtonType
    {
        #region --- Statics ---

        #region + ButtonTypeID {get;}

        public static string ButtonTypeID
        {
            get { return "{77BBCD81-8E03-4b06-86FB-55786DDE65B7}"; }
        }

        #endregion + ButtonTypeID {get;}

        #endregion

        public ScrollCategoryButtonType()
            : base(ButtonTypeID, Properties.SVSResources.ScrollCategoryButtonTypeName, Properties.SVSResources.ScrollCategoryButtonTypeDescription, Properties.SVSResources.SubSystem, Properties.SVSResources.SystemViewSelect, false)
        {
            IsList = true;
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            // Initializes the document on first use so the scroll and collection lookups below
            // have state to read.
            if (!Document.IsInitialized)
            {
                Document.Initialize();
            }

            DisplayDocument doc = Document.DisplayDocument;
            DisplayButton button = doc.Display.GetButtonFromID(buttonID);
            IDisplayObject obj = (IDisplayObject)button;
            IButtonType buttonType = button.ButtonType;

            Page activePage = doc.Display.ActivePage;
            if (activePage == null)
            {
                // Without an active page, or with no preview buttons, the method returns before
                // setting visibility, so the button keeps whatever visibility it already had.
                return;
            }
            // The page size is set by the image-preview buttons: a highest index of 3 means four
            // entries per category.
            int highestListIndex = activePage.GetHighestListIndexByType(ReadyMadeImagePreviewButtonType.ButtonTypeID);
            int buttonCount = highestListIndex + 1;
            if (buttonCount <= 0)
            {
                return;
            }

            int scrollValue = Document.GetScrollValueOffsetFromButtonType(buttonType);
            int maxScrollValue = Document.GetMaxScrollValueFromButtonType(buttonType, buttonCount);
            if (scrollValue > maxScrollValue)
            {
                // A stored scroll value above the current maximum, for example after the
                // collection has shrunk, causes all scroll values to be reset.
                Document.ResetScrollValues();
            }

            ReadyMadeCollection coll = Document.GetReadyMadeCollectionFromButtonType(buttonType);
            bool isVisible = false;
            if (coll != null)
            {
                int count = coll.Count;
                // Rounds up without floating point. With 10 entries and 4 buttons, 9 / 4 = 2 and 2
                // + 1 = 3 categories. With 0 entries, -1 / 4 truncates to 0, so the result is 1
                // category and no button is shown.
                int numCategories = (count - 1) / buttonCount + 1;
                int scrollOffset = Document.GetScrollBarScrollOffsetFromButtonType(buttonType);
                int localIndex = buttonType.ListIndex;
                // A one-based category number shifted by whole scroll-bar pages. With
                // ScrollButtonCount = 5, an offset of 1 and a ListIndex of 2, the number is 2 + 1
                // + 5 = 8.
                int listIndex = localIndex + 1 + SystemViewSelectDocument.ScrollButtonCount * scrollOffset;
                // A single category shows no buttons, and buttons numbered beyond the last
                // category stay hidden.
                if (numCategories > 1 && numCategories >= listIndex)
                {
                    isVisible = true;
                }
                // The number is written even when the button ends up hidden.
                button.TextObject.Text = listIndex.ToString();

                // The scroll value is zero-based, as ScrollCategoryCommand stores it, so category
                // number n is the current one when the scroll value is n - 1.
                if (isVisible && listIndex == scrollValue + 1)
                {
                    button.TextFont.Underlined = false;
                    button.TextFont.Bold = true;
                }
                else
                {
                    button.TextFont.Underlined = true;
                    button.TextFont.Bold = false;
                }
            }
            // A missing collection leaves isVisible false, which hides the button.
            obj.Visible = isVisible;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            button.FixedSetupViewText = Properties.SVSResources.ScrollCategoryButtonTypeSetupViewText;
            button.LockNormalText = true;
        }
    }
}
