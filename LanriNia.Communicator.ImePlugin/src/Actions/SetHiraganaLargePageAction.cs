namespace LanriNia.Communicator.ImePlugin.Actions
{
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using VSCommunicatorLib;
    using LanriNia.Communicator.ImePlugin.Dialogs;
    using PluginBase;
    using ButtonTypes;
    using Utilities;

    /// <summary>
    /// Plugin command to Change large Hiragana keyboard mode page and update all Hiragana large buttons to the new mode
    /// Command ID : {0F494A8F-0545-4193-8E50-3C23EED67063}
    /// </summary>
    internal class SetHiraganaLargePageAction : PluginCommandClass<ImePlugin>
    {
        /// <summary>
        /// Stored value is 1-based; 0 means the page comes from the pressed button's ListIndex.
        /// </summary>
        public const string TypeProperty = "page";

        /// <summary>
        /// Stable identifier for this command; saved actions refer to it.
        /// </summary>
        public static string CommandID
        {
            get { return "{0F494A8F-0545-4193-8E50-3C23EED67063}"; }
        }

        /// <summary>
        /// Public constructor
        /// </summary>
        public SetHiraganaLargePageAction()
            : base(
                CommandID,
                Properties.Resources.SetHiraganaLargeActionName,
                Properties.Resources.SetHiraganaLargePagActionDescription,
                Properties.Resources.ImePluginName,
                Properties.Resources.KeyboardSubGroup)
        {
            HasDialog = true;
            ConnectedButtonTypeIDs = new List<string>();
            // Links this action to the large kana page button type.
            ConnectedButtonTypeIDs.Add(KanaLargePageButtonType.ButtonTypeID);
        }

        /// <summary>
        /// The Command
        /// </summary>
        /// <param name="properties">Properties with page number or 0 to use ButtonTypes ListIndex</param>
        public override void Execute(List<IProperty> properties)
        {
            // Stored page 0 (also the default when the property is missing) means use the pressed
            // button's ListIndex; 1 to 10 choose a page directly.
            int pageNumber = GetPropertyValue(properties, TypeProperty, 0);
            
            if (pageNumber == 0)
            {
                int listIndex = 0;
                try
                {
                    // Any failure in this cast chain, such as a pressed button of another type, is
                    // reported and listIndex stays 0, so Page1 is chosen.
                    listIndex = ((IButtonType)((IDisplayButton)((IDisplayDocument)Document.DisplayDocument).PressedButton).ButtonType).ListIndex;
                }
                catch (Exception ex)
                {
                    ExceptionHandler.ShowException(ex);
                }

                SetSelectedPage(listIndex);
            }
            else
            {
                // Converts the stored 1-based page to the 0-based index SetSelectedPage expects;
                // for example, stored 3 selects Page3 through index 2.
                SetSelectedPage(pageNumber - 1);
            }

            // Redraws the large keyboard keys so they show the newly chosen page.
            Document.UpdateButtons(KanaLargeKeyboardKeyButtonType.ButtonTypeID);
        }

        /// <summary>
        /// Method to change mode
        /// </summary>
        /// <param name="mode">Page number</param>
        private void SetSelectedPage(int mode)
        {
            // Only 0 to 9 map to a page; any other value leaves the current page unchanged, but
            // the buttons are still updated.
            switch (mode)
            {
                // Page1
                case 0:
                    Document.HiraganaLargeSelectedPage = HiraganaLargeSelectedPage.Page1;
                    break;

                // Page2
                case 1:
                    Document.HiraganaLargeSelectedPage = HiraganaLargeSelectedPage.Page2;

                    break;
                
                // Page3
                case 2:
                    Document.HiraganaLargeSelectedPage = HiraganaLargeSelectedPage.Page3;

                    break;
                
                // Page4
                case 3:
                    Document.HiraganaLargeSelectedPage = HiraganaLargeSelectedPage.Page4;

                    break;
                
                // Page5
                case 4:
                    Document.HiraganaLargeSelectedPage = HiraganaLargeSelectedPage.Page5;

                    break;
                
                // Page6
                case 5:
                    Document.HiraganaLargeSelectedPage = HiraganaLargeSelectedPage.Page6;

                    break;
                
                // Page7
                case 6:
                    Document.HiraganaLargeSelectedPage = HiraganaLargeSelectedPage.Page7;

                    break;
                
                // Page8
                case 7:
                    Document.HiraganaLargeSelectedPage = HiraganaLargeSelectedPage.Page8;

                    break;
                
                // Page9 
                case 8:
                    Document.HiraganaLargeSelectedPage = HiraganaLargeSelectedPage.Page9;

                    break;
                
                // Page10
                case 9:
                    Document.HiraganaLargeSelectedPage = HiraganaLargeSelectedPage.Page10;
                    break;
            }
        }

        /// <summary>
        /// Shows dialog as part of OnMenuClick or OnButtonPressed
        /// Passed in properties can be changed by the dialog
        /// </summary>
        /// <param name="properties">Properties to Change</param>
        /// <returns>True if popup dialog was confirmed, false to undo the action</returns>
        public override bool ShowDialog(List<IProperty> properties)
        {
            HiraganaLargeSetSelectedPageActionDialog dialog = new HiraganaLargeSetSelectedPageActionDialog();
            dialog.DialogText = Name;
            // 0 is passed through when no page is stored, so the dialog starts on its
            // by-button-type choice.
            dialog.SelectedPage = GetPropertyValue(properties, TypeProperty, 0);
            
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                properties.Clear();
                // Stores the dialog's number as text, 1-based, or 0 for by button type.
                properties.Add(new PropertyClass(TypeProperty, dialog.SelectedPage.ToString()));
                return true;
            }
             
            return false;
        }

        /// <summary>
        /// The page to change to as the details
        /// </summary>
        /// <param name="properties">Properties which has data</param>
        /// <returns>Details to add after action name</returns>
        public override string GetDetails(List<IProperty> properties)
        {
            int selectedPage = GetPropertyValue(properties, TypeProperty, 0);
            // 0 means the page is taken from the pressed button at run time, not a fixed page.
            if (selectedPage == 0)
            {
                return Properties.Resources.ByButtonType;
            }
            
            return Properties.Resources.Page + " " + selectedPage;
        }
    }
}
