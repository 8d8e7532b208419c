namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Search
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using LanriNia.Communicator.PluginBase;
    using LanriNia.Communicator.PluginUtilities;
    using LanriNia.Communicator.PluginUtilities.Displays;
    using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
    using LanriNia.Communicator.SkypePlugin.Commands;
    using LanriNia.Communicator.SkypePlugin.Properties;

    /// <summary>
    /// Location text of a search result row; pressing it selects that contact by default.
    /// </summary>
    [Export(typeof(IPluginButtonType))]
    internal class FoundContactLocationButtonType : MultiStateButtonType<SkypeDocument>
    {
        public static string ButtonId
        {
            get { return "{E404B0B7-CF7B-406B-BCBD-51F121C672C7}"; }
        }

        #region Class Initialization

        public FoundContactLocationButtonType()
            : base(ButtonId,
                   Resources.FoundContactLocation,
                   Resources.FoundContactLocationButtonTypeDescription,
                   Resources.MainGroupName,
                   Resources.SearchSubGroup)
        {
            this.IsList = true;
            this.DefaultCommands = new List<string>();
            this.DefaultCommands.Add(SelectFoundContactAction.CommandID);
        }

        #endregion

        #region Button Attributes
        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            // Text comes from the scrolled search list, so each slot shows the location of the
            // result at offset plus slot.
            Plugin.UpdateListButtonTextAfterSelection(buttonID, ID, Document.SearchListScroll, Document.GetFoundContactLocation);
        }

        /// <summary>
        /// Empty attributes, since the text is filled in after selection.
        /// </summary>
        protected override ButtonAttributes GetAttributes(int index)
        {
            return new ButtonAttributes();
        }
        #endregion

        #region Setup View Update

        /// <summary>
        /// Setup view shows a generic location label for every slot.
        /// </summary>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            Plugin.UpdateListButtonTextView(buttonID, LanriNia.Communicator.SkypePlugin.Properties.Resources.LocationListItem);
        }
        #endregion   
    }
}
