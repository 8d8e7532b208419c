using System.Collections.Generic;
using System.ComponentModel.Composition;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.SkypePlugin.Commands;
using VSCommunicatorLib;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Participant
{
    /// <summary>
    /// Shows which rows of the participant list are on the page.
    /// </summary>
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class ParticipantListScrollStatusButtonType : PluginButtonTypeClass<SkypeDocument>
    {
        public const string ButtonTypeID = "{E2A4C6D8-3B0F-4E7A-9C1D-5F7B9D1A3C04}";

        public ParticipantListScrollStatusButtonType() : base(ButtonTypeID,
            Properties.Resources.ScrollStatus,
            Properties.Resources.ParticipantListScrollButtonTypeDescription,
            Properties.Resources.MainGroupName,
            Properties.Resources.ParticipantListSubGroup)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.TextObject.Text = string.Empty;
                if (Document.ParticipantListScroll.TotalItemsCount > 0)
                {
                    int start = Document.ParticipantListScroll.CurrentScrollIndex + 1;
                    int end = start + Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(ParticipantNameListButtonType.ButtonId);
                    end = (end > Document.ParticipantListScroll.TotalItemsCount)
                              ? Document.ParticipantListScroll.TotalItemsCount
                              : end;
                    button.TextObject.Text = string.Format(Properties.Resources.ScrollStatusText, start, end, Document.ParticipantListScroll.TotalItemsCount);
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateSingleButtonView(Plugin, buttonID, Properties.Resources.ScrollStatus);
        }
    }
}
