/*
 * Pages the selected applications list backward or forward, with the direction picked in a dialog
 * and stored as an integer property. Execute maps the stored direction to PreviousPage or NextPage
 * on the selected list handler, and GetDetails turns it into a display string.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.HomePage.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;

namespace LanriNia.Communicator.HomePage.PartnerApplications
{
  public class SelectedApplicationListScrollAction : PluginCommandClass<HomePageDocument>
  {
    private const string ScrollDirectionPropertyName = "ScrollDirection";

    public static string CommandID
    {
      get { return "{E599CD6F-0255-4b99-9ACD-AE101C73DA56}"; }
    }

    public SelectedApplicationListScrollAction()
      : base(CommandID, HomePageResources.SelectedApplicationListScrollActionName, HomePageResources.SelectedApplicationListScrollActionDescription, HomePageResources.HomePageGroupName, HomePageResources.ApplicationMainGroupName)
    {
      HasDialog = true;
      ConnectedButtonTypeIDs = new List<string>();

      // connection between the two button types
      ConnectedButtonTypeIDs.Add(ApplicationListButtonType.ButtonTypeID);
    }

    public override void Execute(List<IProperty> properties)
    {
      // A missing property defaults to Left, which pages backward; any value other than Left pages
      // forward.
      int scrollDirection = GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Left);
      if (scrollDirection == (int)ScrollDirection.Left)
      {
        Document.PartnerAppHandler.SelectedApplicationListHandler.PreviousPage();
      }
      else
      {
        Document.PartnerAppHandler.SelectedApplicationListHandler.NextPage();
      }
    }

    public override bool ShowDialog(List<IProperty> properties)
    {
      VerticalScrollDirectionDialog dialog = new VerticalScrollDirectionDialog(Name);
      // The dialog starts on the stored direction, or Right when none is stored.
      dialog.ScrollDirection = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Right); 
      if (dialog.ShowDialog() == DialogResult.OK)
      {
        properties.Clear();
        // Stored as the enum's integer value in text form, which GetPropertyValue reads back as
        // int.
        PropertyClass prop = new PropertyClass(ScrollDirectionPropertyName, ((int)(dialog.ScrollDirection)).ToString());
        properties.Add(prop);
        return true;
      }
      // On cancel the properties are left unchanged.
      return false;
    }

    public override string GetDetails(List<IProperty> properties)
    {
      ScrollDirection dir = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Left);

      string dirAsString = string.Empty;
      // Directions other than Left and Right produce an empty string.
      switch (dir)
      {
        case ScrollDirection.Left:
          dirAsString = HomePageResources.ApplicationPrevious;
          break;
        case ScrollDirection.Right:
          dirAsString = HomePageResources.ApplicationNext;
          break;
        default:
          break;
      }
      return dirAsString;
    }
  }
}
