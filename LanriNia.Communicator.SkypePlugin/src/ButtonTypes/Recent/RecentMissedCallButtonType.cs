namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Recent
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using LanriNia.Communicator.PluginBase;
    using LanriNia.Communicator.PluginUtilities;
    using LanriNia.Communicator.PluginUtilities.Displays;
    using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
    using LanriNia.Communicator.SkypePlugin.Properties;
    using LanriNia.Communicator.Utilities;

    /// <summary>
    /// Exported so the host discovers this list button type; one instance serves every button slot
    /// in the recent list.
    /// </summary>
    [Export(typeof(IPluginButtonType))]
    public class RecentMissedCallButtonType : MultiStateButtonType<SkypeDocument>
    {
        /// <summary>
        /// Fixed identifier the host stores in saved layouts, so changing it orphans existing
        /// buttons of this type.
        /// </summary>
        public static string ButtonId
        {
            get { return "{17F1EDA5-ABAC-4B44-B308-68955BECB6F3}"; }
        }

        #region Initialization

        public RecentMissedCallButtonType()
            : base(ButtonId,
                    Resources.RecentMissedCallButtonTypeName,
                    Resources.RecentMissedCallButtonTypeDescription,
                    Resources.MainGroupName,
                    Resources.RecentCategory)
        {
            IsList = true;
        }

        #endregion

        #region Button Attributes
        protected override void UpdateButtonAfterSelection(int buttonID,List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // Absolute row is the scroll offset plus this slot's position, e.g. offset 5 and
                // slot 2 give recent entry 7.
                var recentIndex = this.Document.RecentListScroll.CurrentScrollIndex + button.ButtonType.ListIndex ;
                // Only visibility is set, so the button shows as an indicator solely when that
                // entry has at least one missed call.
                var attributes = new ButtonAttributes(button)
                                     {
                                         Visible = new Tristate(ContactHasRecentMissedCall(recentIndex)),
                                     };


                attributes.ApplyButtonAttributes(button);
            }
        }

        private bool ContactHasRecentMissedCall(int contactIndex)
        {
            return Document.RecentMissedCallsCount(contactIndex) > 0;
        }

        /// <summary>
        /// Returns empty attributes because visibility is decided per button in
        /// UpdateButtonAfterSelection instead.
        /// </summary>
        protected override ButtonAttributes GetAttributes(int index)
        {
            return new ButtonAttributes();
        }

        #endregion

        #region Setup View Update

        public override void UpdateButtonSetupView(int buttonID,List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            
            if (button != null)
            {
                // Setup view labels slots one-based, so slot 0 shows "1".
                button.FixedSetupViewText = (button.ButtonType.ListIndex + 1).ToString();
                // Locks the text so the user cannot overwrite the slot number in setup.
                button.LockNormalText = true;
            }
        }

        #endregion
    }
}
