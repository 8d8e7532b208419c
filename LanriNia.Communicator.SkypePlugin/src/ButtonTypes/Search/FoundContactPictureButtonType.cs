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
    /// Picture of a search result row, listed under the contact list subgroup; pressing it selects
    /// the found contact.
    /// </summary>
    [Export(typeof(IPluginButtonType))]
    internal class FoundContactPictureButtonType : MultiStateButtonType<SkypeDocument>
    {
        
        public const string ButtonId = "{AA974D2C-A6A9-4A26-B556-83DA786BC9DC}";

        #region Class Initialization

        public FoundContactPictureButtonType()
            : base(ButtonId,
                   Resources.FoundContactPicture,
                   Resources.FoundContactPictureButtonTypeDescription,
                   Resources.MainGroupName,
                   Resources.ContactListSubGroup)
        {
            this.IsList = true;
            this.DefaultCommands = new List<string>();
            this.DefaultCommands.Add(SelectFoundContactAction.CommandID);
        }

        #endregion

        #region Button Attributes
        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            // The picture file path is resolved per slot from the scrolled search list.
            Plugin.UpdateListButtonPictureAfterSelection(buttonID,ID,Document.SearchListScroll,Document.GetFoundContactPicturePath);
        }

        /// <summary>
        /// Empty attributes, since the picture is set after selection.
        /// </summary>
        protected override ButtonAttributes GetAttributes(int index)
        {
            return new ButtonAttributes();
        }
        #endregion

        #region Setup View Update
        /// <summary>
        /// Setup view shows a text label because no picture exists at design time.
        /// </summary>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            Plugin.UpdateListButtonTextView(buttonID, LanriNia.Communicator.SkypePlugin.Properties.Resources.PictureListItem);
        }
        #endregion
    }
}
