/*
 * Defines a command that tests whether the running Windows is at least a chosen version and writes
 * "1" or "0" into a named global variable. Versions are identified by fixed numbers (10, 20, 30,
 * 40) held in a list built in the constructor. That list is handed to the dialog as combo box
 * items, and the chosen entry's Id is saved as the "WindowsVersion" property next to the variable
 * name. Execute, ShowDialog and GetDetails each use the Vista number 20 when the property is
 * absent.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities.WindowsVersion;
using LanriNia.Communicator.Desktop.Properties;

namespace LanriNia.Communicator.Desktop
{
  /// <summary>
  /// Combo box item pairing a display name with the number saved in the command's properties;
  /// ToString returns Name so the combo box shows it.
  /// </summary>
  public class WindowsVersion
  {
    internal string Name { get; set; }
    internal int Id { get; set; }

    public override string ToString()
    {
      return Name;
    }
  }

  public class CheckWindowsVersionCommand : PluginCommandClass<DesktopPlugin>
  {
    private const string VariableName = "VariableName";
    private const string SelectedWindowsversion = "WindowsVersion";

    /// <summary>
    /// These numbers are what gets saved, so changing one makes stored commands pick a different
    /// version or none.
    /// </summary>
    private const int WindowsXPCommandSpecificNumber = 10;
    private const int WindowsVistaCommandSpecificNumber = 20;
    private const int Windows7CommandSpecificNumber = 30;
    private const int Windows8CommandSpecificNumber = 40;

    public static string CommandID = "{9AF6EA96-A107-4CCE-BE05-4C545BC22EB1}";
    private readonly List<WindowsVersion> _versionList = new List<WindowsVersion>();

    public CheckWindowsVersionCommand()
      : base(CommandID, DesktopResources.CheckWindowsVersionCommandName, DesktopResources.CheckWindowsVersionCommandDescription, DesktopResources.DesktopGroupName, DesktopResources.WindowsSubGroup)
    {
      HasDialog = true;
      _versionList.Add(new WindowsVersion { Id = WindowsXPCommandSpecificNumber, Name = DesktopResources.WindowsXP });
      _versionList.Add(new WindowsVersion { Id = WindowsVistaCommandSpecificNumber, Name = DesktopResources.WindowsVista });
      _versionList.Add(new WindowsVersion { Id = Windows7CommandSpecificNumber, Name = DesktopResources.Windows7 });
      _versionList.Add(new WindowsVersion { Id = Windows8CommandSpecificNumber, Name = DesktopResources.Windows8 });

    }

    public override void Execute(List<IProperty> properties)
    {
      string variableNameProperty = GetPropertyValue(properties, VariableName, "");
      // Without a variable name there is nowhere to write the result, so nothing runs.
      if (variableNameProperty == "")
        return;

      int selectedWindowsVersion = GetPropertyValue(properties, SelectedWindowsversion, WindowsVistaCommandSpecificNumber);

      // Get the global variable.
      IGlobalVariable var = Plugin.PluginHandler.GetGlobalVariable(variableNameProperty);
      if (var == null)
        return;

      // An id that matches none of the four numbers leaves check false, so the variable is set to
      // "0".
      bool check = false;

      if (selectedWindowsVersion == WindowsXPCommandSpecificNumber)
      {
        check = WindowsVersionRecognizer.IsWIndowsXpOrNewer();
      }
      else if (selectedWindowsVersion == WindowsVistaCommandSpecificNumber)
      {
        check = WindowsVersionRecognizer.IsWIndowsVistaOrNewer();
      }
      else if (selectedWindowsVersion == Windows7CommandSpecificNumber)
      {
        check = WindowsVersionRecognizer.IsWIndows7OrNewer();
      }
      else if (selectedWindowsVersion == Windows8CommandSpecificNumber)
      {
        check = WindowsVersionRecognizer.IsWIndows8OrNewer();
      }

      var.Value = check ? "1" : "0";
    }

    public override bool ShowDialog(List<IProperty> properties)
    {
      string variableNameProperty = GetPropertyValue(properties, VariableName, "");
      int selectedWindowsVersion = GetPropertyValue(properties, SelectedWindowsversion, WindowsVistaCommandSpecificNumber);

      WindowsVersion selected = null;

      // Linear lookup of the saved id; if nothing matches, selected stays null and the dialog
      // preselects the first list entry.
      foreach (WindowsVersion windowsVersion in _versionList)
      {
        if (windowsVersion.Id == selectedWindowsVersion)
        {
          selected = windowsVersion;
        }
      }

      // Create the dialog
      CheckWindowsVersionCommandDialog dialog = new CheckWindowsVersionCommandDialog(variableNameProperty, selected, _versionList);

      // Show the dialog
      if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        // Clear the properties and put the properties that the user has selected.
        properties.Clear();
        properties.Add(new PropertyClass(VariableName, dialog.Variable));
        // Only the Id is saved; the display name is looked up again from the list whenever it is
        // needed.
        properties.Add(new PropertyClass(SelectedWindowsversion, dialog.SelectedVersion.Id));
        return true;
      }
      return false;
    }

    /// <summary>
    /// Get the details from the properties for the command.
    /// </summary>
    public override string GetDetails(List<IProperty> properties)
    {
      int selectedWindowsVersion = GetPropertyValue(properties, SelectedWindowsversion, WindowsVistaCommandSpecificNumber);

      WindowsVersion selected = null;

      foreach (WindowsVersion windowsVersion in _versionList)
      {
        if (windowsVersion.Id == selectedWindowsVersion)
        {
          selected = windowsVersion;
        }
      }
      // Puts the chosen version's name in place of the %1 marker in the resource text; the
      // variable name is not shown.
      return DesktopResources.CheckWindowsVersionCommandDetails.Replace("%1", selected.Name);
    }

  }
}
