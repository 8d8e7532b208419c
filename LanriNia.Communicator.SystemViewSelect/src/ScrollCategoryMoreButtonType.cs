/*
 * Shows a single indicator button only when the ready-made entries fill more than one category.
 * The category size is the number of image-preview list buttons on the active page. Like
 * ScrollCategoryButtonType, it initializes the document if needed and resets the scroll values
 * when they are above the current maximum.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemViewSelect
{
    internal class ScrollCategoryMoreButtonType : ReadyMadeButtonType
    {
        #region --- Statics ---

        #region + ButtonTypeID {get;}

        /// <summary>
        /// Private, unlike the other button types' IDs, so no other type can match against this ID
        /// directly.
        /// </summary>
        private static string ButtonTypeID
        {
            get { return "{B82C1CB3-38B5-4803-99FD-00AD87ECACE7}"; }
        }

        #endregion + ButtonTypeID {get;}

        #endregion

        public ScrollCategoryMoreButtonType()
            : base(ButtonTypeID, Properties.SVSResources.ScrollCategoryMoreButtonTypeName, Properties.SVSResources.ScrollCategoryMoreButtonTypeDescription, Properties.SVSResources.SubSystem, Properties.SVSResources.SystemViewSelect, false)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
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
                // Returns before setting visibility when there is no active page or no preview
                // buttons, so the button keeps its current state.
                return;
            }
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
                // Resets when the stored scroll value exceeds the maximum for the current page
                // size.
                Document.ResetScrollValues();
            }

            ReadyMadeCollection coll = Document.GetReadyMadeCollectionFromButtonType(buttonType);
            bool isVisible = false;
            if (coll != null)
            {
                int count = coll.Count;
                // Ceiling division: 5 entries with 4 buttons gives 4 / 4 + 1 = 2 categories, so
                // the button shows, while 4 entries gives 3 / 4 + 1 = 1 and it stays hidden.
                int numCategories = (count - 1) / buttonCount + 1;
                if (numCategories > 1)
                {
                    isVisible = true;
                }
            }
            obj.Visible = isVisible;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // Setup view shows a fixed label from resources, and the normal text is locked.
            button.FixedSetupViewText = Properties.SVSResources.ScrollCategoryMoreButtonTypeSetupViewText;
            button.LockNormalText = true;
        }
    }
}
