using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Settings;
using LanriNia.Communicator.Utilities.Files;

namespace LanriNia.Communicator.IRPlugin
{

    /// <summary>
    /// A class representing a remote control unit.
    /// </summary>
    public class RemoteControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteControl"/> class.
        /// </summary>
        public RemoteControl()
        {
            // A new remote starts with no buttons and a fresh GUID; name, unit, model and file
            // name stay null until set.
            _remoteButtons = new List<RemoteButton>();
            _remoteGUID = System.Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Repeat count used for a button whose file entry has no repeat key, both here and when
        /// reading the old Tira2 format.
        /// </summary>
        public static int DEFAULT_REPEAT_COUNT = 3;
        /// <summary>
        /// File extension for Infrared remote control.
        /// </summary>
        public static string REMOTE_CONTROL_FILE_EXTENSION = "xml";
        /// <summary>
        /// File extension for Infrared remote control from Communicator 3.
        /// </summary>
        public static string REMOTE_CONTROL_FILE_EXTENSION_OLD = "rcf";

        /// <summary>
        /// A constant containing a text that will be inportant at verification of Remote file.
        /// </summary>
        private const string REMOTE_FILE_WATER_MARK = "VikingRemote";

        /// <summary>
        /// The current remote control format version.
        /// </summary>
        private const string CURRENT_FORMAT_VERSION = "1.1";

        /// <summary>
        /// Internal button group prefix for settings.
        /// </summary>
        private const string SECTION_BUTTON = "Button";

        /// <summary>
        /// The name of the section that contains settings that cover whole object.
        /// </summary>
        private const string SECTION_CONTENT = "Content";

        /// <summary>
        /// Key used to store remote control name.
        /// </summary>
        private const string KEY_REMOTE_CONTROL_NAME = "Remote_Name";

        /// <summary>
        /// Older files may lack this key; the loading constructor then generates a new GUID, which
        /// stays with the remote only once it is saved again.
        /// </summary>
        private const string KEY_REMOTE_CONTROL_GUID = "Remote_GUID";

        /// <summary>
        /// Key used to store remote control format version.
        /// </summary>
        private const string KEY_FORMAT_VERSION = "Version";

        /// <summary>
        /// A key containing a text that will be inportant at verification of Remote file.
        /// </summary>
        private const string KEY_WATER_MARK = "Water_Mark";

        /// <summary>
        /// Non restricted number with button count.
        /// </summary>
        private const string KEY_BUTTON_COUNT = "Button_Count";

        /// <summary>
        /// Non restricted number with data value count count.
        /// </summary>
        private const string KEY_BUTTON_DATA_COUNT = "Button_Data_Count";

        /// <summary>
        /// Key used to store the model name.
        /// </summary>
        private const string KEY_UNIT_NAME = "Unit_Name";

        /// <summary>
        /// Note the pairing in both load and save: KEY_UNIT_NAME holds the model name and this key
        /// holds the unit name.
        /// </summary>
        private const string KEY_REAL_UNIT_NAME = "Real_Unit_Name";
        
        /// <summary>
        /// The name of the current button.
        /// </summary>
        private const string KEY_BUTTON_NAME = "Name";
        /// <summary>
        /// Older files may lack a button GUID; the button is then created with a null GUID and
        /// GetButtonByGUID cannot find it.
        /// </summary>
        private const string KEY_BUTTON_GUID = "GUID";

        /// <summary>
        /// When a button has no model key, loading falls back to the remote's model name.
        /// </summary>
        private const string KEY_BUTTON_MODEL = "Model";

        /// <summary>
        /// Missing repeat keys fall back to DEFAULT_REPEAT_COUNT.
        /// </summary>
        private const string KEY_BUTTON_REPEAT = "Repeat";

        /// <summary>
        /// The value of the current number.
        /// </summary>
        /// <remarks>It will be augmented by number of button to got usefull name.</remarks>
        private const string KEY_BUTTON_DATA_VALUE = "Value";

        /// <summary>
        /// The remote control name that is displayed to the user.
        /// </summary>
        private string _remoteName;
        /// <summary>
        /// The GUID of the remote control.
        /// </summary>
        /// <remarks>GUID must not be edited anytime again if given once.</remarks>
        private string _remoteGUID;

        /// <summary>
        /// The name of the unit.
        /// </summary>
        private string _unitName;

        /// <summary>
        /// The name of the model.
        /// </summary>
        private string _modelName;

        /// <summary>
        /// Order matters: it is the saved order (Button1, Button2, ...) and the order shown and
        /// moved by the Move methods.
        /// </summary>
        private List<RemoteButton> _remoteButtons;

        /// <summary>
        /// Full file name to stored and openen remote control.
        /// </summary>
        private string _remoteFileName;

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteControl"/> class.
        /// </summary>
        public RemoteControl(string remoteBasePath, string remoteFileName)
        {
            _remoteButtons = new List<RemoteButton>();
            // The file name is kept even when the file is missing or invalid, so a later Save
            // writes to this same name instead of generating a new one.
            _remoteFileName = remoteFileName;

            if (File.Exists(Path.Combine(remoteBasePath, _remoteFileName)) == false)
            {
                // Missing file: the remote stays empty with null name and null GUID, unlike the
                // parameterless constructor.
                return;
            }

            var fileSettigns = new XmlSettings(Path.Combine(remoteBasePath, _remoteFileName));
            // the file is saved through Save method only, so it already contains the following values
            //   -  the water mark
            //   -  Remote Name
            //   -  the button count
            //   -  and data for each button

            if (fileSettigns.GetKeyValue(SECTION_CONTENT, KEY_WATER_MARK) != REMOTE_FILE_WATER_MARK)
            {
                // the file is not valid remote control file
                return;
            }
            // Unit and model are read from swapped-looking keys on purpose; Save writes them the
            // same way, so changing one side alone breaks round trips.
            _unitName = fileSettigns.GetKeyValue(SECTION_CONTENT, KEY_REAL_UNIT_NAME);
            _modelName = fileSettigns.GetKeyValue(SECTION_CONTENT, KEY_UNIT_NAME);

            _remoteName = fileSettigns.GetKeyValue(SECTION_CONTENT, KEY_REMOTE_CONTROL_NAME);
            // Only a missing key (null) triggers a new GUID below; an empty stored GUID is kept as
            // is.
            _remoteGUID = fileSettigns.GetKeyValue(SECTION_CONTENT, KEY_REMOTE_CONTROL_GUID);

            if (_remoteGUID == null)
            {
                // for remote controls which doesn't have GUID yet
                _remoteGUID = System.Guid.NewGuid().ToString();
            }
            // An empty name falls back to the file name without extension, e.g. "Living Room.xml"
            // gives "Living Room".
            if (string.IsNullOrEmpty(_remoteName))
            {
                // The "name" tag must contain value specified using Save method
                // probably somebody copied the file from another remote
                // so we are going to use file name instead of remote name
                _remoteName = new FileString(_remoteFileName).GetShortFileNameNoExt();
            }

            // open all buttons
            int buttonCount = fileSettigns.GetIntegerKeyValue(SECTION_CONTENT, KEY_BUTTON_COUNT, 0);
            // Button sections are numbered from 1, matching Save; a count larger than the stored
            // sections just yields unnamed entries that are skipped below.
            for (int i = 1; i <= buttonCount; i++)
            {
                // Example: the third button is read from section "Button3".
                string groupName = SECTION_BUTTON + i.ToString();

                // if no signal representation was specified, we will use ModelName instead.
                var irData = new IRSignal(fileSettigns.GetKeyValue(groupName, KEY_BUTTON_MODEL, this._modelName));
                string btname = fileSettigns.GetKeyValue(groupName, KEY_BUTTON_NAME);
                string btGUID = fileSettigns.GetKeyValue(groupName, KEY_BUTTON_GUID);
                int repeat = fileSettigns.GetIntegerKeyValue(groupName, KEY_BUTTON_REPEAT, DEFAULT_REPEAT_COUNT);
                int dataCount = fileSettigns.GetIntegerKeyValue(groupName, KEY_BUTTON_DATA_COUNT, 0);

                // Data keys are also 1-based: "Value1", "Value2", ...; empty or missing values are
                // skipped, so the signal may end up with fewer values than dataCount.
                for (int k = 1; k <= dataCount; k++)
                {
                    // each string is stored in a separate key
                    string tempValue = fileSettigns.GetKeyValue(groupName, KEY_BUTTON_DATA_VALUE + k.ToString());

                    if (string.IsNullOrEmpty(tempValue) == false)
                    {
                        irData.AddValue(tempValue);
                    }
                }

                // Buttons without a name are dropped, which also discards their signal data.
                if (string.IsNullOrEmpty(btname) == false)
                {
                    CreateAndAddButton(btname, btGUID, irData, repeat);
                }
            }
        }

        /// <summary>
        /// Copy constructor: buttons are duplicated through the RemoteButton copy constructor, so
        /// edits to the copy's list do not reorder or remove the source's buttons.
        /// </summary>
        public RemoteControl(RemoteControl control)
        {
            _remoteFileName = control._remoteFileName;
            _remoteName = control._remoteName;
            _remoteGUID = control._remoteGUID;
            _unitName = control._unitName;
            _modelName = control._modelName;
            _remoteButtons = new List<RemoteButton>();
            for (var i = 0; i < control.ButtonCount; i++)
            {
                var button = new RemoteButton(control.GetAt(i));
                _remoteButtons.Add(button);
            }
        }

        /// <summary>
        /// Gets or sets the name of the model.
        /// </summary>
        /// <value>The name of the model.</value>
        public string ModelName
        {
            get { return _modelName; }
            set { _modelName = value; }
        }

        /// <summary>
        /// Gets or sets the name of the unit (possibly separate from the model name).
        /// </summary>
        public string UnitName
        {
            get { return _unitName; }
            set { _unitName = value; }
        }

        /// <summary>
        /// Gets or sets the remote control's name.
        /// </summary>
        public string RemoteName
        {
            get { return _remoteName; }
            set { _remoteName = value; }
        }

        /// <summary>
        /// Gets the remote control's GUID.
        /// </summary>
        public string RemoteGUID
        {
            get { return _remoteGUID; }
        }

        /// <summary>
        /// Gets or sets the file name of the remote control.
        /// </summary>
        public string RemoteFileName
        {
            get { return _remoteFileName; }
            set { _remoteFileName = value; }
        }

        /// <summary>
        /// Returns total number of button in remote control.
        /// </summary>
        /// <value>The number of buttons.</value>
        public int ButtonCount
        {
            get { return _remoteButtons.Count; }
        }

        /// <summary>
        /// Gets the <see cref="RemoteButton"/> at the specified index.
        /// </summary>
        public RemoteButton GetAt(int index)
        {
            // Out-of-range indexes return null rather than throwing.
            if ((index >= 0) && (index < ButtonCount))
            {
                return _remoteButtons[index];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Removes all buttons from remote control
        /// </summary>
        public void RemoveAll()
        {
            if (_remoteButtons.Count > 0)
            {
                // Empty-list guard only avoids a no-op call; the result equals Clear.
                _remoteButtons.RemoveRange(0, _remoteButtons.Count);
            }
        }

        /// <summary>
        /// Adds a button to the specified position
        /// </summary>
        /// <param name="index">The position.</param>
        /// <param name="rb">The button.</param>
        public void AddButtonAt(int index, RemoteButton rb)
        {
            // Throws if index is outside 0..ButtonCount, unlike GetAt and UpdateAt.
            _remoteButtons.Insert(index, rb);
        }

        /// <summary>
        /// Adds the button.
        /// </summary>
        /// <param name="rb">The rb.</param>
        public void AddButton(RemoteButton rb)
        {
            _remoteButtons.Add(rb);
        }

        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <param name="rb">The rb.</param>
        /// <returns><value>-1</value> if not found.</returns>
        public int GetIndex(RemoteButton rb)
        {
            for (int i = 0; i < _remoteButtons.Count; i++)
            {
                // Uses RemoteButton.Equals, so the match depends on how that type defines
                // equality; the first match wins.
                if (rb.Equals(_remoteButtons[i]))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Removes the button.
        /// </summary>
        /// <param name="rb">The rb.</param>
        public void RemoveButton(RemoteButton rb)
        {
            int pos = GetIndex(rb);

            if (pos != -1)
            {
                _remoteButtons.RemoveAt(pos);
            }
        }

        /// <summary>
        /// Removes the button at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        public void RemoveAt(int index)
        {
            // Throws on an out-of-range index; RemoveButton is the tolerant variant.
            _remoteButtons.RemoveAt(index);
        }

        /// <summary>
        /// Replaces the button at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="button">The button.</param>
        public void UpdateAt(int index, RemoteButton button)
        {
            // Null buttons and bad indexes are ignored silently.
            if ((button != null) && (index >= 0) && (index < _remoteButtons.Count))
            {
                _remoteButtons[index] = button;
            }
        }

        /// <summary>
        /// Moves the button up.
        /// </summary>
        /// <param name="pos">The position.</param>
        /// <returns></returns>
        public bool MoveButtonUp(int pos)
        {
            // Position 0 cannot move up; returns false so callers can keep selection unchanged.
            if ((pos >= 1) && (pos < _remoteButtons.Count))
            {
                RemoteButton rb = _remoteButtons[pos - 1];
                _remoteButtons[pos - 1] = _remoteButtons[pos];
                _remoteButtons[pos] = rb;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Moves the button down.
        /// </summary>
        /// <param name="pos">The position.</param>
        /// <returns></returns>
        public bool MoveButtonDown(int pos)
        {
            // The last position cannot move down.
            if ((pos >= 0) && (pos < _remoteButtons.Count - 1))
            {
                RemoteButton rb = _remoteButtons[pos + 1];
                _remoteButtons[pos + 1] = _remoteButtons[pos];
                _remoteButtons[pos] = rb;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Loading from a file is not supported; always returns false.
        /// </summary>
        /// <param name="fullFileName">Name of the file.</param>
        public bool Load(string fullFileName)
        {
            return false;
        }

        /// <summary>
        /// Loads the from Tira2 old format.
        /// </summary>
        public bool LoadFromTira2OldFormat(string fullFileName)
        {
            if (File.Exists(fullFileName))
            {
                FileString fileString = new FileString(fullFileName);
                this.RemoteName = fileString.GetShortFileNameNoExt();

                this.RemoveAll();
                IniReader reader = new IniReader(fullFileName);
                int count;
                string tmp;
                count = reader.ReadInteger(@"Count", @"Button Count", 0);

                for (int i = 0; i < count; i++)
                {
                    // Each signal uses the current _modelName, which may still be null for a
                    // remote built by the parameterless constructor.
                    var irData = new IRSignal(_modelName);
                    string section = "Button " + (i + 1).ToString();
                    // "465783221" is a sentinel default meaning the Name key is absent; such
                    // buttons are skipped below.
                    tmp = reader.ReadString(section, KEY_BUTTON_NAME, "465783221");
                    string tempvalue = reader.ReadString(section, "Data", "");

                    var irToIr64 = new OldTira64BitFormat();
                    // Old Tira2 data is translated before storing so it matches the current signal
                    // value format.
                    tempvalue = irToIr64.Translate(tempvalue);
                    irData.AddValue(tempvalue);

                    int repeat = reader.ReadInteger(section, KEY_BUTTON_REPEAT, DEFAULT_REPEAT_COUNT);
                    if (tmp != "465783221")
                    {
                        CreateAndAddButton(tmp, null, irData, repeat);
                    }
                }
                // Returns true whenever the file exists, even when it contained no buttons.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        /// <param name="directory">The directory where to save the RC.</param>
        public void SaveWithDefaultName(string directory)
        {

        }

        /// <summary>
        /// Only assigns a name when none is set yet, so a loaded or already saved remote keeps its
        /// file.
        /// </summary>
        public void CreateDefaultFileName(string remoteBasePath)
        {
            if (!string.IsNullOrWhiteSpace(_remoteFileName))
                return;

            // MAKING NEW FILENAME
            StringBuilder buff = new StringBuilder();

            // candidate for file name from VALID CHARACTER OF THE REMOTE NAME
            string candidFileName, fileName;
            // Example: "TV / Sat #1" becomes "TV  Sat 1" since only letters, digits and spaces
            // survive.
            foreach (char character in _remoteName ?? string.Empty)
            {
                // copy only alphanumeric characters and spaces to the buffer
                if (char.IsLetterOrDigit(character) || (character == ' '))
                {
                    buff.Append(character);
                }
            }
            candidFileName = buff.ToString();
            // A name of only symbols or spaces falls back to "Remote Control".
            if (string.IsNullOrWhiteSpace(candidFileName))
            {
                // no valid characters so we will use default name
                candidFileName = "Remote Control";
            }
            fileName = candidFileName + "." + RemoteControl.REMOTE_CONTROL_FILE_EXTENSION;

            // TEST FILE NAME FOR EXISTENCE
            if (!File.Exists(Path.Combine(remoteBasePath, fileName)))
            {
                // name doesnt exist so save for this
                _remoteFileName = fileName;
                return;
            }

            // Tries "Name 1.xml" through "Name 99.xml" before falling back to a GUID suffix.
            for (int i = 1; i < 100; ++i)
            {
                // try simple enumeration so the name looks more natural
                fileName = candidFileName + " " + i + "." + RemoteControl.REMOTE_CONTROL_FILE_EXTENSION;
                if (!File.Exists(Path.Combine(remoteBasePath, fileName)))
                {
                    // the file doesnt exist so try this name
                    _remoteFileName = fileName;
                    return;
                }
            }
            // no free file name was found in 100 RC's so just use GUID
            _remoteFileName = candidFileName + " " + System.Guid.NewGuid().ToString() + "." + RemoteControl.REMOTE_CONTROL_FILE_EXTENSION;
        }
        
        /// <summary>
        /// Must assign the file name before building the settings path, otherwise the path would be
        /// built from a null name for a new remote.
        /// </summary>
        public bool Save(string remoteBasePath)
        {
            CreateDefaultFileName(remoteBasePath);
            XmlSettings fileSettigns = new XmlSettings(Path.Combine(remoteBasePath, _remoteFileName));

            try
            {
                fileSettigns.SetKeyValue(SECTION_CONTENT, KEY_WATER_MARK, REMOTE_FILE_WATER_MARK);
                fileSettigns.SetKeyValue(SECTION_CONTENT, KEY_UNIT_NAME, _modelName);
                fileSettigns.SetKeyValue(SECTION_CONTENT, KEY_REAL_UNIT_NAME, _unitName);

                fileSettigns.SetKeyValue(SECTION_CONTENT, KEY_REMOTE_CONTROL_NAME, _remoteName);
                fileSettigns.SetKeyValue(SECTION_CONTENT, KEY_REMOTE_CONTROL_GUID, _remoteGUID);
                fileSettigns.SetKeyValue(SECTION_CONTENT, KEY_FORMAT_VERSION, CURRENT_FORMAT_VERSION);
                // Count and sections are written 1-based to match the loading constructor.
                fileSettigns.SetKeyValue(SECTION_CONTENT, KEY_BUTTON_COUNT, _remoteButtons.Count.ToString());

                for (int i = 0; i < _remoteButtons.Count; i++)
                {
                    string groupName = SECTION_BUTTON + (i + 1).ToString();

                    fileSettigns.SetKeyValue(groupName, KEY_BUTTON_NAME, _remoteButtons[i].Name);
                    fileSettigns.SetKeyValue(groupName, KEY_BUTTON_GUID, _remoteButtons[i].GUID);
                    fileSettigns.SetKeyValue(groupName, KEY_BUTTON_REPEAT, _remoteButtons[i].RepeatCount.ToString());
                    if (_remoteButtons[i].IRData == null)
                    {
                        // A button without IR data writes no model key, so on load it inherits the
                        // remote's model name.
                        fileSettigns.SetKeyValue(groupName, KEY_BUTTON_DATA_COUNT, "0");
                    }
                    else
                    {
                        fileSettigns.SetKeyValue(groupName, KEY_BUTTON_MODEL, _remoteButtons[i].IRData.ModelID);
                        fileSettigns.SetKeyValue(groupName, KEY_BUTTON_DATA_COUNT, _remoteButtons[i].IRData.Values.Count.ToString());
                        int counter = 0;
                        // saving each value from the array
                        foreach (string irDataVal in _remoteButtons[i].IRData.Values)
                        {
                            counter++;
                            fileSettigns.SetKeyValue(groupName, KEY_BUTTON_DATA_VALUE + counter.ToString(), irDataVal);
                        }
                    }
                }

                // Only IOException is turned into false; other exceptions propagate to the caller.
                fileSettigns.Save();
            }
            catch (IOException)
            {
                return false;
            }

            return true;
        }



        /// <summary>
        /// Gets a button associated with this name
        /// </summary>
        /// <param name="name"></param>
        /// <returns>The real button or null.</returns>
        public RemoteButton GetButtonByName(string name)
        {
            for (int i = 0; i < _remoteButtons.Count; i++)
            {
                // Exact, case-sensitive match; the first button with that name wins when names
                // repeat.
                if (_remoteButtons[i].Name == name)
                {
                    return _remoteButtons[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Gets a button associated with this GUID
        /// </summary>
        /// <param name="GUID"></param>
        /// <returns>The real button or null.</returns>
        public RemoteButton GetButtonByGUID(string GUID)
        {
            // A null GUID never matches, even against buttons whose GUID is also null.
            if (GUID == null) return null;

            for (int i = 0; i < _remoteButtons.Count; i++)
            {
                if (_remoteButtons[i].GUID == GUID)
                {
                    return _remoteButtons[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Determinates whether a button with same cleaned name exists
        /// </summary>
        /// <param name="buttonName"></param>
        /// <returns></returns>
        public bool ButtonWithSameCleanedNameExist(string buttonName)
        {
            // Clean the name so the comparison will be made with invalid characters and trailing spaces removed.
            buttonName = Configuration.CleanName(buttonName);
            // Compare cleaned button names
            foreach (RemoteButton button in _remoteButtons)
            {
                // Both sides are cleaned with the same rule, so names that differ only in removed
                // characters or trailing spaces count as duplicates.
                string checkedName = Configuration.CleanName(button.Name);
                if (checkedName == buttonName)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Casts the object into string representation
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return _remoteName;
        }

        /// <summary>
        /// Creates and adds new RemoteButton.
        /// </summary>
        /// <param name="name">Name of the button.</param>
        /// <param name="irData">IR signal.</param>
        /// <param name="repeat">Repeat count.</param>
        private void CreateAndAddButton(string name, string GUID, IRSignal irData, int repeat)
        {
            RemoteButton rb = new RemoteButton( name, GUID, irData, repeat);
            _remoteButtons.Add(rb);
        }

        /// <summary>
        /// Combina a name-value pair in a line.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private string GetINILine(string name, string value)
        {
            return name + "=" + value;
        }
    }
}
