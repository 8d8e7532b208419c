/*
 * Fills and sizes the profile name slots of a paged list on the active display page. Each slot's
 * profile index is the shared ProfileListHandler's scroll level times the page size, plus the
 * slot's list index. The page size is one more than the highest list index of this button type on
 * the active page. Before each update the scroll level is clamped. GetAttributes then hides slots
 * past the end, and the text comes from GetProfileAtIndex, which returns an empty string for
 * out-of-range slots.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Profiles
{
    public class ProfileListButtonType : MultiStateButtonType<CoreSettingsDocument>
    {
        public static string ButtonTypeID => "{D43086C9-FDE3-45eb-8B67-FC857E00D5C5}";

        public ProfileListButtonType() : 
            base(ButtonTypeID, Resources.EyeTrackingProfileListButtonName, Resources.EyeTrackingProfileListButtonDescription, Resources.MainGroup, Resources.EyeTrackingProfilesSubGroup)
        {
            IsList = true;
            DefaultCommands = new List<string>();
            // The default command is the same ID as ProfileListSelectCommand.CommandID, so
            // pressing a name slot selects its profile.
            DefaultCommands.Add(@"{96B64805-4FF0-48fb-A9C5-396B053CDA92}");
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            base.UpdateButtonAfterSelection(buttonID, properties);

            var displayDoc = Plugin.DisplayDocument;
            var btn = displayDoc.Display.GetButtonFromID(buttonID);
            if (btn != null)
            {
                // Example: a highest list index of 3 gives 4 slots per page, so at scroll level 2
                // the slot with ListIndex 1 shows profile 2*4+1 = 9.
                int maxNoOfListItem = displayDoc.Display.ActivePage.GetHighestListIndexByType(ID) + 1;
                int listOffsetIndex = Document.ProfileHandler.ProfileListHandler.ScrollLevel * maxNoOfListItem;
                int listIndex = listOffsetIndex + btn.ButtonType.ListIndex;

                btn.TextObject.Text = Document.ProfileHandler.ProfileListHandler.GetProfileAtIndex(listIndex);
            }
        }

        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            if (Document != null)
            {
                // Clamping here corrects a scroll level that is past the last page after the list
                // shrinks, before the indices are computed from it.
                Document.ProfileHandler.ProfileListHandler.CheckPagingIsValid();
            }
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            ButtonAttributes buttonAttribute = new ButtonAttributes();
            
            // With no profiles every slot keeps its default visibility but cannot be selected.
            if (Document.ProfileHandler.ProfileListHandler.ListCount == 0)
            {
                buttonAttribute.Selectable = Tristate.False;
                return buttonAttribute;
            }

            int maxNoOfListItem = Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(ID) + 1;
            int listOffsetIndex = Document.ProfileHandler.ProfileListHandler.ScrollLevel * maxNoOfListItem;
            int listIndex = listOffsetIndex + index;

            // An empty name means the slot lies past the end of the list on the last page, so it
            // is hidden as well as made unselectable.
            if (string.IsNullOrEmpty(Document.ProfileHandler.ProfileListHandler.GetProfileAtIndex(listIndex)))
            {
                buttonAttribute.Visible = Tristate.False;
                buttonAttribute.Selectable = Tristate.False;
                return buttonAttribute;
            }

            return buttonAttribute;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            if (Document != null && Document.DisplayDocument != null)
            {
                var displayDoc = Document.DisplayDocument;
                var btn = displayDoc.Display.GetButtonFromID(buttonID);

                if (btn != null)
                {
                    string value = Resources.EyeTrackingProfileItem;
                    // The setup view label numbers slots from one, so ListIndex 0 replaces %1%
                    // with 1.
                    value = value.Replace("%1%", (btn.ButtonType.ListIndex + 1).ToString());
                    btn.FixedSetupViewText = value;
                    btn.LockNormalText = true;

                }
            }
        }
    }
}
