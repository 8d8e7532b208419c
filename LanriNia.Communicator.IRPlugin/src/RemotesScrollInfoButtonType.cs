/*
 * Shows which range of remotes the remote list buttons currently cover, as "min-max(count)". It
 * computes the range from the remote scroll offset, the number of remote list slots on the active
 * page and the number of configured remotes. The scroll and select commands refresh it after they
 * change the offset or the selection.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.IRPlugin.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.IRPlugin
{
    internal class RemotesScrollInfoButtonType : PluginButtonTypeClass<IRDocument>
    {
        public static string ButtonTypeID
        {
            get 
            { 
                return "{BDEE807E-AC7F-4ee4-A086-DEDE4D3E0753}"; 
            }
        }

        public RemotesScrollInfoButtonType()
            : base(ButtonTypeID, 
                IRResources.RemotesScrollInfoName,
                IRResources.RemotesScrollInfoDescription,
                IRResources.GroupName,
                IRResources.RemoteControlSubGroup)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayDocument document = Document.DisplayDocument;
            DisplayButton button = document.Display.GetButtonFromID(buttonID);
            if (button != null)

            {
                // Slot count is the highest list index of remote buttons on the active page plus
                // one, e.g. a highest index of 4 gives 5 slots.
                int remoteButtonsMaxPos = document.Display.ActivePage.GetHighestListIndexByType(RemoteControlButtonType.ButtonTypeID) + 1;
                int minDeviceNumber = Document.RemoteScrollLevelBegining + 1;

                // e.g. offset 5 with 5 slots gives 6-10. With 7 remotes, max is clamped to 7 and
                // the text reads "6-7(7)".
                int maxDeviceNumber = remoteButtonsMaxPos + minDeviceNumber - 1;
                int deviceCount = Document.Config.GetRemoteCount();
                if (deviceCount != 0)
                {
                    if (maxDeviceNumber > deviceCount)
                    {
                        maxDeviceNumber = deviceCount;
                    }
                }
                else
                {
                    // With no remotes the text reads "0-0(0)" instead of a range like "1-5(0)".
                    minDeviceNumber = 0;
                    maxDeviceNumber = 0;
                }
                button.TextObject.Text = minDeviceNumber + "-" + maxDeviceNumber + "(" + deviceCount.ToString() + ")";
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.FixedSetupViewText = "Scroll info";
                button.LockNormalText = true;
            }
        }
    }
}
