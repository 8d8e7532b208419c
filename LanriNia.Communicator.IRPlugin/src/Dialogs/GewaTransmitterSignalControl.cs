/*
 * Lets the user pick a non-builtin Gewa transceiver unit, a level, a Gewa button and a repeat
 * count for an IR command, and send it as a test. PopulateUnitComboBox rebuilds the unit list from
 * the document's config. Selecting a unit fires _transmitterComboBox_SelectedIndexChanged, which
 * fills the level, button and repetition lists and enables the controls, or calls DisableControls
 * when the unit is unusable. The chosen values live in the private fields behind the read-only
 * properties, and the selection and Leave handlers keep them current. SetParams seeds those fields
 * before the lists are rebuilt, so earlier choices are selected again when they still exist.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LanriNia.Communicator.IRPlugin.Dialogs
{
    public class GewaTransmitterSignalControl : UserControl, ISendIrCommandControl
    {
        /// <summary>
        /// Repeat counts offered in the repetitions list, each shown through
        /// AddEditSignalDialog.GetDescriptionForTransmitTimes; the box stays editable, so other
        /// values can also be typed.
        /// </summary>
        public static int[] TransmitTimesArray = {0, 1, 2, 3, 5, 10, 20, 40, 100};

        private readonly IRDocument _document;
        private readonly Button _okButton;
        /// <summary>
        /// Unit behind the current selection; null when nothing usable is selected, which the
        /// button handlers check.
        /// </summary>
        private TransceiverUnit _currentUnit;

        private Button _manageGewaButton;
        private System.ComponentModel.IContainer components;
        private Button _testIrButton;
        private ComboBox _transmitterComboBox;
        private ComboBox _levelComboBox;
        private ComboBox _gewaButtonComboBox;
        private Label _transmitterLabel;
        private Label _levelLabel;
        private Label _gewaButtonLabel;
        private Label _repetitionsLabel;
        private ComboBox _repetitionsComboBox;
        private string _unitName;
        private string _modelName;
        /// <summary>
        /// Zero-based level; -1 means none chosen, which makes the test button do nothing.
        /// </summary>
        private int _level = -1;
        private string _button;
        /// <summary>
        /// Reset to 3 when a typed count is above 255; a test send also uses 3 in place of 0.
        /// </summary>
        private int _repeatCount = 3;
        private Button _irHardwareSettingsButton;

        public string UnitName
        {
            get { return _unitName; }
        }

        public string ModelName
        {
            get { return _modelName; }
        }

        public int Level
        {
            get { return _level; }
        }

        public string Button
        {
            get { return _button; }
        }

        public int RepeatCount
        {
            get { return _repeatCount; }
        }

        public GewaTransmitterSignalControl(IRDocument document, Button okButton)
        {
            // Must run before PopulateUnitComboBox, which uses the combo boxes created here.
            InitializeComponent();

            _document = document;
            _okButton = okButton;
            PopulateUnitComboBox();
        }

        public void SetParams(string unitName, string modelName, int level, string button, int repeatCount)
        {
            _unitName = unitName;
            _modelName = modelName;
            _level = level;
            _button = button;
            _repeatCount = repeatCount;

            // Rebuilding the list selects the given unit again, and through the selection handler
            // its level, button and count.
            PopulateUnitComboBox();
        }

        public void OnControlBecomesActive()
        {
            PopulateUnitComboBox();
        }

        /// <summary>
        /// Rebuilds the unit list. When identifiers are set but match no usable unit, a placeholder
        /// string goes first. Because it is not a TransceiverUnit, the fallback selection of index
        /// 0 lands on it, and the selection handler disables the rest instead of switching to some
        /// other unit.
        /// </summary>
        private void PopulateUnitComboBox()
        {
            _currentUnit = _document.Config.FindBestUnitForIdentifiers(_unitName, _modelName);
            if (_currentUnit == null || _currentUnit.IsBuiltin || !(_currentUnit.Model is GewaModel))
            {
                _currentUnit = null;
            }

            _transmitterComboBox.Items.Clear();                        

            if (_unitName != null || _modelName != null)
            {
                if (_currentUnit == null)
                {
                    _transmitterComboBox.Items.Add(Properties.IRResources.UnrecognizedUnit);
                }
            }

            foreach (TransceiverUnit unit in _document.Config.GetUnitListCopy())
            {
                if (unit.Model is GewaModel && unit.IsBuiltin == false)
                {
                    _transmitterComboBox.Items.Add(unit);
                }
            }

            // Assigning null leaves nothing selected, so the fallback below applies.
            _transmitterComboBox.SelectedItem = _currentUnit;

            if (_transmitterComboBox.Items.Count > 0)  
            {
                _transmitterComboBox.Enabled = true;
                _transmitterLabel.Enabled = true;

                if (_transmitterComboBox.SelectedIndex == -1)
                {
                    _transmitterComboBox.SelectedIndex = 0;
                }
            }
            else
            {
                _transmitterComboBox.Enabled = false;
                _transmitterLabel.Enabled = false;

                // With no units at all, the level, button and repetition controls and the host's
                // OK button are turned off.
                DisableControls();
            }
        }

        /// <summary>
        /// Refreshes the dependent lists for the chosen unit. Each early return leaves everything
        /// disabled, so OK is enabled only when a Gewa unit with levels and buttons is selected.
        /// </summary>
        private void _transmitterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _currentUnit = _transmitterComboBox.SelectedItem as TransceiverUnit;

            if (_currentUnit == null)
            {
                DisableControls();

                return;
            }

            var gewaModel = _currentUnit.Model as GewaModel;

            if (_currentUnit.IsBuiltin || gewaModel == null)
            {
                DisableControls();

                return;
            }

            // The selected unit's identifiers replace the stored ones, so UnitName and ModelName
            // follow the selection.
            _unitName = _currentUnit.UnitID;
            _modelName = _currentUnit.Model.ModelInformation.ModelID;

            var levels = gewaModel.GetLevels();

            if (levels.Length == 0)
            {
                DisableControls();

                return;
            }

            // populate level combobox
            _levelComboBox.Items.Clear();

            foreach (var level in levels)
            {
                _levelComboBox.Items.Add(level);
            }

            // Setting the selection fires _levelComboBox_SelectedIndexChanged, which rewrites
            // _level from the shown text; with _level at -1 this looks for 0.
            _levelComboBox.SelectedItem = _level + 1; // this is the 1 based level sent to users

            if (_levelComboBox.SelectedIndex == -1)
            {
                _levelComboBox.SelectedIndex = 0;
            }

            var gewaButtons = gewaModel.GetButtons();

            if (gewaButtons.Length == 0)
            {
                DisableControls();

                return;
            }

            // populate gewa buttons combobox
            _gewaButtonComboBox.Items.Clear();

            foreach (var gewaButton in gewaButtons)
            {
                _gewaButtonComboBox.Items.Add(gewaButton);
            }

            // Keeps the earlier button when the model still lists it; otherwise the first button
            // is taken, and _button is updated by the selection handler.
            _gewaButtonComboBox.SelectedItem = _button;

            if (_gewaButtonComboBox.SelectedIndex == -1)
            {
                _gewaButtonComboBox.SelectedIndex = 0;
            }

            _repetitionsComboBox.Items.Clear();

            foreach (var transmitTime in TransmitTimesArray)
            {
                _repetitionsComboBox.Items.Add(AddEditSignalDialog.GetDescriptionForTransmitTimes(transmitTime));
            }

            // Set as text rather than as a selection, so counts outside TransmitTimesArray still
            // show.
            _repetitionsComboBox.Text = AddEditSignalDialog.GetDescriptionForTransmitTimes(_repeatCount);

            _gewaButtonComboBox.Enabled = true;
            _gewaButtonLabel.Enabled = true;
            _levelComboBox.Enabled = true;
            _levelLabel.Enabled = true;
            _repetitionsComboBox.Enabled = true;
            _repetitionsLabel.Enabled = true;
            _testIrButton.Enabled = true;
            _manageGewaButton.Enabled = true;
            _okButton.Enabled = true;
        }

        /// <summary>
        /// Clears the dependent lists as well as disabling them, so no stale level or button stays
        /// selectable.
        /// </summary>
        private void DisableControls()
        {
            _gewaButtonComboBox.Items.Clear();
            _gewaButtonComboBox.Enabled = false;
            _gewaButtonLabel.Enabled = false;

            _levelComboBox.Items.Clear();
            _levelComboBox.Enabled = false;
            _levelLabel.Enabled = false;

            _repetitionsComboBox.Items.Clear();
            _repetitionsComboBox.Enabled = false;
            _repetitionsLabel.Enabled = false;

            _testIrButton.Enabled = false;
            _manageGewaButton.Enabled = false;
            _okButton.Enabled = false;
        }

        private void _repetitionsComboBox_Leave(object sender, EventArgs e)
        {
            // Keeps only digits, so a text like "12 times" yields 12. A text with no digits, or
            // with too many to fit an int, fails to parse and gives 0.
            string clean = new string(_repetitionsComboBox.Text.Where(Char.IsDigit).ToArray());

            int val = 0;
            int.TryParse(clean, out val);
            // After digit stripping the value is never negative, so only values above 255 reach
            // this reset, which is also written back into the box.
            if (val < 0 || val > 255)
            {
                val = 3;
                _repetitionsComboBox.Text = val.ToString();
            }

            _repeatCount = val;
        }

        private void _manageGewaButton_Click(object sender, EventArgs e)
        {
            if (_currentUnit != null && _currentUnit.IsBuiltin == false && _currentUnit.Model is GewaModel)
            {
                _currentUnit.ConfigureDevice();
            }
        }

        private void _testIrButton_Click(object sender, EventArgs e)
        {
            if (_currentUnit == null || _currentUnit.IsBuiltin || !_currentUnit.TryToConnect())
                return; // unit is disconnected or unrecognized

            if (_button == null || _level == -1)
                return; // didnt select anything yet

            // The level goes in as its zero-based number in string form, ahead of the button name.
            var signal = new IRSignal(_currentUnit.Model.ModelInformation.ModelID);
            signal.AddValue(_level.ToString()); // index 0 is our level
            signal.AddValue(_button); // index 1 is our button
            int transmitTimes = _repeatCount;
            // Guards the test so it never passes 0 or more than 255 repetitions.
            if (transmitTimes <= 0 || transmitTimes > 255)
                transmitTimes = 3;

            _document.PushUnitButton(_currentUnit.UnitID, _currentUnit.Model.ModelInformation.ModelID, signal, transmitTimes);
        }

        private void _irHardwareSettingsButton_Click(object sender, EventArgs e)
        {
            _document.ShowConfigureDialog();
            // The settings dialog can add or remove units, so the list is rebuilt afterwards.
            PopulateUnitComboBox();
        }

        /// <summary>
        /// Turns the one-based text back into the zero-based _level: "3" gives 2. Non-numeric text
        /// parses as 0 and gives -1, which counts as no level.
        /// </summary>
        private void _levelComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _level = 0;
            int.TryParse(_levelComboBox.Text, out _level);
            _level--;
        }

        private void _gewaButtonComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _button = _gewaButtonComboBox.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The unit, level and button boxes are drop-down lists, while the repetitions box accepts
        /// typed text, which is why only that box is parsed on Leave.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GewaTransmitterSignalControl));
            this._testIrButton = new System.Windows.Forms.Button();
            this._manageGewaButton = new System.Windows.Forms.Button();
            this._transmitterComboBox = new System.Windows.Forms.ComboBox();
            this._levelComboBox = new System.Windows.Forms.ComboBox();
            this._gewaButtonComboBox = new System.Windows.Forms.ComboBox();
            this._transmitterLabel = new System.Windows.Forms.Label();
            this._levelLabel = new System.Windows.Forms.Label();
            this._gewaButtonLabel = new System.Windows.Forms.Label();
            this._repetitionsLabel = new System.Windows.Forms.Label();
            this._repetitionsComboBox = new System.Windows.Forms.ComboBox();
            this._irHardwareSettingsButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _testIrButton
            // 
            this._testIrButton.Image = global::LanriNia.Communicator.IRPlugin.Properties.Resources.testsignal_small;
            resources.ApplyResources(this._testIrButton, "_testIrButton");
            this._testIrButton.Name = "_testIrButton";
            this._testIrButton.UseVisualStyleBackColor = true;
            this._testIrButton.Click += new System.EventHandler(this._testIrButton_Click);
            // 
            // _manageGewaButton
            // 
            resources.ApplyResources(this._manageGewaButton, "_manageGewaButton");
            this._manageGewaButton.Name = "_manageGewaButton";
            this._manageGewaButton.UseVisualStyleBackColor = true;
            this._manageGewaButton.Click += new System.EventHandler(this._manageGewaButton_Click);
            // 
            // _transmitterComboBox
            // 
            this._transmitterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._transmitterComboBox.FormattingEnabled = true;
            resources.ApplyResources(this._transmitterComboBox, "_transmitterComboBox");
            this._transmitterComboBox.Name = "_transmitterComboBox";
            this._transmitterComboBox.SelectedIndexChanged += new System.EventHandler(this._transmitterComboBox_SelectedIndexChanged);
            // 
            // _levelComboBox
            // 
            this._levelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._levelComboBox.FormattingEnabled = true;
            resources.ApplyResources(this._levelComboBox, "_levelComboBox");
            this._levelComboBox.Name = "_levelComboBox";
            this._levelComboBox.SelectedIndexChanged += new System.EventHandler(this._levelComboBox_SelectedIndexChanged);
            // 
            // _gewaButtonComboBox
            // 
            this._gewaButtonComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._gewaButtonComboBox.FormattingEnabled = true;
            resources.ApplyResources(this._gewaButtonComboBox, "_gewaButtonComboBox");
            this._gewaButtonComboBox.Name = "_gewaButtonComboBox";
            this._gewaButtonComboBox.SelectedIndexChanged += new System.EventHandler(this._gewaButtonComboBox_SelectedIndexChanged);
            // 
            // _transmitterLabel
            // 
            resources.ApplyResources(this._transmitterLabel, "_transmitterLabel");
            this._transmitterLabel.Name = "_transmitterLabel";
            // 
            // _levelLabel
            // 
            resources.ApplyResources(this._levelLabel, "_levelLabel");
            this._levelLabel.Name = "_levelLabel";
            // 
            // _gewaButtonLabel
            // 
            resources.ApplyResources(this._gewaButtonLabel, "_gewaButtonLabel");
            this._gewaButtonLabel.Name = "_gewaButtonLabel";
            // 
            // _repetitionsLabel
            // 
            resources.ApplyResources(this._repetitionsLabel, "_repetitionsLabel");
            this._repetitionsLabel.Name = "_repetitionsLabel";
            // 
            // _repetitionsComboBox
            // 
            this._repetitionsComboBox.FormattingEnabled = true;
            resources.ApplyResources(this._repetitionsComboBox, "_repetitionsComboBox");
            this._repetitionsComboBox.Name = "_repetitionsComboBox";
            this._repetitionsComboBox.Leave += new System.EventHandler(this._repetitionsComboBox_Leave);
            // 
            // _irHardwareSettingsButton
            // 
            resources.ApplyResources(this._irHardwareSettingsButton, "_irHardwareSettingsButton");
            this._irHardwareSettingsButton.Name = "_irHardwareSettingsButton";
            this._irHardwareSettingsButton.UseVisualStyleBackColor = true;
            this._irHardwareSettingsButton.Click += new System.EventHandler(this._irHardwareSettingsButton_Click);
            // 
            // GewaTransmitterSignalControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._irHardwareSettingsButton);
            this.Controls.Add(this._repetitionsLabel);
            this.Controls.Add(this._repetitionsComboBox);
            this.Controls.Add(this._gewaButtonLabel);
            this.Controls.Add(this._levelLabel);
            this.Controls.Add(this._transmitterLabel);
            this.Controls.Add(this._gewaButtonComboBox);
            this.Controls.Add(this._levelComboBox);
            this.Controls.Add(this._transmitterComboBox);
            this.Controls.Add(this._manageGewaButton);
            this.Controls.Add(this._testIrButton);
            this.Name = "GewaTransmitterSignalControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
