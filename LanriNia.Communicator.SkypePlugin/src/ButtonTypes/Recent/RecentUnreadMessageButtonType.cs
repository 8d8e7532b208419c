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
    /// Exported so the host discovers this list button type; it mirrors the missed call indicator
    /// for unread messages.
    /// </summary>
    [Export(typeof(IPluginButtonType))]
    public class RecentUnreadMessageButtonType : MultiStateButtonType<SkypeDocument>
    {
        /// <summary>
        /// Fixed identifier the host stores in saved layouts, so changing it orphans existing
        /// buttons of this type.
        /// </summary>
        public static string ButtonId
        {
            get { return "{BFEABC8B-8EA7-4DAF-9D74-EE23B9B5D615}"; }
        }

        #region Initialization

        public RecentUnreadMessageButtonType()
            : base(ButtonId,
                   Resources.UnreadMessageItem,
                   Resources.RecentUnreadMessageButtonTypeDescription,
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
                // Scroll offset plus slot position, e.g. offset 3 and slot 1 read recent entry 4.
                var recentIndex = this.Document.RecentListScroll.CurrentScrollIndex + button.ButtonType.ListIndex;
                // Visible only when that recent entry has one or more unread messages; a count of
                // zero hides it.
                var attributes = new ButtonAttributes(button)
                                     {
                                         Visible = new Tristate(ContactHasRecentUnreadMessages(recentIndex)),
                                     };

                attributes.ApplyButtonAttributes(button);
            }
        }

        private bool ContactHasRecentUnreadMessages(int contactIndex)
        {
            return Document.UnreadRecentMessageCount(contactIndex) > 0;
        }

        /// <summary>
        /// Empty attributes, since visibility is handled per button after selection.
        /// </summary>
        protected override ButtonAttributes GetAttributes(int index)
        {
            return new ButtonAttributes();
        }

        #endregion

        #region Setup View Update
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // One-based slot number shown in setup, so slot 0 reads "1".
                button.FixedSetupViewText = (button.ButtonType.ListIndex + 1).ToString();
                button.LockNormalText = true;
            }
        }
        #endregion
    }
}
