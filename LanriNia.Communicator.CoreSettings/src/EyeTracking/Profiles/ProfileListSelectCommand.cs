/*
 * Selects the profile behind the pressed list slot or check box. Execute looks at the display's
 * last pressed button. Only when that button is a ProfileListButtonType or a
 * ProfileListSelectedCheckBox does it compute the slot's index in the whole list from the shared
 * scroll level. It then asks the profile handler to select that profile.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Profiles
{
    public class ProfileListSelectCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = "{96B64805-4FF0-48fb-A9C5-396B053CDA92}";

        public ProfileListSelectCommand() 
            : base(CommandID, Resources.EyeTrackingProfileListSelectCommandName, Resources.EyeTrackingProfileListSelectCommandDescription, Resources.MainGroup, Resources.EyeTrackingProfilesSubGroup)
        {
            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add(ProfileListSelectedCheckBox.ButtonTypeID);
            ButtonOnlyCommand = true;
        }



        public override void Execute(List<IProperty> properties)
        {
            var lastBtn = Document.DisplayDocument.PressedButton;
            // Presses from any other button type are ignored.
            if (lastBtn.ButtonType.ButtonTypeID.Equals(ProfileListButtonType.ButtonTypeID))
            {
                SelectProfile(Document.DisplayDocument, lastBtn, ProfileListButtonType.ButtonTypeID);
            }
            else if (lastBtn.ButtonType.ButtonTypeID.Equals(ProfileListSelectedCheckBox.ButtonTypeID))
            {
                SelectProfile(Document.DisplayDocument, lastBtn, ProfileListSelectedCheckBox.ButtonTypeID);
            }
        }

        private void SelectProfile(DisplayDocument displayDoc, DisplayButton lastBtn, string buttonId)
        {
            int listIndex = lastBtn.ButtonType.ListIndex;
            // The page size is taken from the pressed button's own type, so name slots and check
            // boxes are each counted against their own highest list index.
            int maxNoOfListItem = displayDoc.Display.ActivePage.GetHighestListIndexByType(buttonId) + 1;
            int listOffsetIndex = Document.ProfileHandler.ProfileListHandler.ScrollLevel * maxNoOfListItem;
            int actualIndex = listIndex + listOffsetIndex;


            // Checks the index including the page offset against the profile
            // count.
            if (actualIndex < Document.ProfileHandler.ProfileCount)
            {
                // An already selected profile is left alone, so pressing it again does not select
                // it a second time.
                if (!Document.ProfileHandler.IsSelected(actualIndex))
                {
                    Document.ProfileHandler.SelectProfile(actualIndex);
                }
            }
        }
    }
}
