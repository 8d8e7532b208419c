/*
 * Shows which range of playlist entries is on screen, as first-last followed by the OF text and
 * the total. The range is worked out from the number of playlist list buttons on the active page
 * and the playlist's scroll level. When the playlist is empty, a fixed empty-state text is shown
 * instead.
 */
using System.Collections.Generic;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
namespace LanriNia.Communicator.MusicPlayerPlugin
{
    class MusicPlayerPlayListScollStatusButton : PluginButtonTypeClass<MusicPlayerDocument>
    {

        public MusicPlayerPlayListScollStatusButton():base(ButtonTypeID, MusicPlayerResources.MusicPlayerPlayListScrollSatusButtonName, MusicPlayerResources.MusicPlayerPlayListScrollSatusButtonInfo, MusicPlayerResources.ButtonGroupName, MusicPlayerResources.ButtonTypePlayListSubGroupName)
        {
           
        }

        public static string ButtonTypeID
        {
            get { return "{AA6EB8FF-73F5-4ee4-99B9-2A0B8B07E297}"; }
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // calc offset
                int nrOfPlayListButtons = Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(MusicPlayerPlayListButtonType.ButtonTypeID) + 1;

                // calc offset
                int firstInOffset = Document.PlayListViewHandler.PlayListScrollLevel*nrOfPlayListButtons;

                // calc index of item
                int firstIndexOfItem = firstInOffset + 1;
                // The page size comes from the playlist buttons, not from this type, and positions
                // are one-based. Example: 5 playlist buttons at scroll level 2 give first 11 and
                // last 15. With 12 entries, last is clamped to 12, which gives "11-12" followed by
                // the OF text and 12.
                int lastIndex = firstIndexOfItem + nrOfPlayListButtons - 1;
                int total = Document.PlayListViewHandler.GetPlayListCount();

                if (total > 0)
                {
                    if (lastIndex > total)
                    {
                        lastIndex = total;
                    }

                    button.TextObject.Text = firstIndexOfItem + "-" + lastIndex + " " +
                                                 MusicPlayerResources.OF + " " + total;
                }
                else
                {
                    // With no entries, no range is built and the empty-state resource text is
                    // shown.
                    button.TextObject.Text = MusicPlayerResources.EMPTY_SCROLL_BUTTON_TEXT;
                }
            }
        }
       
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton displayButton = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (displayButton != null)
            {
                // The setup view shows fixed resource text rather than a range.
                displayButton.FixedSetupViewText = MusicPlayerResources.SetupViewPlayListScrollStatusButtonText;
                displayButton.LockNormalText = true;
            }
        }
    }
}
