/*
 * Draws a selection mark beside each profile slot of the paged list and lets the user select a
 * profile by pressing it. Slot indices map to whole-list indices the same way as for the name
 * slots: the shared scroll level times the page size, plus the slot's list index. Here the page
 * size comes from this button type's own highest list index on the active page. Before each update
 * the scroll level is clamped, GetAttributes hides rows past the end, and the mark follows the
 * profile handler's selection state.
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
    /// <summary>
    /// This class represents the selection check box of the profile list. This button shows
    /// which profile in the list is selected. It also enables the user to select a profile
    /// from this list.
    /// </summary>
    public class ProfileListSelectedCheckBox : MultiStateButtonType<CoreSettingsDocument>
    {
        /// <summary>
        /// Set on the button just before the selection text is written, so the mark is drawn in
        /// this font.
        /// </summary>
        private const string _fontName = "Wingdings";
        private const string _selectionText = "ü";
        /// <summary>
        /// Fixed label shown for every check box in the setup view, unlike the numbered labels of
        /// the name slots.
        /// </summary>
        private const string _setupViewText = "X";

        public static string ButtonTypeID => "{C3BA284E-701D-48bc-AD74-0904FF1178D3}";

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileListSelectedCheckBox"/> class.
        /// </summary>
        public ProfileListSelectedCheckBox() : base(ButtonTypeID, Resources.EyeTrackingProfileListSelectedCheckBoxName, Resources.EyeTrackingProfileListSelectedCheckBoxDescription, Resources.MainGroup, Resources.EyeTrackingProfilesSubGroup)
        {
            IsList = true;
            DefaultCommands = new List<string>();
            // Same ID as ProfileListSelectCommand.CommandID, so pressing a check box selects the
            // profile in its row.
            DefaultCommands.Add("{96B64805-4FF0-48fb-A9C5-396B053CDA92}");
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            base.UpdateButtonAfterSelection(buttonID, properties);

            var displayDoc = Plugin.DisplayDocument;
            var btn = displayDoc.Display.GetButtonFromID(buttonID);
            if (btn != null)
            {
                // Example: with 5 check boxes on the page (highest list index 4) and scroll level
                // 1, the box with ListIndex 2 stands for profile 1*5+2 = 7.
                int maxNoOfListItem = displayDoc.Display.ActivePage.GetHighestListIndexByType(ID) + 1;
                int listOffsetIndex = Document.ProfileHandler.ProfileListHandler.ScrollLevel * maxNoOfListItem;
                int listIndex = listOffsetIndex + btn.ButtonType.ListIndex;

                // Rows past the profile count are not touched here; GetAttributes hides them.
                if (listIndex < Document.ProfileHandler.ProfileCount)
                {
                    btn.TextFont.Name = _fontName;

                    // Rows whose profile is selected show the mark and the rest are cleared, so a
                    // mark does not stay on a row after paging to other profiles.
                    btn.TextObject.Text = (Document.ProfileHandler.IsSelected(listIndex)) ? _selectionText : string.Empty;
                }
            }
        }

        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            if (Document != null)
            {
                // Clamping before the update keeps the index arithmetic within the list's pages
                // after the list shrinks.
                Document.ProfileHandler.ProfileListHandler.CheckPagingIsValid();
            }
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            ButtonAttributes buttonAttribute = new ButtonAttributes();
            
            // With no profiles the boxes keep their default visibility but cannot be pressed.
            if (Document.ProfileHandler.ProfileListHandler.ListCount == 0)
            {
                buttonAttribute.Selectable = Tristate.False;
                return buttonAttribute;
            }

            int maxNoOfListItem = Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(ID) + 1;
            int listOffsetIndex = Document.ProfileHandler.ProfileListHandler.ScrollLevel * maxNoOfListItem;
            int listIndex = listOffsetIndex + index;

            // Rows past the last profile on the final page are hidden and made unselectable.
            if (string.IsNullOrEmpty(Document.ProfileHandler.ProfileListHandler.GetProfileAtIndex(listIndex)))
            {
                buttonAttribute.Visible = Tristate.False;
                buttonAttribute.Selectable = Tristate.False;
                return buttonAttribute;
            }

            return buttonAttribute;
        }

        /// <summary>
        /// Overrides the UpdateButtonSetupView
        /// </summary>
        /// <param name="buttonID">The button ID.</param>
        /// <param name="properties">The properties.</param>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            // The setup view text is locked to the fixed label only when the document and the
            // button are available; otherwise the button is left unchanged.
            if (Document != null && Document.DisplayDocument != null)
            {
                var displayDoc = Document.DisplayDocument;
                var btn = displayDoc.Display.GetButtonFromID(buttonID);

                if (btn != null)
                {
                    btn.FixedSetupViewText = _setupViewText;
                    btn.LockNormalText = true;
                }
            }
        }
    }
}
