/*
 * Shows the up button of the category row only while the scroll-bar offset for its button type is
 * above zero, that is, while an earlier row exists. It initializes the document first so the
 * offset can be read, and it has no list or page-size logic. ScrollCategoryUpCommand handles
 * presses.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemViewSelect
{
    internal class ScrollCategoryUpButtonType : ReadyMadeButtonType
    {
        #region --- Statics ---

        #region + ButtonTypeID {get;}

        public static string ButtonTypeID
        {
            get { return "{FD5D6715-844A-4d91-ABE7-FECF1B00CE97}"; }
        }

        #endregion + ButtonTypeID {get;}

        #endregion

        public ScrollCategoryUpButtonType()
            : base(ButtonTypeID, Properties.SVSResources.ScrollCategoryUpButtonTypeName, Properties.SVSResources.ScrollCategoryUpButtonTypeDescription, Properties.SVSResources.SubSystem, Properties.SVSResources.SystemViewSelect, false)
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

            bool isVisible = false;
            // An offset of 0 is the first row, so the button hides there; 1 or more shows it.
            if (Document.GetScrollBarScrollOffsetFromButtonType(button.ButtonType) > 0)
            {
                isVisible = true;
            }
            obj.Visible = isVisible;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // In setup view, the button shows a fixed resource label instead of its normal text.
            button.FixedSetupViewText = Properties.SVSResources.ScrollCategoryUpButtonTypeSetupViewText;
            button.LockNormalText = true;
        }
    }
}
