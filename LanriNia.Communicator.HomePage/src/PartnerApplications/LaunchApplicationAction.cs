/*
 * Runs a partner application, either the one listed on the pressed list button or a fixed
 * executable picked in a dialog. ShowDialog writes the chosen mode into the property list and
 * Execute reads it back. In button mode, Execute turns the pressed button's slot and the list's
 * scroll level into a position in the whole list and asks the partner application handler to start
 * that entry. Otherwise it runs the stored command and arguments. GetDetails turns the stored
 * properties into a short text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.HomePage.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.HomePage.PartnerApplications
{
  public class LaunchApplicationAction : PluginCommandClass<HomePageDocument>
  {
    public const string CommandID = "{E907F2CA-D75F-495f-AA3D-4A70D48B9E28}";
    /// <summary>
    /// Property names under which ShowDialog stores the settings and Execute and GetDetails read
    /// them; properties already stored under a name are no longer found if that name changes.
    /// </summary>
    public const string RunApplicationOnButton = "ApplicationOnButton";
    public const string ApplicationCommand = "ApplicationCommand";
    public const string ApplicationArgs = "ApplicationArgs";
    public const string ApplicationName = "ApplicationName";


    public LaunchApplicationAction()
      : base(CommandID, HomePageResources.LaunchApplicationActionName, HomePageResources.LaunchApplicationActionDescription, HomePageResources.HomePageGroupName, HomePageResources.ApplicationMainGroupName)
    {
      HasDialog = true;
    }

    #region IPluginCommand Members

    public override void Execute(List<IProperty> properties)
    {
      // should run application on button or should use run command and arguments
      bool appOnButton = GetPropertyValue<bool>(properties, RunApplicationOnButton, true);
      // A missing RunApplicationOnButton property counts as true, so an unconfigured command uses
      // the pressed button.
      if (appOnButton)
      {
        // ok read the properties
        DisplayDocument display = Document.DisplayDocument;
        DisplayButton dispButton = display.PressedButton;
        // With no pressed button, or a button of neither list type, nothing is started.
        if (dispButton != null)
        {
          if (((IButtonType)dispButton.ButtonType).ButtonTypeID.Equals(ApplicationListButtonType.ButtonTypeID))
          {
            int listIndex = ((IButtonType)dispButton.ButtonType).ListIndex;
            // get the highest list index on the page
            int highestIndex = ((IPage)display.Display.ActivePage).GetHighestListIndexByType(ApplicationListButtonType.ButtonTypeID) + 1;
            
            // Turns the button's slot on the page into a position in the whole list: the highest
            // list index plus one is the number of slots per page, so slot 2 on a page with slots
            // 0 to 4 at scroll level 3 gives 2 + 3 * 5 = 17.
            int index = listIndex + Document.PartnerAppHandler.ApplicationListHandler.ScrollLevel * highestIndex;

            Document.PartnerAppHandler.StartApplicationAtIndex(index);
            //set the list to update
            display.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ApplicationListButtonType.ButtonTypeID);
          }
          else if (((IButtonType)dispButton.ButtonType).ButtonTypeID.Equals(SelectedApplicationsButtonType.ButtonTypeID))
          {
            int listIndex = ((IButtonType)dispButton.ButtonType).ListIndex;
            // get the highest list index on the page
            int highestIndex = ((IPage)display.Display.ActivePage).GetHighestListIndexByType(SelectedApplicationsButtonType.ButtonTypeID) + 1;

            // Same computation as above, but against the selected applications list and its own
            // scroll level; no button refresh follows in this branch.
            int index = listIndex + Document.PartnerAppHandler.SelectedApplicationListHandler.ScrollLevel * highestIndex;
            Document.PartnerAppHandler.StartSelectedApplicationAtIndex(index);
          }
        }
      }
      else
      {
        string command = GetPropertyValue<string>(properties, ApplicationCommand, string.Empty);
        string args = GetPropertyValue<string>(properties, ApplicationArgs, string.Empty);
        // An empty stored command makes StartProcess start nothing.
        PartnerApplicationHandler.StartProcess(command, args);
      }
    }

    public override bool ShowDialog(List<IProperty> properties)
    {
      using (LaunchApplicationActionDialog dialog = new LaunchApplicationActionDialog())
      {
        dialog.DialogText = Name;
        // Preselects the stored application by title; an empty or unknown title leaves the dialog
        // in button mode.
        dialog.SelectedApplicationTitle = GetPropertyValue<string>(properties, ApplicationName, string.Empty);
        
        DialogResult result = dialog.ShowDialog();
        if(result == DialogResult.OK)
        {
          // Properties are replaced only on OK; on cancel the list is left as it was and false is
          // returned.
          properties.Clear();
          if (dialog.RunApplicationOnButton)
          {
            // Button mode stores only the mode flag, since the pressed button decides the
            // application when Execute runs.
            properties.Add(new PropertyClass(RunApplicationOnButton, true.ToString()));
          }
          else
          {
            properties.Add(new PropertyClass(RunApplicationOnButton, false.ToString()));
            // Copies path, arguments and title from the chosen combo box item, so Execute and
            // GetDetails need no registry lookup later.
            properties.Add(new PropertyClass(ApplicationCommand, dialog.SelectedApplication.ExecutablePath));
            properties.Add(new PropertyClass(ApplicationArgs, dialog.SelectedApplication.CmdLineArguments));
            properties.Add(new PropertyClass(ApplicationName, dialog.SelectedApplication.Title));
          } 
        }
        return (result == DialogResult.OK);
      } 
      
    }

    public override string GetDetails(List<IProperty> properties)
    {
      string details = string.Empty;
      bool runOnButton = GetPropertyValue(properties, RunApplicationOnButton, true);
      if (runOnButton)
        details = "Apllication listed on button";
      else
      {
        string appName = GetPropertyValue<string>(properties, ApplicationName, string.Empty);
        // In command mode with no stored application name, the result stays an empty string.
        if (appName != string.Empty)
          details = string.Format(HomePageResources.LaunchApplicationActionDetails, appName);
      }
      return details;
      
    }

    #endregion
  }
}
