/*
 * Button type for scrolling the selected application list, which runs
 * SelectedApplicationListScrollAction by default. Each update first clamps paging on the selected
 * list handler. The button is then made visible only when that handler's MaxScrollLevel is above
 * 0; zero and negative values both hide it.
 */
using System.Collections.Generic;
using LanriNia.Communicator.HomePage.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.HomePage.PartnerApplications
{
    public class ApplicationSelectedListScrollButtonType : PluginButtonTypeClass<HomePageDocument>
    {
        public static string ButtonTypeID
        {
            get { return "{15EB6D34-AD5A-4b04-A9D7-709EB2F88AC8}"; }
        }

        public ApplicationSelectedListScrollButtonType()
            : base(
                ButtonTypeID,
                HomePageResources.ApplicationSelectedListScrollButtonTypeName,
                HomePageResources.ApplicationSelectedListScrollButtonTypeDescription,
                HomePageResources.HomePageGroupName,
                HomePageResources.ApplicationMainGroupName)
        {
            DefaultCommands = new List<string>();
            DefaultCommands.Add(SelectedApplicationListScrollAction.CommandID);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            Document.PartnerAppHandler.SelectedApplicationListHandler.CheckPagingIsValid();
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            // Zero, a single page, hides the button and returns early.
            if ( Document.PartnerAppHandler.SelectedApplicationListHandler.MaxScrollLevel == 0)
            {
                new ButtonAttributes(button)
                {
                    Visible = Tristate.False
                }.ApplyButtonAttributes(button);
                return;
            }
            // Reached only for nonzero values; a positive value shows the button and leaves
            // negative values to the hide below.
            if (Document.PartnerAppHandler.SelectedApplicationListHandler.MaxScrollLevel > 0)
            {
                new ButtonAttributes(button)
                {
                    Visible = Tristate.True
                }.ApplyButtonAttributes(button);
                return;
            }

            // The only case left here is a negative MaxScrollLevel, which is hidden just like
            // zero.
            new ButtonAttributes(button)
            {
                Visible = Tristate.False
            }.ApplyButtonAttributes(button);

        }
    }
}
