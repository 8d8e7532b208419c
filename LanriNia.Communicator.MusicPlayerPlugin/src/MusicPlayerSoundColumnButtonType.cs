using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;
using System.Drawing;
using LanriNia.Communicator.PluginUtilities.Displays;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
	/// <summary>
    /// Represents the tool used to show the sound level.
	/// </summary>
    public class MusicPlayerSoundColumnButtonType : SelectableListButtonTypeClass<MusicPlayerDocument>
	{
        /// <summary>
        /// The unique button id.
        /// </summary>
        public static string ButtonTypeID
        {
            get
            {
                return "{9B0D1571-3E45-4984-9124-1AFF8B5B960B}";
            }
        }

		/// <summary>
		/// Type constructor.
		/// </summary>
        public MusicPlayerSoundColumnButtonType()
            : base(ButtonTypeID, MusicPlayerResources.VolumeColumnButtonTypeName, MusicPlayerResources.VolumeColumnButtonTypeInfo, MusicPlayerResources.ButtonGroupName, MusicPlayerResources.VolumeSubGroup)
		{
		}

        /// <summary>
        /// Updates a specific player button after its selection.
        /// </summary>
        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            // The base update runs first; visibility below is then set from the current volume.
            base.UpdateButtonAfterSelection(buttonID, properties);

            DisplayDocument displayDocument = Plugin.DisplayDocument;
            DisplayButton button = displayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                // Get the highest list index on the display used.
                int highestListIndex = displayDocument.Display.ActivePage.GetHighestListIndexByType(ID);
                // The highest index is zero-based, so adding one gives the number of buttons in
                // the column; a result of zero or less means none of this type is on the active
                // page.
                highestListIndex++;

                if (highestListIndex > 0)
                {
                    // Get the value of one shared item.
                    int buttonItemValue = 100 / highestListIndex;
                    int currentListIndex = button.ButtonType.ListIndex;

                    // A button is shown while its lower bound is below the volume; at volume 50
                    // with 4 buttons, indexes 0 and 1 (0 and 25) show and 2 and 3 (50 and 75)
                    // hide. Index 0 hides only at volume 0 or less.
                    if (currentListIndex * buttonItemValue < this.Document.GetVolumeInt())
                    {
                        IDisplayObject displayObject = button as IDisplayObject;

                        displayObject.Visible = true;
                    }
                    else
                    {
                        try
                        {
                            IDisplayObject displayObject = button as IDisplayObject;

                            displayObject.Visible = false;
                        }
                        catch(Exception)
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the selected item button attributes.
        /// </summary>
        protected override ButtonAttributes GetSelectedItemButtonAttributes(VSCommunicatorLib.IDisplayButton button, List<IProperty> properties)
        {
            ButtonAttributes attribs = new ButtonAttributes();

            attribs.BorderColor = ColorTranslator.ToWin32(Color.Red);

            return attribs;
        }

		/// <summary>
		/// Get whether the button index is selected.
		/// </summary>
		/// <param name="buttonListIndex">Button Index.</param>
		/// <returns></returns>
		protected override bool IsSelectedItem(int buttonListIndex)
		{
			// No button of the column is ever drawn as selected, so the red border attributes
			// below are not applied through selection.
			return false;
		}

        /// <summary>
        /// Updates the button setup view.
        /// </summary>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
        }
	}
}
