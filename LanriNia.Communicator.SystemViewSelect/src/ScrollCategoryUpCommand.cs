/*
 * Moves the row of category buttons one page back when the up button is pressed. It reads the
 * current scroll-bar offset, stores one less, and redraws all the document's buttons.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemViewSelect
{
    internal class ScrollCategoryUpCommand : ReadyMadeCommand
    {
        #region --- Statics ---

        #region + CommandID {get;}

        public static string CommandID
        {
            get { return "{AF196580-E688-4f04-8D28-5A1F11DA0467}"; }
        }

        #endregion + CommandID {get;}

        #endregion

        public ScrollCategoryUpCommand()
            : base(CommandID, Properties.SVSResources.ScrollCategoryUpCommandName, Properties.SVSResources.ScrollCategoryUpCommandDescription, Properties.SVSResources.SubSystem, Properties.SVSResources.SystemViewSelect)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            DisplayButton pressedButton = Document.DisplayDocument.PressedButton;
            if (pressedButton != null)
            {
                IButtonType buttonType = pressedButton.ButtonType;
                // Acts only when the pressed button is a ScrollCategoryUpButtonType.
                if (buttonType.ButtonTypeID == ScrollCategoryUpButtonType.ButtonTypeID)
                {
                    int scrollOffset = Document.GetScrollBarScrollOffsetFromButtonType(buttonType);
                    // Subtracts one with no bound check in this method; ScrollCategoryUpButtonType
                    // is visible only while the offset is above zero.
                    Document.SetScrollBarScrollOffset(buttonType, scrollOffset - 1);
                    // Redraws so the category numbers shift back one row and the up button hides
                    // once the offset reaches zero.
                    Document.UpdateSystemViewSelectButtons();
                }
            }
        }
    }
}
