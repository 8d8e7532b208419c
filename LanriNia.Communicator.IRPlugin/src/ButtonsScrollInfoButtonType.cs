/*
 * Display button type that shows which range of the current remote's buttons the active page
 * covers, as the text "first-last(total)". UpdateButton computes the range from the document's
 * scroll start and the number of remote-button slots on the page. UpdateButtonSetupView shows
 * fixed scroll-info text in setup view instead.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.IRPlugin
{
    class ButtonsScrollInfoButtonType : PluginButtonTypeClass<IRDocument>
    {
        public static string ButtonTypeID { get { return "{F66C575B-BAE6-4bda-A1CB-910C2C143A98}"; } }

        public ButtonsScrollInfoButtonType ()
            : base (ButtonTypeID, Properties.IRResources.ButtonsScrollInfoName, Properties.IRResources.ButtonsScrollInfoDescription, Properties.IRResources.GroupName, Properties.IRResources.ButtonsSubGroup)
            {
            }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayDocument displayDocument = this.Document.DisplayDocument;
            VSCommunicatorLib.DisplayButton button = displayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // The highest list index of remote buttons on the page plus one gives the slot
                // count. Example: highest index 5 and scroll start 12 give start 13 and end 6+13-1
                // = 18; capped to a remote with 15 buttons, the text is "13-15(15)".
                int numIRButtonsStartPage = displayDocument.Display.ActivePage.GetHighestListIndexByType(RemoteButtonButtonType.ButtonTypeID) + 1;
                int startPageIndex = this.Document.ButtonScrollLevelBegining + 1;
                int endPageIndex = numIRButtonsStartPage + startPageIndex - 1;
                int numButtons = 0;
                RemoteControl remote = this.Document.GetCurrentRemote();
                if (remote != null)
                {
                    numButtons = remote.ButtonCount;
                    if (endPageIndex > numButtons)
                    {
                        endPageIndex = numButtons;
                    }
                }
                else
                {
                    // Without a current remote the text reads "0-0(0)".
                    startPageIndex = 0;
                    endPageIndex = 0;
                }
                button.TextObject.Text = startPageIndex + "-" + endPageIndex + "(" + numButtons.ToString() + ")";
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.FixedSetupViewText = Properties.IRResources.ScrollInfo;
                button.LockNormalText = true;
            }
        }
    }
}
