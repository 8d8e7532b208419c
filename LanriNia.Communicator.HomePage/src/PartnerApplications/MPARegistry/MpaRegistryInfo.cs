/*
 * Reads partner application entries from the subkeys of a fixed key under HKEY_LOCAL_MACHINE and
 * turns each into an MpaRegistryInfo record. GetApplicationFromRegistry loads one named subkey;
 * both list methods share GetApplications, which scans every subkey and skips entries without an
 * executable path. In newly-installed mode it keeps only entries whose JustInstalled flag is set
 * or missing and clears that flag as it goes; otherwise it returns all entries except those whose
 * title contains a fixed word. AssembleApplicationInfo converts each registry value, treating
 * missing values as empty or false.
 */
using System;
using Microsoft.Win32;
using System.Collections.Generic;

namespace LanriNia.Communicator.HomePage.PartnerApplications.MPARegistry
{
  public static class MpaRegistryHelper
  {
    private const string _mpaRegistryKeyPath = @"SOFTWARE\Tobii\MyTobii\MPA";
    private const string _justInstalledKey = "JustInstalled";
    private const string _titleKey = "Title";
    private const string _executablePathKey = "ExecutablePath";
    private const string _cmdLineArgumentsKey = "CommandLineArgs";
    private const string _iconPathKey = "IconPath";
    private const string _useMouseControlKey = "MouseControl";
    private const string _untitledApplication = "Untitled";

    public static MpaRegistryInfo GetApplicationFromRegistry(string applicationKeyName)
    {
      // Stays null if the root key or the named subkey is absent.
      MpaRegistryInfo mpaRegInfo = null;
      using (RegistryKey mpaRootKey = Registry.LocalMachine.OpenSubKey(_mpaRegistryKeyPath))
      {
        if (mpaRootKey != null)
        {
          using (RegistryKey appKey = mpaRootKey.OpenSubKey(applicationKeyName, false))
          {
            if (appKey != null)
              mpaRegInfo = AssembleApplicationInfo(appKey);
          }
        }
      }
      return mpaRegInfo;
    }

    public static List<MpaRegistryInfo> GetApplicationsFromRegistry()
    {
      return GetApplications(false, false);
    }

    public static List<MpaRegistryInfo> GetNewlyInstalledApplicationsFromRegistry()
    {
      return GetApplications(true, true);
    }

    private static List<MpaRegistryInfo> GetApplications(bool onlyNewlyInstalled, bool clearInstallFlag)
    {
      List<MpaRegistryInfo> appInfos = new List<MpaRegistryInfo>();
      using (RegistryKey mpaRootKey = Registry.LocalMachine.OpenSubKey(_mpaRegistryKeyPath))
      {
        if (mpaRootKey != null)
        {
          foreach (string keyName in mpaRootKey.GetSubKeyNames())
          {
            // should not clear flag on all keys, because we need to make own checks on different flags
            var writable = onlyNewlyInstalled && clearInstallFlag;

            // Opened writable only when the JustInstalled flag is to be cleared; otherwise
            // read-only.
            var appKey = mpaRootKey.OpenSubKey(keyName, writable);
            try
            {
              if (appKey!=null)
              {
                var path = appKey.GetValue(_executablePathKey);
                if (path!=null) // invalid path, remove the apllication
                {
                  if (onlyNewlyInstalled)
                  {
                    var justInstalled = appKey.GetValue(_justInstalledKey);
                    // A missing JustInstalled value counts as newly installed, so an entry written
                    // without the flag is reported once and then marked.
                    var install = justInstalled == null || Convert.ToBoolean(justInstalled);
                    if (install == true)
                    {
                      MpaRegistryInfo appInfo = AssembleApplicationInfo(appKey);
                      appInfos.Add(appInfo);
                      // Writing false makes the next call to
                      // GetNewlyInstalledApplicationsFromRegistry skip this entry.
                      if (clearInstallFlag)
                        appKey.SetValue(_justInstalledKey, false);
                    }
                  }
                  else
                  {
                    MpaRegistryInfo appInfo = AssembleApplicationInfo(appKey);
                    // Drops entries whose title contains this word; string.Contains compares
                    // case-sensitively.
                    if (appInfo.Title.Contains("Communicator") == false)
                      appInfos.Add(appInfo);
                  }
                }
              }
            }
            finally
            {
              // Each subkey is released even if reading it throws.
              if (appKey!=null)
              appKey.Dispose();
            }
            
          }
        }
      }
      return appInfos;
    }

    private static MpaRegistryInfo AssembleApplicationInfo(RegistryKey appKey)
    {
      // Convert.ToString turns a missing value into an empty string, so only the title gets a
      // fallback; path, arguments and icon may stay empty.
      string title = Convert.ToString(appKey.GetValue(_titleKey));
      if (string.IsNullOrEmpty(title))
        title = _untitledApplication;
      string executablePath = Convert.ToString(appKey.GetValue(_executablePathKey));
      string cmdLineArguments = Convert.ToString(appKey.GetValue(_cmdLineArgumentsKey));
      string iconPath = Convert.ToString(appKey.GetValue(_iconPathKey));
      // A missing MouseControl value converts to false.
      bool useMouseControl = Convert.ToBoolean(appKey.GetValue(_useMouseControlKey));
      // appKey.ToString() gives the key's full registry name, which serves as the application's
      // identity when selections are saved and restored.
      return new MpaRegistryInfo(title, executablePath, cmdLineArguments, iconPath, useMouseControl, appKey.ToString());
    }
  }

  /// <summary>
  /// Title, path, arguments, icon and key are fixed at construction; only Selected can change.
  /// </summary>
  public sealed class MpaRegistryInfo
  {
    private readonly string _title;
    private readonly string _executablePath;
    private readonly string _cmdLineArguments;
    private readonly string _iconPath;
    private readonly bool _useMouseControl;
    private bool _isSeletced;
    private readonly string _appKey;

    public MpaRegistryInfo(string title, string executablePath, string cmdLineArguments, string iconPath, bool useMouseControl, string appKey)
    {
      _title = title;
      _executablePath = executablePath;
      _cmdLineArguments = cmdLineArguments;
      _iconPath = iconPath;
      _useMouseControl = useMouseControl;
      _appKey = appKey;
      _isSeletced = false;
    }

    public string Title { get { return _title; } }
    public string ExecutablePath { get { return _executablePath; } }
    public string CmdLineArguments { get { return _cmdLineArguments; } }
    public string IconPath { get { return _iconPath; } }
    public bool UseMouseControl { get { return _useMouseControl; } }
    /// <summary>
    /// True only when both the executable path and the icon path are non-empty.
    /// </summary>
    public bool IsComplete { get { return !string.IsNullOrEmpty(_executablePath) && !string.IsNullOrEmpty(_iconPath); } }

    /// <summary>
    /// The title is what the combo box shows and what SelectedApplicationTitle matches against.
    /// </summary>
    public override string ToString()
    {
      return _title;
    }

    public bool Selected
    {
      get { return _isSeletced; }
      set { _isSeletced = value; }
    }

    public string AppKey
    {
      get { return _appKey; }
    }
  }
}
