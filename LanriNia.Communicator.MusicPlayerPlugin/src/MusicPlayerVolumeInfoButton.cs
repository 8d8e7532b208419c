/*
 * Defines a display button type that shows the music player volume. UpdateButton looks up the
 * button by ID and writes the text from Document.GetVolume onto it, while UpdateButtonSetupView
 * gives the button a fixed label taken from the resources for setup view.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    class MusicPlayerVolumeInfoButton : PluginButtonTypeClass<MusicPlayerDocument>
    {
        public static string ButtonTypeID { get { return "{ABEB6D41-7276-45e5-BFEF-20F5E7038459}"; } }

        public MusicPlayerVolumeInfoButton()
            : base(ButtonTypeID, MusicPlayerResources.MusicPlayerVolumeInfoButtonName, MusicPlayerResources.MusicPlayerVolumeInfoButtonInfo, MusicPlayerResources.ButtonGroupName, MusicPlayerResources.Volume)
        {
        }

        /// <summary>
        /// The properties list is not used; the text comes only from the document.
        /// </summary>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton but = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            but.TextObject.Text = Document.GetVolume();
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton but = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // Skips the setup view change when no button is found for the ID.
            if (but != null)
            {
                // Setup view shows the fixed resource text instead of a live volume value.
                but.FixedSetupViewText = MusicPlayerResources.CurrentVolume;
                but.LockNormalText = true;                
            }
        }
    }
}
