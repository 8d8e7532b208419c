/*
 * Keeps the IR plugin's transceiver units and remote controls, loading them from XML settings and
 * writing them back. Unit and logging settings live in Infrared.xml under the program settings
 * path, while the remote list and the remote files live under the user settings path; the older
 * irsettings.xml layout is read only when the newer remote list is absent. The constructor
 * registers the built-in unit before loading so loaded settings can refer to it, then tries to
 * connect every unit; ReloadUserSettings later fills the remotes and binds the unbound ones to a
 * unit of matching model. Units sit both in an ordered list and in a dictionary by unit ID, and
 * AddUnit and RemoveUnitAt keep the two in step.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.Metrics;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Settings;

namespace LanriNia.Communicator.IRPlugin
{
    public class Configuration
    {
        private const string LegacySettingsBasename = "irsettings.xml";
        private const string LegacySectionComPorts = "Com_Ports";
        private const string LegacySectionCurrentAvailableUnits = "Current_Available_Units";
        private const string LegacySectionLogging = "Logging";
        private const string LegacyKeyLogEnabled = "Enabled";

        // The file that contains all configurable parameters.
        private const string SettingsBasename = "Infrared.xml";

        private const string XmlSectionSettings = "Settings";
        private const string XmlKeyExternalUnits = "ExternalUnits";
        private const string XmlKeyLoggingEnabled = "LoggingEnabled";

        private const string XmlSectionUnitPrefix = "Unit";
        private const string XmlKeyModel = "Model";
        private const string XmlKeyComPort = "ComPort";
        private const string XmlKeyEnabled = "Enabled";

        private const string RemoteListBasename = "RemoteList.xml";
        private const string XmlSectionRemoteSettings = "RemoteSettings";
        private const string XmlKeyNumRemotes = "NumberOfRemotes";
        private const string XmlSectionRemotePrefix = "Remote";
        private const string XmlKeyFilename = "FileName";
        
        private const string ISeriesIdentifier = "ISeriesGewa";

        /// <summary>
        /// Folder names under the user settings path that LoadLegacyRemotes searches for remote
        /// files.
        /// </summary>
        private static readonly string[] LegacyModels = new string[] {"Gewa", "Tira2", "USB-UIRT"};

        /// <summary>
        /// Returns a clean name for searching
        /// </summary>
        public static string CleanName(string name)
        {
            // Trims, collapses each whitespace run to one space and lowercases, so "  Living
            // Room\tTV " becomes "living room tv".
            name = name.Trim();
            name = Regex.Replace(name, @"\s+", " ");
            name = name.ToLowerInvariant();
            return name;
        }

        public string UserSettingsPath { get; private set; }
        private string _programSettingsPath;

        // Remote settings
        private List<RemoteControl> _remotes;

        // Configured transceiver units
        private List<TransceiverUnit> _units;
        /// <summary>
        /// Mirrors _units by UnitID; adding a second unit with the same ID replaces the dictionary
        /// entry while the list keeps both.
        /// </summary>
        private Dictionary<string, TransceiverUnit> _unitDict;

        /// <summary>
        /// When set, every unit is given a log file named after its ID by UpdateLoggingFilenames.
        /// </summary>
        private bool _logging;


        internal Configuration(string userSettingsPath, string programSettingsPath)
        {
            UserSettingsPath = userSettingsPath;
            _programSettingsPath = programSettingsPath;

            _remotes = new List<RemoteControl>();

            _units = new List<TransceiverUnit>();
            _unitDict = new Dictionary<string, TransceiverUnit>();
            _logging = false;

            // Add the built-in iSeries unit, if available.
            if (Device.Instance.Type == DeviceType.ISeries &&
                Device.Instance.IsFeatureEnabled(Feature.IR))
            {
                // The built-in unit is added before LoadConfig runs, so LoadConfig can read its
                // Enabled flag and IsComportInUse already treats port 2 as taken by it.
                ITransceiverModel iseries = IRDocument.SupportedModels["Gewa"].CreateModelInstance(true);
                TransceiverUnit builtinUnit = new TransceiverUnit(ISeriesIdentifier, iseries) { ComPort = 2, IsBuiltin = true };

                _units.Add(builtinUnit);
                _unitDict[ISeriesIdentifier] = builtinUnit;
            }

            // Load the settings from disk.
            if (File.Exists(Path.Combine(_programSettingsPath, SettingsBasename)))
            {
                // Without the file no external units are created and logging stays off.
                LoadConfig();
            }

            // Automatically connect to all enabled units.
            foreach (TransceiverUnit unit in _units)
            {
                // The result of each attempt is ignored here; units that fail to connect stay in
                // the list.
                unit.TryToConnect();
            }

            MetricsManager.LogIRUnitList(this._units);
        }

        internal void ReloadUserSettings(string userSettingsPath)
        {
            UserSettingsPath = userSettingsPath;

            // The remote list is replaced, so it stays empty when neither the new nor the legacy
            // file exists.
            _remotes = new List<RemoteControl>();
            if (File.Exists(Path.Combine(UserSettingsPath, RemoteListBasename)))
            {
                // If the new file format exist, load it.
                LoadRemotes();
            }
            else if (File.Exists(Path.Combine(UserSettingsPath, LegacySettingsBasename)))
            {
                // Else, try to load the legacy user settings.
                LoadLegacyConfig();
                // The legacy path also creates units and sets logging from the old file, in
                // addition to collecting remotes from the per-model folders.
                LoadLegacyRemotes();
            }
            
            // Make sure remotes are synced
            BindRemotesToUnits();
        }

        /// <summary>
        /// Deep copy constructor - makes a copy of the oldConfig.
        /// </summary>
        internal Configuration(Configuration oldConfig)
        {
            UserSettingsPath = oldConfig.UserSettingsPath;
            _programSettingsPath = oldConfig._programSettingsPath;

            _units = new List<TransceiverUnit>();
            _unitDict = new Dictionary<string, TransceiverUnit>();
            foreach (TransceiverUnit unit in oldConfig._units)
            {
                // The same unit objects are added, so both configurations refer to shared units
                // rather than copies.
                this.AddUnit(unit);
            }

            _remotes = new List<RemoteControl>();
            foreach (RemoteControl remote in oldConfig._remotes)
            {
                // Remotes, unlike units, go through the RemoteControl(RemoteControl) constructor.
                _remotes.Add(new RemoteControl(remote));
            }

            _logging = oldConfig._logging;
        }

        private void LoadConfig()
        {
            try
            {
                var settings = new XmlSettings(Path.Combine(_programSettingsPath, SettingsBasename));

                // At this point only the built-in unit can be in the list; a missing Enabled key
                // defaults to 1, so it counts as enabled.
                foreach (TransceiverUnit unit in _units)
                {
                    string sectionName = (XmlSectionUnitPrefix + unit.UnitID);
                    unit.Enabled = settings.GetIntegerKeyValue(sectionName, XmlKeyEnabled, 1) == 1;
                }

                // The stored list is comma separated, for example "A,B" gives sections "UnitA" and
                // "UnitB"; an empty value splits into one empty name whose section "Unit" has no
                // model and is skipped.
                string[] units = settings.GetKeyValue(XmlSectionSettings, XmlKeyExternalUnits, string.Empty).Split(new[] { ',' });
                foreach (string unit in units)
                {
                    string sectionName = (XmlSectionUnitPrefix + unit);
                    string model = settings.GetKeyValue(sectionName, XmlKeyModel, null);
                    if (model != null && IRDocument.SupportedModels.ContainsKey(model))
                    {
                        int comport = settings.GetIntegerKeyValue(sectionName, XmlKeyComPort, -1);
                        ITransceiverModelInformation modelInfo = IRDocument.SupportedModels[model];
                        // A model that needs a COM port is dropped when its stored port is missing
                        // (-1) or already held by an earlier unit, for example port 2 while the
                        // built-in unit exists.
                        if (!modelInfo.UsesComPort || (comport != -1 && !IsComportInUse(comport)))
                        {
                            ITransceiverModel modelInstance = modelInfo.CreateModelInstance(false);
                            TransceiverUnit loadedUnit = new TransceiverUnit(unit, modelInstance)
                            {
                                ComPort = comport,
                                Enabled = settings.GetIntegerKeyValue(sectionName, XmlKeyEnabled, 1) == 1
                            };
                            // Appended after any built-in unit, keeping the order of the stored
                            // list.
                            AddUnit(loadedUnit);
                        }
                    }
                }

                _logging = settings.GetIntegerKeyValue(XmlSectionSettings, XmlKeyLoggingEnabled, 0) == 1;
                // Runs after all units are added so each one receives its log filename.
                UpdateLoggingFilenames();
            }
            catch (Exception ex)
            {
                // Any error is only shown; units added before the failure remain configured.
                ExceptionHandler.ShowException(ex);
            }
        }


        /// <summary>
        /// Save all settings that can be changed by the user.
        /// </summary>
        public void Save()
        {
            // Unit settings and the remote list are written first, then each unit's model writes
            // its own settings.
            SaveSettings();
            SaveRemotes();
            // Save the model-specific configurations
            foreach (TransceiverUnit unit in _units)
            {
                unit.Model.SaveSettings();
            }
        }

        public void SaveSettings()
        {
            try
            {
                string savePath = Path.Combine(_programSettingsPath, SettingsBasename);
                // Writes to a ".temp" file first and only replaces the real file after Save
                // succeeds, so an exception leaves the previous file in place.
                var settings = new XmlSettings(savePath + ".temp");
                List<string> externalUnitNames = new List<string>();
                foreach (TransceiverUnit unit in _units)
                {
                    string sectionName = (XmlSectionUnitPrefix + unit.UnitID);
                    // Built-in units store only their Enabled flag, since the constructor
                    // recreates their model and port.
                    if (!unit.IsBuiltin)
                    {
                        externalUnitNames.Add(unit.UnitID);

                        settings.SetKeyValue(sectionName, XmlKeyModel, unit.Model.ModelInformation.ModelID);
                        settings.SetKeyValue(sectionName, XmlKeyComPort, unit.ComPort.ToString(CultureInfo.InvariantCulture));
                    }
                    settings.SetKeyValue(sectionName, XmlKeyEnabled, unit.Enabled ? "1" : "0");
                }

                settings.SetKeyValue(XmlSectionSettings, XmlKeyExternalUnits, String.Join(",", externalUnitNames));
                settings.SetKeyValue(XmlSectionSettings, XmlKeyLoggingEnabled, _logging ? "1" : "0");

                settings.Save();
                // File.Delete does not throw when the file is absent, so the first save works; the
                // delete is needed because File.Move fails when the target exists.
                File.Delete(savePath);
                File.Move(savePath + ".temp", savePath);
            }
            catch (Exception ex)
            {
                ExceptionHandler.ShowException(ex);
            }
        }


        public void SaveRemotes()
        {
            try
            {
                string savePath = Path.Combine(UserSettingsPath, RemoteListBasename);
                var settings = new XmlSettings(savePath + ".temp");

                // Counts only remotes that were written, so the stored entries are numbered
                // without gaps, matching the 0..count-1 loop in LoadRemotes.
                int numRemotes = 0;
                foreach (RemoteControl remote in _remotes)
                {
                    bool saved = remote.Save(UserSettingsPath); // Save remote to file.
                    // For example with three remotes where the second fails to save, entries
                    // Remote0 and Remote1 are written and the count is 2.
                    if (saved && File.Exists(Path.Combine(UserSettingsPath, remote.RemoteFileName)))
                    {
                        // Only remember the remote if it could be saved.
                        settings.SetKeyValue(XmlSectionRemotePrefix + numRemotes, XmlKeyFilename, remote.RemoteFileName);
                        numRemotes++;
                    }
                }

                settings.SetKeyValue(XmlSectionRemoteSettings, XmlKeyNumRemotes, numRemotes.ToString(CultureInfo.InvariantCulture));
                settings.Save();
                File.Delete(savePath);
                File.Move(savePath + ".temp", savePath);
            }
            catch (Exception ex)
            {
                ExceptionHandler.ShowException(ex);
            }
        }

        public void LoadRemotes()
        {
            string remoteFile = Path.Combine(UserSettingsPath, RemoteListBasename);
            if (!File.Exists(remoteFile))
                return;

            // The list is replaced only once the file is known to exist; a missing file leaves the
            // current remotes untouched.
            _remotes = new List<RemoteControl>();
            var settings = new XmlSettings(remoteFile);

            // Unlike the save methods there is no exception handling here, so anything thrown
            // reaches the caller.
            int numRemotes = settings.GetIntegerKeyValue(XmlSectionRemoteSettings, XmlKeyNumRemotes, 0);
            for (int i = 0; i < numRemotes; i++)
            {
                string file = settings.GetKeyValue(XmlSectionRemotePrefix + i, XmlKeyFilename, null);
                // Entries without a file name or whose file is gone are skipped, so fewer remotes
                // can load than the stored count.
                if (file != null && File.Exists(Path.Combine(UserSettingsPath, file)))
                {
                    AddRemote(new RemoteControl(UserSettingsPath, file));
                }
            }
        }


        public void AddRemote(RemoteControl remote)
        {
            _remotes.Add(remote);
        }

        public int GetRemoteCount()
        {
            return _remotes.Count;
        }

        public void UpdateRemoteAt(int index, RemoteControl remote)
        {
            // A null remote or an out-of-range index is ignored without any signal to the caller.
            if (remote != null && index >= 0 && index < _remotes.Count)
            {
                _remotes[index] = remote;
            }
        }

        public void RemoveRemoteAt(int index)
        {
            if (index >= 0 && index < _remotes.Count)
            {
                _remotes.RemoveAt(index);
            }
        }

        public RemoteControl GetRemoteAtPos(int index)
        {
            if (index < 0 || index >= _remotes.Count)
                return null;

            return _remotes[index];
        }

        public RemoteControl GetRemoteByName(string remoteName)
        {
            foreach (RemoteControl remote in _remotes)
            {
                // Exact, case-sensitive comparison returning the first match;
                // RemoteWithSameCleanedNameExist is the looser check.
                if (remote.RemoteName == remoteName)
                    return remote;
            }
            return null;
        }

        public RemoteControl GetRemoteByGUID(string remoteGuid)
        {
            if (remoteGuid == null)
                return null;

            foreach (RemoteControl remote in _remotes)
            {
                if (remote.RemoteGUID == remoteGuid)
                    return remote;
            }

            return null;
        }

        public bool RemoteWithSameCleanedNameExist(string remoteName)
        {
            // Both sides are cleaned, so "TV  Remote" and "tv remote" count as the same name.
            remoteName = CleanName(remoteName);

            foreach (RemoteControl remote in _remotes)
            {
                if (CleanName(remote.RemoteName) == remoteName)
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Moves the remote up or down combolist
        /// Index arghuments are used for the moved item and the one directly above it.
        /// </summary>
        public bool MoveRemoteUp(int pos)
        {
            // Index 0 cannot move up; with three remotes, pos 2 swaps with pos 1 and returns true.
            if (pos < 1 || pos >= _remotes.Count)
                return false;

            RemoteControl tmp = _remotes[pos - 1];
            _remotes[pos - 1] = _remotes[pos];
            _remotes[pos] = tmp;
            return true;
        }

        public bool MoveRemoteDown(int pos)
        {
            // The last index cannot move down; with three remotes, pos 1 swaps with pos 2 while
            // pos 2 returns false.
            if (pos < 0 || pos >= _remotes.Count - 1)
                return false;

            RemoteControl tmp = _remotes[pos + 1];
            _remotes[pos + 1] = _remotes[pos];
            _remotes[pos] = tmp;
            return true;
        }


        public int GetUnitCount()
        {
            return _units.Count;
        }

        public IList<TransceiverUnit> GetUnitListCopy()
        {
            // Returns a read-only view over the live list, so later additions and removals show
            // through it.
            return _units.AsReadOnly();
        }

        public IList<TransceiverUnit> GetAllConnectedUnitsList()
        {
            IList<TransceiverUnit> responder = new List<TransceiverUnit>();

            foreach (TransceiverUnit unit in _units)
            {
                // TryToConnect is called on every unit as a side effect; the state is checked only
                // when that call returns true.
                if (unit.TryToConnect() && unit.State == TransceiverState.EnabledAndConnected)
                {
                    responder.Add(unit);
                }
            }
            return responder;
        }

        public TransceiverUnit GetUnitAt(int index)
        {
            if (index < 0 || index >= _units.Count)
                return null;

            return _units[index];
        }

        public void AddUnit(TransceiverUnit unit, int index = -1)
        {
            // A null unit or one without an ID is ignored, since the ID is the dictionary key.
            if (unit == null || unit.UnitID == null)
                return;

            // The default -1 appends; index equal to Count also appends through Insert, and any
            // larger index falls back to Add.
            if (index >= 0 && index <= _units.Count)
            {
                _units.Insert(index, unit);
            }
            else
            {
                _units.Add(unit);
            }
            _unitDict[unit.UnitID] = unit;
        }

        public void RemoveUnitAt(int index)
        {
            if (index < 0 || index >= _units.Count)
                return;

            TransceiverUnit unit = _units[index];
            // The unit is disconnected before it leaves both collections.
            unit.Disconnect();
            _unitDict.Remove(unit.UnitID);
            _units.RemoveAt(index);
        }

        public TransceiverUnit GetUnitByName(string unitId)
        {
            // The null check is needed because Dictionary throws on a null key.
            if (unitId == null || !_unitDict.ContainsKey(unitId))
            {
                return null;
            }
            return _unitDict[unitId];
        }

        public void DisconnectAllUnits()
        {
            foreach (TransceiverUnit unit in _units)
            {
                unit.Disconnect();
            }
        }


        public TransceiverUnit FindBestUnitForRemote(RemoteControl remote)
        {
            if (remote == null)
                return null;

            return FindBestUnitForIdentifiers(remote.UnitName, remote.ModelName);
        }

        public TransceiverUnit FindBestUnitForIdentifiers(string unitId, string modelId)
        {
            // A remote's own unit wins unless it is disabled; for example if its unit is disabled,
            // the first other non-disabled unit in list order with the same model ID is returned,
            // or null when none exists.
            TransceiverUnit unit = GetUnitByName(unitId);
            if (unit != null && unit.State != TransceiverState.Disabled)
            {
                return unit;
            }

            // Find a unit of the correct model.
            foreach (TransceiverUnit candidate in _units)
            {
                if (candidate == null || candidate.State == TransceiverState.Disabled)
                    continue;

                if (candidate.Model.ModelInformation.ModelID == modelId)
                {
                    return candidate;
                }
            }

            return null;
        }




        private void LoadLegacyConfig()
        {
            // Load the configured available units
            var settings = new XmlSettings(Path.Combine(UserSettingsPath, LegacySettingsBasename));

            foreach (ITransceiverModelInformation model in IRDocument.SupportedModels.Values)
            {
                // Only units marked with the value "1" in the legacy section are created.
                if (settings.GetKeyValue(LegacySectionCurrentAvailableUnits, model.ModelID, null) == "1")
                {
                    int comport = settings.GetIntegerKeyValue(LegacySectionComPorts, model.ModelID, -1);
                    if (!model.UsesComPort || (comport != -1 && !IsComportInUse(comport)))
                    {
                        // One unit per model, named by model ID with "_0", so model "Gewa" becomes
                        // unit "Gewa_0".
                        string instanceName = model.ModelID + "_0";
                        ITransceiverModel instance = model.CreateModelInstance(false);
                        TransceiverUnit unit = new TransceiverUnit(instanceName, instance);
                        unit.ComPort = comport;
                        unit.IsBuiltin = false;

                        AddUnit(unit);
                    }
                }
            }

            _logging = settings.GetIntegerKeyValue(LegacySectionLogging, LegacyKeyLogEnabled, 0) == 1;
            UpdateLoggingFilenames();
        }

        private void LoadLegacyRemotes()
        {
            foreach (string modelName in LegacyModels)
            {
                string targetDir = Path.Combine(UserSettingsPath, modelName);
                try
                {
                    if (!Directory.Exists(targetDir))
                    {
                        continue;
                    }

                    DirectoryInfo dirInfo = new DirectoryInfo(targetDir);

                    // Search for and add the new-style .cms files to remote list
                    foreach (FileInfo file in dirInfo.GetFiles("*." + RemoteControl.REMOTE_CONTROL_FILE_EXTENSION))
                    {
                        try
                        {
                            // The file name is stored relative to the user settings path,
                            // including the model folder.
                            RemoteControl remote = new RemoteControl(UserSettingsPath, Path.Combine(modelName, file.Name));
                            _remotes.Add(remote);
                        }
                        catch (Exception ex)
                        {
                            // A remote that fails to load is reported and skipped; the other files
                            // are still read.
                            ExceptionHandler.ShowException(ex);
                        }
                    }

                    //search for legacy .irman files
                    foreach (FileInfo file in dirInfo.GetFiles("*." + RemoteControl.REMOTE_CONTROL_FILE_EXTENSION_OLD))
                    {
                        // Files in the older extension are reported only and never added to the
                        // list.
                        ExceptionHandler.ShowErrorDialog("Old file format for remotes not converted yet: " + file.FullName);
                    }
                }
                catch (Exception ex)
                {
                    // An error at folder level ends the search in that folder only; the remaining
                    // model folders are still searched.
                    ExceptionHandler.ShowException(ex);
                }
            }
        }

        public void BindRemotesToUnits()
        {
          foreach (RemoteControl remote in _remotes)
          {
            // Remotes that already name a unit are left alone, even if that unit no longer exists.
            if (String.IsNullOrEmpty(remote.UnitName))
            {
              foreach (TransceiverUnit unit in _units)
              {
                // Takes the first unit in list order whose model ID matches, whatever its state; a
                // remote with no matching unit stays unbound.
                if (unit.Model.ModelInformation.ModelID == remote.ModelName)
                {
                  remote.UnitName = unit.UnitID;
                  break;
                }
              }
            }
          }
        }

        private void UpdateLoggingFilenames()
        {
            // With logging off nothing is changed, and units added after this call receive no log
            // filename.
            if (!_logging)
            {
                return;
            }

            foreach (TransceiverUnit unit in _units)
            {
                // Each log file sits in the program settings path and is named after the unit ID,
                // for example "Gewa_0.log".
                unit.Model.SetLogFilename(Path.Combine(_programSettingsPath, unit.UnitID + ".log"));
            }
        }

        private bool IsComportInUse(int comport)
        {
            // Every configured unit counts here, enabled or not.
            return _units.Any(unit => unit.ComPort == comport);
        }

        internal void HandleDeviceChange(bool removal)
        {
            foreach (TransceiverUnit unit in _units)
            {
                // Only units whose model is a GewaModel react to device arrival or removal.
                GewaModel gewa = unit.Model as GewaModel;
                if (gewa != null)
                {
                    gewa.CheckConnectionAfterDeviceChange(removal);
                }
            }
        }
    }
}
