/*
 * Holds the list of registered partner applications and the user's selection among them, and
 * starts their processes. The constructor reads the registry once, marks applications whose key is
 * in the saved settings as selected, then hands the same list to both the full-list handler and
 * the selected-list handler, so flags set here are seen through both. Select and deselect change a
 * flag and refresh the selected list; SaveSelectedApplications writes the selected keys back to
 * settings. The start methods map a list position to an entry through a handler and launch it via
 * StartProcess.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;
using LanriNia.Communicator.HomePage.PartnerApplications.MPARegistry;
using VSCommunicatorLib;

namespace LanriNia.Communicator.HomePage.PartnerApplications
{
  public class PartnerApplicationHandler
  {
    private readonly ApplicationListHandler _applicationListHandler;
    private readonly SelectedApplicationsScrollHandler _selectedAppListHandler;
    private readonly List<MpaRegistryInfo> _applicationList; 

    private DisplayDocument _dispDoc;
    
    internal PartnerApplicationHandler(DisplayDocument document)
    {
      _dispDoc = document;
      _applicationList = MpaRegistryHelper.GetApplicationsFromRegistry();
      if (Properties.Settings.Default.SelectedApplications != null)
      {
        // Applied before the handlers are constructed from the list, so they receive it with flags
        // already set.
        InitSelectedApplicationsList(Properties.Settings.Default.SelectedApplications);
      }
      _applicationListHandler = new ApplicationListHandler(_dispDoc, _applicationList);
      _selectedAppListHandler = new SelectedApplicationsScrollHandler(_dispDoc, _applicationList);
    }

    public void Close()
    {
      
      _dispDoc = null;
      _selectedAppListHandler.Close();
      _applicationListHandler.Close();
    }

    private void InitSelectedApplicationsList(StringCollection selectedApps)
    {
      // save all selected app keys to dictionary, for faster lookup
      Dictionary<string, string> selectedHash = new Dictionary<string,string>();
      foreach (string s in selectedApps)
      {
        // Duplicate saved keys are skipped, since Dictionary.Add throws on a repeated key.
        if (!selectedHash.ContainsKey(s))
          selectedHash.Add(s,s);
      }
      // loop through all installed apps and check wich have been selected by user
      foreach (MpaRegistryInfo info in _applicationList)
      {
        // Every application gets a flag, so any not in the saved set is explicitly unselected.
        info.Selected = selectedHash.ContainsKey(info.AppKey);
      }
    }

    public int GetSelectedApplicationsCount()
    {
      int count = 0;
      foreach (MpaRegistryInfo info in _applicationList)
      {
        if (info.Selected)
          count++;
      }
      return count;
    }

    public void SaveSelectedApplications()
    {
      // When the settings collection is null nothing is saved; otherwise its contents are replaced
      // by the keys of the selected applications, in list order.
      if (Properties.Settings.Default.SelectedApplications != null)
      {
        Properties.Settings.Default.SelectedApplications.Clear();
        foreach (MpaRegistryInfo info in _applicationList)
        {
          if (info.Selected)
            Properties.Settings.Default.SelectedApplications.Add(info.AppKey);
        }
        Properties.Settings.Default.Save();
      }
    }

    public bool IsSelected(int index)
    {
      // index is a position in the full registry list; out of range, the List indexer throws
      // ArgumentOutOfRangeException.
      return _applicationList[index].Selected;
    }

    public int ApplicationsCount()
    {
      return _applicationList.Count;
    }

    public void SelectApplication(int index)
    {
      _applicationList[index].Selected = true;
      // The selected list is refreshed from the full list after each change.
      _selectedAppListHandler.UpdateSelectedList(_applicationList);
    }

    public void DeselectSelectApplication(int index)
    {
      _applicationList[index].Selected = false;
      _selectedAppListHandler.UpdateSelectedList(_applicationList);
    }

    public ApplicationListHandler ApplicationListHandler
    {
      get { return _applicationListHandler; }
    }

    public SelectedApplicationsScrollHandler SelectedApplicationListHandler
    {
      get { return _selectedAppListHandler; }
    }

    internal void StartApplicationAtIndex(int index)
    {// this starts the application that is associated with the button index that is pressed on the communicator surface

      // index comes from the page and scroll computation in LaunchApplicationAction.Execute; a
      // null result starts nothing.
      MpaRegistryInfo reg = _applicationListHandler.GetApplicationAtIndex(index);
      if (reg != null)
      {
        StartProcess(reg.ExecutablePath, reg.CmdLineArguments);
      }
    }

    internal void StartSelectedApplicationAtIndex(int index)
    {// this starts the application that is associated with the button index that is pressed on the communicator surface

      MpaRegistryInfo reg = _selectedAppListHandler.GetApplicationAtIndex(index);
      if (reg != null)
      {
        StartProcess(reg.ExecutablePath, reg.CmdLineArguments);
      }
    }

    internal static void StartProcess(string processname, string args)
    {
      try
      {
        // A null or empty path starts nothing; with UseShellExecute false the path must name an
        // executable file rather than a document.
        if (!string.IsNullOrEmpty(processname))
        {
          ProcessStartInfo processStartInfo = new ProcessStartInfo(processname, args)
              {
                RedirectStandardOutput = false,
                WindowStyle = ProcessWindowStyle.Hidden,
                UseShellExecute = false
              };
          Process.Start(processStartInfo);
        }
      }
      catch (Exception)
      {
        // ignore
      }
    }
  }
}
