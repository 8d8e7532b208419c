using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Desktop.Properties;

namespace LanriNia.Communicator.Desktop
{
  /// <summary>
  /// Command to check if Firefox is installed.
  /// </summary>
  class CheckIsFirefoxInstalled : PluginCommandClass<DesktopPlugin>
  {
    /// <summary>
    /// Property key under which the name of the target global variable is stored.
    /// </summary>
    private const string VariableName = "VariableName";
    public static string CommandID = "{2E1C1179-4797-477B-BE28-95CB4C8F8128}";

    /// <summary>
    /// Constructor.
    /// </summary>
    public CheckIsFirefoxInstalled()
      : base(CommandID, DesktopResources.CheckIsFirefoxInstalledName, DesktopResources.CheckIsFirefoxInstalledDescription, DesktopResources.DesktopGroupName, DesktopResources.WindowsSubGroup)
    {
      HasDialog = true;
    }

    public override void Execute(List<IProperty> properties)
    {
      string variableNameProperty = GetPropertyValue(properties, VariableName, "");
      // When no variable name is set, nothing is written.
      if (variableNameProperty == "")
        return;

      // Get the global variable.
      IGlobalVariable var = Plugin.PluginHandler.GetGlobalVariable(variableNameProperty);
      // A name that matches no global variable is ignored. Otherwise the variable gets "1" or "0".
      if (var == null)
        return;

      // Set the value.
      var.Value = IsFireFoxInstalled() ? "1" : "0";
    }

    public override bool ShowDialog(List<IProperty> properties)
    {
      string variableNameProperty = GetPropertyValue(properties, VariableName, "");

      // Create the dialog
      CheckIsFirefoxInstalledDialog dialog = new CheckIsFirefoxInstalledDialog(variableNameProperty);

      // Show the dialog
      if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        // Clear the properties and put the properties that the user has selected.
        properties.Clear();
        // The list is replaced by one entry holding the typed name. The name may be empty, in
        // which case Execute does nothing.
        properties.Add(new PropertyClass(VariableName, dialog.Variable));
        return true;
      }
      return false;
    }

    /// <summary>
    /// Get the details from the properties for the command.
    /// </summary>
    public override string GetDetails(List<IProperty> properties)
    {
      // An unset name still shows the label followed by ": ".
      return DesktopResources.Variable + ": " + GetPropertyValue(properties, VariableName, "");
    }

    private static bool IsFireFoxInstalled()
    {
      // Firefox counts as installed when this key exists under HKEY_LOCAL_MACHINE; none of its
      // values are read.
      Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Mozilla\Mozilla Firefox");

      if (key == null)
        return false;

      return true;
    }
  }
}
