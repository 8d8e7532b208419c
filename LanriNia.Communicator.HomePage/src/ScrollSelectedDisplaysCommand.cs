using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.HomePage.Properties;

namespace LanriNia.Communicator.HomePage
{
    /// <summary>
    /// Scrolls the selected display buttons of the active page by a page, up or down
    /// ("Scroll Direction"), in the content context those buttons show.
    /// </summary>
    class ScrollSelectedDisplaysCommand : ParameterizedScrollCommand<HomePageDocument, string>
    {
        public static string CommandID
        {
            get
            {
                return "{AB6D1C45-C3FC-4627-8D34-2C3A6BE5837D}";
            }
        }

        public ScrollSelectedDisplaysCommand() : base(CommandID,
            HomePageResources.ScrollCommandName,
            HomePageResources.ScrollCommandDescription,
            HomePageResources.HomePageGroupName,
            HomePageResources.SelectedDisplaysSubGroup)
        {
        }

        protected override string GetParameter(List<IProperty> properties)
        {
            // The context of the first selected display button on the active page.
            Page page = Document.DisplayDocument.Display.ActivePage;
            if (page != null)
            {
                List<IDisplayButton> buttons = new DisplayObjectCollectionHandler(page.DisplayObjects).GetAllButtonTypeInstances(SelectedDisplayButtonType.ButtonTypeID);
                if (buttons.Count > 0)
                    return HomePageDocument.GetContextNameFromButtonType(buttons[0].ButtonType);
            }
            return string.Empty;
        }

        protected override string GetScrollViewButtonID(string contextName)
        {
            return SelectedDisplayButtonType.ButtonTypeID;
        }

        protected override void SetScrollStatus(string contextName, int level)
        {
            Document.SetSelectedPageSetsScrollOffset(contextName, level);
        }

        protected override int GetScrollStatus(string contextName)
        {
            return Document.GetSelectedPageSetsScrollOffset(contextName);
        }

        protected override int GetTotalNumberOfElements(string contextName)
        {
            return Document.GetPageSetAndPartnerApplicationCount(contextName);
        }

        protected override void UpdateButtons(string contextName)
        {
            ((HomePagePlugin)Plugin).UpdateButtons();
        }
    }
}
