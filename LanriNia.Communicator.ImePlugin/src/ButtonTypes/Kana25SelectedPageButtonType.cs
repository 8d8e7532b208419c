/*
 * Highlights a display button configured for one page, 1 to 3, of the 25-key kana keyboard, while
 * the keyboard is in Kana mode and that page is the document's current page. Three document
 * dictionaries, ChangedKana25Page1 to ChangedKana25Page3, map a button ID to its background color
 * from before tinting. UpdateButton first restores and clears any entry in all three, then tints
 * again through the ChangeColorPage method for the configured page, so a change of page moves the
 * highlight. StartEdit loads the page number into a reused editor control, and StopEdit reads it
 * back as a string property.
 */
#region namespaces

using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.ImePlugin.Actions;
using LanriNia.Communicator.ImePlugin.Properties;
using LanriNia.Communicator.ImePlugin.Usercontrols;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;

#endregion

namespace LanriNia.Communicator.ImePlugin.ButtonTypes
{
    internal class Kana25SelectedPageButtonType : PluginButtonTypeClass<ImePlugin>
    {
        public const string ButtonTypeID = "{B01FED7A-5177-4549-A911-815652EA2DD2}";
        private const byte HighlightColorChange = 80;
        /// <summary>
        /// Property key that holds the configured page number; when it is missing, both
        /// UpdateButton and StartEdit fall back to page 1.
        /// </summary>
        private const string SeletcedPage = "page";

        private Kana25SelectPage _control;

        public Kana25SelectedPageButtonType()
            : base(ButtonTypeID, Resources.Kana25SelectedPageButtonTypName, Resources.KeyboardStateIndicatorDescription, Resources.ImePluginName, Resources.KeyboardStateGroup)
        {
            DefaultCommands = new List<string>();
            DefaultCommands.Add(SetKeyBoardModeAction.CommandID);    
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                // Whichever dictionary holds the button, its untinted color is put back before the
                // current page is checked. Without this step a button would keep its tint after
                // the page or mode changes.
                if (Document.ChangedKana25Page3.ContainsKey(buttonID))
                {
                    button.BackgroundColor = Document.ChangedKana25Page3[buttonID];
                    Document.ChangedKana25Page3.Remove(buttonID);
                }
                
                if(Document.ChangedKana25Page1.ContainsKey(buttonID))
                {
                    button.BackgroundColor = Document.ChangedKana25Page1[buttonID];
                    Document.ChangedKana25Page1.Remove(buttonID);
                }
                
                if(Document.ChangedKana25Page2.ContainsKey(buttonID))
                {
                    button.BackgroundColor = Document.ChangedKana25Page2[buttonID];
                    Document.ChangedKana25Page2.Remove(buttonID);
                }

                // Read as an int with default 1, so a button with no stored page is treated as
                // page 1.
                int page = this.GetPropertyValue(properties, SeletcedPage, 1);
                
                // Page 1 is matched against the enum's default (zero) value rather than a named
                // member. A page outside 1 to 3, or any mode other than Kana, leaves the button
                // untinted after the restore above.
                if (page == 1 && Document.KeyBoardMode == KanaKeyBoardMode.Kana 
                    && Document.Kana25SelectedPage == default(Kana25SelectedPage))
                {
                    this.ChangeColorPage1(buttonID, button);
                }
                else if (page == 2 && Document.KeyBoardMode == KanaKeyBoardMode.Kana 
                    && Document.Kana25SelectedPage == Kana25SelectedPage.Page2)
                {
                    this.ChangeColorPage2(buttonID, button);
                }
                else if (page == 3 && Document.KeyBoardMode == KanaKeyBoardMode.Kana
                    && Document.Kana25SelectedPage == Kana25SelectedPage.Page3)
                {
                    this.ChangeColorPage3(buttonID, button);
                }
            }
        }

        /// <summary>
        /// The guard stops a second tint on top of an already tinted color, which would also
        /// overwrite the saved original. Example: background C is saved in ChangedKana25Page3 and
        /// replaced by ChangeToSelectedColor(C, 80); the next UpdateButton restores C before
        /// deciding again.
        /// </summary>
        private void ChangeColorPage3(int buttonID, VSCommunicatorLib.DisplayButton button)
        {
            if (Document.ChangedKana25Page3.ContainsKey(buttonID))
            {
                return;
            }

            int backgroundcolor = button.BackgroundColor;
            Document.ChangedKana25Page3.Add(buttonID, backgroundcolor);                
            button.BackgroundColor = Document.ChangeToSelectedColor(backgroundcolor, HighlightColorChange);
        }

        /// <summary>
        /// Same steps as ChangeColorPage3, but recorded in ChangedKana25Page1 so that UpdateButton
        /// restores the color from the matching dictionary.
        /// </summary>
        private void ChangeColorPage1(int buttonID, VSCommunicatorLib.DisplayButton button)
        {
            if (Document.ChangedKana25Page1.ContainsKey(buttonID))
            {
                return;
            }

            int backgroundcolor = button.BackgroundColor;
            Document.ChangedKana25Page1.Add(buttonID, backgroundcolor);
            button.BackgroundColor = Document.ChangeToSelectedColor(backgroundcolor, HighlightColorChange);
        }
        
        /// <summary>
        /// Same steps as ChangeColorPage3, but recorded in ChangedKana25Page2.
        /// </summary>
        private void ChangeColorPage2(int buttonID, VSCommunicatorLib.DisplayButton button)
        {
            if (Document.ChangedKana25Page2.ContainsKey(buttonID))
            {
                return;
            }

            int backgroundcolor = button.BackgroundColor;
            Document.ChangedKana25Page2.Add(buttonID, backgroundcolor);
            button.BackgroundColor = Document.ChangeToSelectedColor(backgroundcolor, HighlightColorChange);
        }
      
        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            if (this._control == null)
            {
                this._control = new Kana25SelectPage();
            }

            // A missing page property loads into the editor as page 1, the same default
            // UpdateButton uses.
            this._control.PageNumber = this.GetPropertyValue(properties, SeletcedPage, 1);
            return this._control;
        }

        public override List<IProperty> StopEdit()
        {
            List<IProperty> list = new List<IProperty>();
            // Reads from _control, so StartEdit must have run first. The page number is stored in
            // its string form under the same key UpdateButton reads.
            list.Add(new PropertyClass(SeletcedPage, this._control.PageNumber.ToString()));
            return list;
        }
    }
}
