/*
 * Button type that shows which part of the music library list is in view, such as a range of item
 * numbers and the total, computed from the display handler's scroll page and the number of list
 * buttons on the active page. An empty list shows a fixed resource text instead. In the setup view
 * the button shows a fixed label.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    class MusicLibraryListScollStatusButton : PluginButtonTypeClass<MusicPlayerDocument>
    {
        public static string ButtonTypeID
        {
            get { return "{445BD577-FADF-4337-9E8A-C59CB47A7877}"; }
        }

        public MusicLibraryListScollStatusButton()
            : base(
            ButtonTypeID,
            MusicPlayerResources.MusicLibraryScrollStatusButtonName,
            MusicPlayerResources.MusicLibraryScrollStatusButtonInfo,
            MusicPlayerResources.ButtonGroupName,
            MusicPlayerResources.ButtonTypeMusicLibSubGroup)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton displayButton = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (displayButton != null)
            {
                //get the page button index
                //the highest button index plus one gives the number of buttons 
                int buttonsPerPage = Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(MusicPlayerMusicLibaryListButtonType.ButtonTypeID) + 1;

                // Numbers shown to the user start at 1. For example, scroll level 2 with 4 buttons
                // per page gives start 9 and stop 12.
                int start = (Document.MusicLibaryListViewHandler.ScrollLevel * buttonsPerPage) + 1;
                int stop = start + buttonsPerPage - 1;

                int of = Document.MusicLibaryListViewHandler.GetListCount();

                if (of > 0)
                {
                    // Caps the range on a part-filled last page: with 10 items the example above
                    // shows 9-10 and the total 10.
                    if (stop > of)
                        stop = of;

                    displayButton.TextObject.Text = start + "-" + stop + " " + MusicPlayerResources.OF + " " + of;
                }
                else
                    displayButton.TextObject.Text = MusicPlayerResources.EMPTY_SCROLL_BUTTON_TEXT;
            }
        }

        /// <summary>
        /// In the setup view the button shows a fixed label, and LockNormalText is set so that this
        /// label stays fixed rather than editable normal text.
        /// </summary>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton displayButton = 
                Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (displayButton != null)
            {
                displayButton.FixedSetupViewText = MusicPlayerResources.SetupViewMusicLibraryScrollStatusButtonText;
                displayButton.LockNormalText = true;
            }
        }
 
    }
}
