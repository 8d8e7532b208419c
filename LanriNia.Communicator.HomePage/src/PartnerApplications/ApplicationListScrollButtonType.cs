/*
 * Button type for the application list scroll button, which runs ApplicationListScrollAction by
 * default. Each update clamps the list's paging, then shows the button only when the list spans
 * more than one page, that is, when MaxScrollLevel is above 0.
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
    public class ApplicationListScrollButtonType : PluginButtonTypeClass<HomePageDocument>
    {
        public static string ButtonTypeID
        {
            get { return "{423BEB08-8033-436b-B7C2-4CB7B137FBA0}"; }
        }

        public ApplicationListScrollButtonType()
            : base(
                   ButtonTypeID,
                   HomePageResources.ApplicationListScrollButtonTypeName,
                   HomePageResources.ApplicationListScrollButtonTypeDescription,
                   HomePageResources.HomePageGroupName,
                   HomePageResources.ApplicationMainGroupName)
        {
            DefaultCommands = new List<string>();
            DefaultCommands.Add(ApplicationListScrollAction.CommandID);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            // Paging is clamped first so the scroll level fits the page count that visibility is
            // judged on.
            Document.PartnerAppHandler.ApplicationListHandler.CheckPagingIsValid();
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            // An empty list gives -1, not 0, so this check also hides the button in that case.
            if (Document.PartnerAppHandler.ApplicationListHandler.MaxScrollLevel <= 0)
            {
                // The button is hidden here, and made visible again below when the list
                // grows past one page.
                new ButtonAttributes(button)
                {
                    Visible = Tristate.False
                }.ApplyButtonAttributes(button);
            }
            else
            {
                // Both branches build the attributes from the button and change only Visible.
                new ButtonAttributes(button)
                {
                    Visible = Tristate.True
                }.ApplyButtonAttributes(button);
            }
        }
    }
}
