using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using Resources = LanriNia.Communicator.SystemSelectHomePlugin.Properties.Resources;

namespace LanriNia.Communicator.SystemSelectHomePlugin
{
    /// <summary>
    /// A list of the available homes by name, scrolled with the preview list, on which the
    /// highlighted home is drawn with the document's highlight attributes.
    /// </summary>
    internal class AvailableHomeSelectedListButtonType : SelectableListButtonTypeClass<SystemSelectHomeDocument>
    {
        public AvailableHomeSelectedListButtonType()
            : base("{9A4D2C87-6B1E-4F03-8C5A-E2D7B0F41936}", Resources.AvailableHomeSelectedListButtonTypeName, Resources.AvailableHomeSelectedListButtonTypeDescription, Resources.SubSystem, Resources.SystemSelectHomePluginName)
        {
        }

        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            if (!Document.IsInitialized)
            {
                Document.Initialize();
            }
        }

        private int GetHomeIndex(int buttonListIndex)
        {
            int count = Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(ID) + 1;
            return buttonListIndex + (Document.AvailableHomeScrollStatus * count);
        }

        protected override bool IsSelectedItem(int buttonListIndex)
        {
            return GetHomeIndex(buttonListIndex) == Document.HighlightedHomeIndex;
        }

        protected override ButtonAttributes GetSelectedItemButtonAttributes(IDisplayButton button, List<IProperty> properties)
        {
            return Document.HighlightedHomePreviewItemAttributes;
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            int index = GetHomeIndex(button.ButtonType.ListIndex);
            string[] homes = Document.GetPossibleHomeDisplaysListing();
            button.TextObject.Text = (homes != null && index >= 0 && index < homes.Length) ? Document.GetDisplayShortName(homes[index]) : string.Empty;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.FixedSetupViewText = Resources.AvailableHomeSelectedListButtonTypeSetupViewText;
                button.LockNormalText = true;
            }
        }
    }
}
