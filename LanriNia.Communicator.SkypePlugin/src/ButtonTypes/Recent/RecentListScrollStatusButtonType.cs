using System.Collections.Generic;
using System.ComponentModel.Composition;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.SkypePlugin.Commands;
using VSCommunicatorLib;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Recent
{
    /// <summary>
    /// Shows which rows of the recent conversations list are on the page.
    /// </summary>
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class RecentListScrollStatusButtonType : PluginButtonTypeClass<SkypeDocument>
    {
        public const string ButtonTypeID = "{C8E0A2B4-9F6D-4C3E-A5B7-1D3F5A7C9E60}";

        public RecentListScrollStatusButtonType() : base(ButtonTypeID,
            Properties.Resources.ScrollStatus,
            Properties.Resources.RecentScrollStatusDescription,
            Properties.Resources.MainGroupName,
            Properties.Resources.RecentCategory)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.TextObject.Text = string.Empty;
                if (Document.RecentListScroll.TotalItemsCount > 0)
                {
                    int start = Document.RecentListScroll.CurrentScrollIndex + 1;
                    int end = start + Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(RecentContactNameButtonType.ButtonId);
                    end = (end > Document.RecentListScroll.TotalItemsCount)
                              ? Document.RecentListScroll.TotalItemsCount
                              : end;
                    button.TextObject.Text = string.Format(Properties.Resources.ScrollStatusText, start, end, Document.RecentListScroll.TotalItemsCount);
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateSingleButtonView(Plugin, buttonID, Properties.Resources.ScrollStatus);
        }
    }
}
