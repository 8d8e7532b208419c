using System;
using System.IO;

namespace LanriNia.Communicator.GSM.Properties {
    
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
  internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
    string _ringInSignalFileName;
    string _ringOutSignalFileName;

    private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

    public static Settings Default {
      get {
        return defaultInstance;
      }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.UserScopedSettingAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("0")]
    public byte LastConcatenationID {
      get {
        return ((byte)(this["LastConcatenationID"]));
      }
      set {
        this["LastConcatenationID"] = value;
      }
    }

    internal Settings() {
      //ringin
      //Set the windows default ring in signal
      string systemLocation = Environment.GetFolderPath(Environment.SpecialFolder.System);
      DirectoryInfo di = Directory.GetParent(systemLocation);
      string targetDirectory = di.FullName + "\\Media";
      FileInfo ringin = new FileInfo(targetDirectory + "\\ringin.wav");
      FileInfo windowsRingin = new FileInfo(targetDirectory + "\\Windows Ringin.wav");

      if (ringin.Exists)
      {
        this._ringInSignalFileName = ringin.FullName;
      }
      else if (windowsRingin.Exists)
      {
        this._ringInSignalFileName = windowsRingin.FullName;
      }
      else
      {
        this._ringInSignalFileName = "";
      }

      //ringout
      FileInfo ringout = new FileInfo(targetDirectory + "\\ringout.wav");
      FileInfo windowsRingout = new FileInfo(targetDirectory + "\\Windows Ringout.wav");

      if (ringout.Exists)
      {
        this._ringOutSignalFileName = ringout.FullName;
      }
      else if(windowsRingout.Exists)
        this._ringOutSignalFileName = windowsRingout.FullName;
      else
      {
        this._ringOutSignalFileName = "";
      }
    }

    internal String RingInSignalFileName
    {
      get
      {
        return this._ringInSignalFileName;
      }
    }

    internal String RingOutSignalFileName
    {
      get
      {
        return this._ringOutSignalFileName;
      }
    }

    internal byte NewConcatenationID()
    {
      return this.LastConcatenationID = (byte)(((byte)(this.LastConcatenationID) + 1) % 256);
    }
  }
}
