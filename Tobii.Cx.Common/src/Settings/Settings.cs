/*
 * Saves and loads settings objects as XML files in a Settings folder under the machine-wide common
 * application data directory. A derived class passes its file name to the constructor; Serialize
 * writes the whole object there, and the static Deserialize reads a named file back, returning
 * null when it is missing or cannot be parsed. Both take one static lock, so saves and loads
 * within this process do not interleave.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using log4net;

namespace Tobii.Cx.Common.Settings
{
  [Serializable]
  [XmlInclude(typeof(PowerBoardSettings))]
  public abstract class Settings
  {
    private static readonly ILog Log = LogManager.GetLogger(typeof(Settings)); 
    private static readonly object _lockObject = new object();

    private const string _settingsFolder = "Settings";
    private const string CxServiceCommonAppDataFolder = "Tobii\\C-Series System Service";

    private readonly string _settingsFilename;

    protected Settings(string settingsFilename)
    {
      _settingsFilename = settingsFilename;
    }

    internal static string AppDataFolder
    {
        get
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), CxServiceCommonAppDataFolder);
        }
    }

    public static string SettingsFilenamePath
    {
      get
      {
          string SettingsFilenamePath = Path.Combine(AppDataFolder, _settingsFolder);
          // Created on demand so Serialize works on a fresh machine; every read of this property
          // checks the folder again.
          if (!Directory.Exists(SettingsFilenamePath))
              Directory.CreateDirectory(SettingsFilenamePath);

          return SettingsFilenamePath;
      }
    }

    public void Serialize()
    {
      var filename = Path.Combine(SettingsFilenamePath, _settingsFilename);

      lock (_lockObject)
      {
          using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.None))
          {
              // Serializing as the base type records the derived type listed in XmlInclude, which
              // lets Deserialize return a PowerBoardSettings.
              XmlSerializer serializer = new XmlSerializer(typeof(Settings));
              serializer.Serialize(fs, this);
          }
      }
    }

    public static Settings Deserialize(string settingsFilename)
    {
      Settings settings = null;

      var filename = Path.Combine(SettingsFilenamePath, settingsFilename);
      if (File.Exists(filename))
      {
          lock (_lockObject)
          {
              // Only parsing errors are caught below; a failure to open the file propagates to the
              // caller.
              using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
              {
                  try
                  {
                      var deserializer = new XmlSerializer(typeof(Settings));
                      settings = (Settings)deserializer.Deserialize(fs);
                  }
                  catch (Exception ex)
                  {
                      Log.Fatal(string.Format("Unable to deserialize settings file ({0})", filename), ex);
                  }
              }
          }
      }

      return settings;
    }
  }
}
