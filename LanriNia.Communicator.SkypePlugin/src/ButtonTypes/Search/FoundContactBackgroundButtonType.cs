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
    /// Background of a search result row; pressing it selects the found contact by default.
    /// </summary>
    [Export(typeof(IPluginButtonType))]
    internal class FoundContactBackgroundButtonType : MultiStateButtonType<SkypeDocument>
    {
        public static string ButtonId
        {
            get { return "{B3DCCAB7-B666-4C4A-B271-FCDEE3C40EF4}"; }
        }

        #region Class Initialization

        public FoundContactBackgroundButtonType()
            : base(ButtonId,
                    Resources.BackgroundItem,
                    Resources.FoundContactBackgroundButtonTypeDesccription,
                    Resources.MainGroupName,
                    Resources.SearchSubGroup)
        {
            this.IsList = true;
            this.DefaultCommands = new List<string>();
            this.DefaultCommands.Add(SelectFoundContactAction.CommandID);
        }

        #endregion

        #region Button Attributes
        /// <summary>
        /// The shared style is read from this button's plugin properties only until it is applied
        /// once, so later buttons never override it.
        /// </summary>
        protected override void OnBeforeUpdateButton(VSCommunicatorLib.DisplayButton button)
        {
            if (!this.Document.ContactListButtonStyle.StyleIsApplied)
            {
                string backgroundColor = GetPluginPropertyValue("{50702DB6-836C-4A4A-95CE-8C3F492D3DD7}", button); 
                string borderSize= GetPluginPropertyValue("{55E4BA53-1491-4E9F-99D6-F50BFE1A3F18}", button);
                string borderColor= GetPluginPropertyValue("{1D3E394D-51BA-4B88-B0AB-AC3D47F4848B}", button);

                // If any of the three property values is missing or not an integer, the style is
                // left unapplied.
                int borderSizeValue, backgroundColorValue, borderColorValue;
                if (int.TryParse(borderSize, out borderSizeValue) && int.TryParse(backgroundColor, out backgroundColorValue) && int.TryParse(borderColor, out borderColorValue))
                    this.Document.ContactListButtonStyle.SetStyle(borderSizeValue, backgroundColorValue, borderColorValue);
            }
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            var attributes = new ButtonAttributes();
            // Absolute search result index from scroll offset plus slot, e.g. offset 10 and slot 4
            // give result 14.
            var foundIndex = this.Document.SearchListScroll.CurrentScrollIndex + index;

            // Handles visibility from the index against the total result count.
            ButtonTypeExtensions.SetDefaultVisibility(attributes, foundIndex, this.Document.SearchListScroll.TotalItemsCount);

            // Only the selected result gets the highlight colours and border; other rows keep
            // defaults.
            if (this.Document.SelectedFoundIndex == foundIndex)
            {
                attributes.BorderColor = this.Document.ContactListButtonStyle.BorderColor;
                attributes.BorderThickness = this.Document.ContactListButtonStyle.BorderThickeness;
                attributes.BGColor = this.Document.ContactListButtonStyle.BackgroundColor;
            }

            return attributes;
        }
        #endregion

        #region Setup View Update

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            // Setup view shows a generic background label for every slot.
            Plugin.UpdateListButtonTextView(buttonID, LanriNia.Communicator.SkypePlugin.Properties.Resources.BackgroundListItem);
        }
        #endregion   
    }
}
