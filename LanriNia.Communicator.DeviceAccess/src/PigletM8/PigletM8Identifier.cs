namespace LanriNia.Communicator.DeviceAccess.PigletM8
{
  using System;
  using System.Management;
  using Microsoft.Win32;
  using Communicator.Utilities;
  using Util;

  public class PigletM8Identifier
  {
    /// <summary>
    /// Try to identify if we do indeed have the PigletM8 HW attached
    /// </summary>
    internal static bool IdentifyDevice()
    {
      Logger.Instance.Info("Identifying PigletM8 hardware");
      // Short-circuit: the registry is read only when the WMI model and maker both match.
      bool rc = HasPigletM8ProductInfo() && HasPigletM8RegistryKey();
      Logger.Instance.Info("PigletM8 hardware " + (rc ? " identified." : " not identified."));

      return rc;
    }

    /// <summary>
    /// Try to identify if we do indeed have the PigletM8 HW attached
    ///  by looking for the presence of ProdInfo like Manufacturer , Product Name etc.
    /// </summary>
    static bool HasPigletM8ProductInfo()
    {
      try
      {
        var query = new SelectQuery("Win32_ComputerSystemProduct");
        var searcher = new ManagementObjectSearcher(query);

        var Name = string.Empty;
        var Vendor = string.Empty;

        // Only the first product entry is compared; with none, both fields stay empty and the
        // check fails.
        foreach (ManagementObject o in searcher.Get())
        {
          Name = (string)o["Name"];
          Vendor = (string)o["Vendor"];

          break;
        }

        // Exact, case-sensitive comparison of the reported model and maker.
        if (Name == "Venue 8 Pro 5830" && Vendor == "DellInc.")
        {
          return true;
        }
      }
      catch (Exception e)
      {
        // Any WMI failure counts as not identified instead of stopping startup.
        Logger.Instance.Warning("Exception caught while looking for piglet M8 productInfo: " + e.Message);
      }

      return false;
    }

    /// <summary>
    /// Checks to make sure the Piglet M8 Registry Key is present.
    /// </summary>
    /// <returns>True if the Registry Key is found.</returns>
    private static bool HasPigletM8RegistryKey()
    {
      using (var pigletM8KeyProvider = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\GjNpp.XjlldkpvOejg\"))
      {
        if (pigletM8KeyProvider == null)
        {
          Logger.Instance.Debug("Piglet M8 Key is not present");

          // the key is not even in here. we can quit now
          return false;
        }

        var value = pigletM8KeyProvider.GetValue("device");
        if (value == null)
        {
          Logger.Instance.Debug("The 'device' Registry value is not present.");
          return false;
        }

        // A value that is not a string becomes null here, so the comparison below fails.
        var device = value as string;
        // Case is ignored, so "pigletm8" also matches.
        if (!string.Equals("PigletM8", device, StringComparison.InvariantCultureIgnoreCase))
        {
          Logger.Instance.Debug("The 'device' Registry value is not 'PigletM8'.");
          return false;
        }
      }
      return true;
    }
  }
}
