/*
 * Command that pages the partner application list back or forward, with a dialog to choose the
 * direction. The direction is kept as one integer property. Execute hands it to
 * ApplicationListHandler.PreviousPage or NextPage, which also refresh the list buttons.
 */
#region Using directives

using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.HomePage.Properties;
using System.Collections.Generic;
using LanriNia.Communicator.PluginUtilities.Forms;
using System.Windows.Forms;

#endregion

namespace LanriNia.Communicator.HomePage.PartnerApplications
{
    /// <summary>
    /// A command for scrolling the partner application list
    /// </summary>
    public class ApplicationListScrollAction : PluginCommandClass<HomePageDocument>
    {
        public static string CommandID
        {
            get { return "{4C4E2AF8-A2CC-45b7-83B0-1A47D936598B}"; }
        }

        private const string ScrollDirectionPropertyName = "ScrollDirection";

        public ApplicationListScrollAction()
            : base(CommandID,
            HomePageResources.ApplicationListScrollActionName,
            HomePageResources.ApplicationListScrollActionDescription,
            HomePageResources.HomePageGroupName, 
            HomePageResources.ApplicationMainGroupName)
        {
            HasDialog = true;
            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add(ApplicationListButtonType.ButtonTypeID);
        }

        public override void Execute(List<IProperty> properties)
        {
            // A missing property defaults to Previous here and in GetDetails, but the dialog opens
            // on Next when no value is stored. Any stored value other than Previous pages forward.
            int scrollPressed = GetPropertyValue<int>(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Previous);
            if (scrollPressed == (int)ScrollDirection.Previous)
            {
                Document.PartnerAppHandler.ApplicationListHandler.PreviousPage();
            }
            else
            {
                Document.PartnerAppHandler.ApplicationListHandler.NextPage();
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            PluginUtilities.Forms.VerticalScrollDirectionDialog dialog = new VerticalScrollDirectionDialog(this.Name);
            dialog.ScrollDirection = (ScrollDirection)GetPropertyValue<int>(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Next);

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The list is cleared so only the newly chosen direction remains; the value is
                // stored as the string form of the enum's integer.
                properties.Clear();
                PropertyClass scrollDirectionProperty = new PropertyClass(ScrollDirectionPropertyName, ((int)dialog.ScrollDirection).ToString());
                properties.Add(scrollDirectionProperty);
                return true;
            }

            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            ScrollDirection scrollPressed = (ScrollDirection)GetPropertyValue<int>(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Previous);
            string strScrollButton = string.Empty;
            // A value that matches neither case gives an empty summary.
            switch (scrollPressed)
            {
                case ScrollDirection.Next:
                    strScrollButton = HomePageResources.ApplicationNext;
                    break;
                case ScrollDirection.Previous:
                    strScrollButton = HomePageResources.ApplicationPrevious;
                    break;
            }

            return strScrollButton;
        }
    }
}
