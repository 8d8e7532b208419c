/*
 * Defines a plugin command that starts mouse emulation, optionally minimizing after the start, and
 * keeps that choice in a single "Minimize" property. ShowDialog seeds an AppScanDialog checkbox
 * from the stored value and, on OK, replaces the property list with the new choice. Execute and
 * GetDetails read the same property back, with false when it is absent. Execute will not start
 * unless the active user's input mode is mouse emulation.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;
using LanriNia.Communicator.Desktop.Properties;

namespace LanriNia.Communicator.Desktop
{
  /// <summary>
  /// Command to start the app scan.
  /// </summary>
  internal class AppScannCommand : PluginCommandClass<DesktopPlugin>
  {
    /// <summary>
    /// Key for the minimize choice; ShowDialog writes it and Execute and GetDetails read it, so all
    /// three must use this name.
    /// </summary>
    public const string MinimizeProperty = "Minimize";

    public AppScannCommand()
      : base(CommandID, DesktopResources.AppScannCommandName,
             DesktopResources.AppScannCommandDescription,
             DesktopResources.DesktopGroupName,
             DesktopResources.MouseSubGroup)
    {
      HasDialog = true;
    }

    /// <summary>
    /// The unique identifier for this command
    /// </summary>
    public static string CommandID { get { return "{6931919E-9293-4930-AD9E-6F69A68DA626}"; } }

    public override void Execute(List<IProperty> properties)
    {
      // In any input mode other than mouse emulation, an information box is shown and the method
      // returns without starting anything.
      InputMode mode = Document.DisplayDocument.Application.ActiveUser.UserOptions.GeneralOptions.InputMode;
      if (mode != InputMode.vsMouseEmulation)
      {
        CommunicatorMessageBox.Show(DesktopResources.DesktopPluginName,
        DesktopResources.MustUseScanWithMouseEmulation,
        VsMsgBoxType.vsMsgBoxOk, VsMsgBoxIcon.vsMsgBoxIconInformation);
        return;
      }
      bool minimize = GetPropertyValue(properties, MinimizeProperty, false);
      if (minimize)
      {
        Document.DisplayDocument.Application.Tools.MouseEmulation.StartAndMinimize();
      }
      else
      {
        Document.DisplayDocument.Application.Tools.MouseEmulation.Start();
      }
    }

    public override bool ShowDialog(List<IProperty> properties)
    {
      bool minimize = GetPropertyValue(properties, MinimizeProperty, false);
      AppScanDialog dialog = new AppScanDialog(minimize);
      dialog.DialogText = Name;
      if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        // Clearing first leaves exactly one entry, holding the bool as its ToString text.
        properties.Clear();
        properties.Add(new PropertyClass(MinimizeProperty, dialog.Minimize.ToString()));
        return true;
      }
      return false;
    }

    public override string GetDetails(List<IProperty> properties)
    {
      bool minimize = GetPropertyValue(properties, MinimizeProperty, false);
      if (minimize)
      {
        return DesktopResources.MinimizeAfterStart;
      }
      return string.Empty;
    }
  }
}
