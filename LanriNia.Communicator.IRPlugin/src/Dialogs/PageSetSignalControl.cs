/*
 * A page for choosing a transceiver unit, getting an IR signal for it, picking a repeat count and
 * testing the signal. A signal can be learned, copied from a stored remote's button, or read from
 * the unit's onboard storage, and each of these routes ends in SetParams. Unit name, model name,
 * repeat count and signal are kept in fields, and the read-only properties hand them to the host
 * dialog. Rebuilding the unit list sets the combo's selection, which raises SelectedIndexChanged.
 * That handler updates the fields from the chosen unit, then rebuilds the repetitions list and
 * then the data box; the data box step decides whether the host's OK button is enabled.
 */
#region using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanriNia.Communicator.IRPlugin.Properties;
using LanriNia.Communicator.PluginBase;

#endregion

namespace LanriNia.Communicator.IRPlugin.Dialogs
{
   public class PageSetSignalControl : UserControl, ISendIrCommandControl
   {
      #region Constructor

      /// <summary>
      /// okButton belongs to the host dialog; this control only switches its Enabled state, turning
      /// it on only when a signal matches the selected unit's model.
      /// </summary>
      public PageSetSignalControl(IRDocument document, Button okButton)
      {
         InitializeComponent();

         _document = document;
         _okButton = okButton;

         // Usually some data has been passed before this call, but possibly we are starting from scratch.
         PopulateUnitComboBox();
      }

      #endregion

      #region public properties

      public string UnitName
      {
         get { return _unitName; }
      }

      public string ModelName
      {
         get { return _modelName; }
      }

      public int RepeatCount
      {
         get { return _repeatCount; }
      }

      public IRSignal Signal
      {
         get { return _signal; }
      }

      #endregion

      #region methods

      /// <summary>
      /// After storing the values, the unit list is rebuilt and a unit is chosen from the given
      /// names. The selection handler then overwrites _unitName and _modelName with the IDs of the
      /// unit that ends up selected.
      /// </summary>
      public void SetParams(string unitName, string modelName, int repeatCount, IRSignal signal)
      {
         _unitName = unitName;
         _modelName = modelName;
         _repeatCount = repeatCount;
         _signal = signal;

         PopulateUnitComboBox();
      }

      /// <summary>
      /// Rebuilds from the document's current unit list, so the list and all enable states match
      /// the config at that moment.
      /// </summary>
      public void OnControlBecomesActive()
      {
         PopulateUnitComboBox();
      }

      #endregion

      #region private methods

      private void PopulateUnitComboBox()
      {
         _irUnitComboBox.Items.Clear();
         // The result may be null; if so, nothing is selected below and the index-0 fallback
         // applies.
         _currentUnit = _document.Config.FindBestUnitForIdentifiers(_unitName, _modelName);

         // The placeholder is added only when identifiers were supplied but no unit matched. With
         // both names null, only real units are listed.
         if (_unitName != null || _modelName != null)
         {
            // The placeholder is a string, so the selection handler's "as TransceiverUnit" gives
            // null: record and copy stay disabled and the data box shows WrongDataFormat or
            // NoSignal.
            if (_currentUnit == null)
            {
               // Remote is using an unknown transceiver unit, show that in the list, (though
               // it plays no role in the actual sending.)
               _irUnitComboBox.Items.Add(IRResources.UnrecognizedUnit);
            }
         }

         foreach (var unit in _document.Config.GetUnitListCopy())
         {
            _irUnitComboBox.Items.Add(unit);
         }

         // Items were just cleared, so the index is -1 and any real selection fires the handler. A
         // null or unlisted unit leaves it at -1 for the fallback below.
         _irUnitComboBox.SelectedItem = _currentUnit;

         if (_irUnitComboBox.Items.Count > 0)
         {
            // With one entry there is nothing to choose, so the combo is disabled, but index 0 is
            // still selected below so the handler runs.
            if (_irUnitComboBox.Items.Count > 1)
            {
               _irUnitComboBox.Enabled = true;
               _irUnitLabel.Enabled = true;
            }
            else
            {
               _irUnitComboBox.Enabled = false;
               _irUnitLabel.Enabled = false;
            }

            // When the placeholder is present it is first, so this fallback selects it rather than
            // a real unit.
            if (_irUnitComboBox.SelectedIndex == -1)
            {
               // index starts at 0
               _irUnitComboBox.SelectedIndex = 0;
            }
         }
         else
         {
            // With no units the selection handler never runs, so every dependent control and OK
            // are disabled here directly.
            _irUnitComboBox.Enabled = false;
            _irUnitLabel.Enabled = false;

            _repetitionsComboBox.Items.Clear();
            _repetitionsComboBox.Enabled = false;
            _repetitionsLabel.Enabled = false;

            _irDataTextBox.Text = "";
            _irDataTextBox.Enabled = false;
            _irDataLabel.Enabled = false;

            _recordButton.Enabled = false;
            _testIrButton.Enabled = false;
            _okButton.Enabled = false;

            _copyFromGewaButton.Enabled = false;
         }
      }

      private void _irUnitComboBox_SelectedIndexChanged(object sender, EventArgs e)
      {
         _currentUnit = _irUnitComboBox.SelectedItem as TransceiverUnit;

         if (_currentUnit != null && _currentUnit.Model != null)
         {
            // Stores the selected unit's identifiers so a later rebuild resolves the same unit.
            _unitName = _currentUnit.UnitID;
            _modelName = _currentUnit.Model.ModelInformation.ModelID;

            _recordButton.Enabled = true;

            // Reading from the unit's storage is offered only for models with onboard storage on
            // units that are not built in.
            if (_currentUnit.Model.ModelInformation.SupportsOnBoardStorage && !_currentUnit.IsBuiltin)
            {
               _copyFromGewaButton.Enabled = true;
            }
            else
            {
               _copyFromGewaButton.Enabled = false;
            }
         }
         else
         {
            _recordButton.Enabled = false;
            _copyFromGewaButton.Enabled = false;
         }

         // Both steps read _currentUnit, which is set above, so this order matters.
         PopulateRepetitionsComboBox();
         FillDataTextBox();
      }

      private void PopulateRepetitionsComboBox()
      {
         _repetitionsComboBox.Items.Clear();

         // The entry for 0 (continuous sending) is offered when the unit or model is unknown, or
         // when the model supports continuous sending.
         if (_currentUnit == null || _currentUnit.Model == null ||
             _currentUnit.Model.ModelInformation.SupportsSendContinuously)
         {
            _repetitionsComboBox.Items.Add(
               AddEditSignalDialog.GetDescriptionForTransmitTimes(0)); // First: "Don't stop!" 
         }

         foreach (int transmitCount in TransmitTimesArray)
         {
            _repetitionsComboBox.Items.Add(AddEditSignalDialog.GetDescriptionForTransmitTimes(transmitCount));
         }

         // Text is set, not an index, so a count outside TransmitTimesArray (e.g. 7) is still
         // shown. This combo is not DropDownList and accepts free text.
         _repetitionsComboBox.Text = AddEditSignalDialog.GetDescriptionForTransmitTimes(_repeatCount);

         // Repetitions are editable only when both a unit and a signal exist.
         if (_currentUnit != null && _signal != null)
         {
            _repetitionsComboBox.Enabled = true;
            _repetitionsLabel.Enabled = true;
         }
         else
         {
            _repetitionsComboBox.Enabled = false;
            _repetitionsLabel.Enabled = false;
         }
      }

      private void FillDataTextBox()
      {
         // Everything starts disabled, so each early exit leaves the data box, test and OK off.
         _irDataTextBox.Enabled = false;
         _irDataLabel.Enabled = false;
         _testIrButton.Enabled = false;
         _okButton.Enabled = false;

         // Order of checking is important. The _currentUnit might be null, but the _modelName extracted from the data
         // is not null.
         if (_signal == null)
         {
            _irDataTextBox.Text = IRResources.NoSignal;
            return;
         }

         // Signal data depends on the model. A signal taken from a remote or unit of another model
         // ID is not shown, and OK stays disabled.
         if (_currentUnit != null && _currentUnit.Model != null &&
             _currentUnit.Model.ModelInformation.ModelID == _signal.ModelID)
         {
            // Values are joined with no separator.
            _irDataTextBox.Text = string.Join("", _signal.Values);
            _irDataTextBox.Enabled = true;
            _irDataLabel.Enabled = true;
            _testIrButton.Enabled = true;
            _okButton.Enabled = true;
         }
         else
         {
            _irDataTextBox.Text = IRResources.WrongDataFormat;
         }
      }

      private void _repetitionsComboBox_Leave(object sender, EventArgs e)
      {
         // keep only the digits of the entered text
         var repetitions = new string(_repetitionsComboBox.Text
                                                          .Where(char.IsDigit).ToArray());
         // Worked example: "12 times" keeps "12" and gives 12. Text with no digits fails to parse,
         // and TryParse leaves 0, the continuous entry.
         int repeatCount = 0;

         Int32.TryParse(repetitions, out repeatCount);

         // Keeps 0..255; "300" becomes 3 and the box is rewritten to "3".
         if (repeatCount < 0 || repeatCount > 255)
         {
            repeatCount = 3;
            _repetitionsComboBox.Text = repeatCount.ToString();
         }

         _repeatCount = repeatCount;
      }

      /// <summary>
      /// Connects first and checks the same storage conditions as the enable logic, because the
      /// button state may be stale.
      /// </summary>
      private void _copyFromGewaButton_Click(object sender, EventArgs e)
      {
         if (_currentUnit != null && _currentUnit.TryToConnect() &&
             _currentUnit.Model.ModelInformation.SupportsOnBoardStorage && !_currentUnit.IsBuiltin)
         {
            IRSignal signal = null;

            // The signal comes back through the ref argument; a null or empty result leaves every
            // field unchanged.
            _currentUnit.Model.GetButtonLocation(true, ref signal);
            if (signal != null && signal.Values.Count > 0)
            {
               // The repeat count is reset to 3 for a signal taken from the unit.
               SetParams(_currentUnit.UnitID, _currentUnit.Model.ModelInformation.ModelID, 3, signal);
            }
         }
      }

      private void _copyFromRemoteButton_Click(object sender, EventArgs e)
      {
         var dialog = new ChooseRemoteButton(_document);

         if (dialog.ShowDialog() == DialogResult.OK)
         {
            var remote = dialog.GetSelectedRemoteControl();
            var button = dialog.GetSelectedRemoteButton();

            if (remote != null && button != null)
            {
               // The remote's unit and model names decide which unit is selected. If that unit's
               // model differs from the signal's, the data box shows WrongDataFormat.
               SetParams(remote.UnitName, remote.ModelName, button.RepeatCount, button.IRData);
            }
         }
      }

      private void _learnButton_Click(object sender, EventArgs e)
      {
         if (_currentUnit != null && _currentUnit.TryToConnect())
         {
            // The repeat count becomes 3 only when a non-empty signal is learned; otherwise the
            // state stays as it was.
            var signal = _currentUnit.Model.Learn(false);

            if (signal != null && signal.Values.Count > 0)
            {
               SetParams(_currentUnit.UnitID, _currentUnit.Model.ModelInformation.ModelID, 3, signal);
            }
         }
      }

      private void _testIrButton_Click(object sender, EventArgs e)
      {
         if (_currentUnit != null && _currentUnit.TryToConnect())
         {
            // A throwaway RemoteButton wraps the current signal and repeat count so it can be sent
            // through the unit's model.
            var remoteButton = new RemoteButton("tempButton", null, _signal, _repeatCount);
            remoteButton.TestSignal(_currentUnit.Model);
         }
      }

      #endregion

      #region private fields

      /// <summary>
      /// Fixed counts listed after the optional continuous entry; public and static, so it is
      /// shared by every instance.
      /// </summary>
      public static int[] TransmitTimesArray = new[] {1, 2, 3, 5, 10, 20, 40, 100};
      private readonly IRDocument _document;
      private readonly Button _okButton;

      private TransceiverUnit _currentUnit;
      /// <summary>
      /// The same 3 is used by the Leave fallback and by learned or stored signals.
      /// </summary>
      private int _repeatCount = 3; // default value
      private string _unitName;
      private string _modelName;
      /// <summary>
      /// Null means no signal yet; the data box then shows NoSignal and OK stays disabled.
      /// </summary>
      private IRSignal _signal;

      #endregion

      #region Dispose

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private System.ComponentModel.IContainer components;
      #region Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageSetSignalControl));
         this._testIrButton = new System.Windows.Forms.Button();
         this._recordButton = new System.Windows.Forms.Button();
         this._irUnitComboBox = new System.Windows.Forms.ComboBox();
         this._repetitionsComboBox = new System.Windows.Forms.ComboBox();
         this._irDataTextBox = new System.Windows.Forms.TextBox();
         this._irUnitLabel = new System.Windows.Forms.Label();
         this._repetitionsLabel = new System.Windows.Forms.Label();
         this._irDataLabel = new System.Windows.Forms.Label();
         this._copyFromRemoteButton = new System.Windows.Forms.Button();
         this._copyFromGewaButton = new System.Windows.Forms.Button();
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
         // _recordButton
         // 
         this._recordButton.Image = global::LanriNia.Communicator.IRPlugin.Properties.Resources.learnsignal_small;
         resources.ApplyResources(this._recordButton, "_recordButton");
         this._recordButton.Name = "_recordButton";
         this._recordButton.UseVisualStyleBackColor = true;
         this._recordButton.Click += new System.EventHandler(this._learnButton_Click);
         // 
         // _irUnitComboBox
         // 
         this._irUnitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this._irUnitComboBox.FormattingEnabled = true;
         resources.ApplyResources(this._irUnitComboBox, "_irUnitComboBox");
         this._irUnitComboBox.Name = "_irUnitComboBox";
         this._irUnitComboBox.SelectedIndexChanged += new System.EventHandler(this._irUnitComboBox_SelectedIndexChanged);
         // 
         // _repetitionsComboBox
         // 
         this._repetitionsComboBox.FormattingEnabled = true;
         resources.ApplyResources(this._repetitionsComboBox, "_repetitionsComboBox");
         this._repetitionsComboBox.Name = "_repetitionsComboBox";
         this._repetitionsComboBox.Leave += new System.EventHandler(this._repetitionsComboBox_Leave);
         // 
         // _irDataTextBox
         // 
         resources.ApplyResources(this._irDataTextBox, "_irDataTextBox");
         this._irDataTextBox.Name = "_irDataTextBox";
         this._irDataTextBox.ReadOnly = true;
         // 
         // _irUnitLabel
         // 
         resources.ApplyResources(this._irUnitLabel, "_irUnitLabel");
         this._irUnitLabel.Name = "_irUnitLabel";
         // 
         // _repetitionsLabel
         // 
         resources.ApplyResources(this._repetitionsLabel, "_repetitionsLabel");
         this._repetitionsLabel.Name = "_repetitionsLabel";
         // 
         // _irDataLabel
         // 
         resources.ApplyResources(this._irDataLabel, "_irDataLabel");
         this._irDataLabel.Name = "_irDataLabel";
         // 
         // _copyFromRemoteButton
         // 
         resources.ApplyResources(this._copyFromRemoteButton, "_copyFromRemoteButton");
         this._copyFromRemoteButton.Name = "_copyFromRemoteButton";
         this._copyFromRemoteButton.UseVisualStyleBackColor = true;
         this._copyFromRemoteButton.Click += new System.EventHandler(this._copyFromRemoteButton_Click);
         // 
         // _copyFromGewaButton
         // 
         resources.ApplyResources(this._copyFromGewaButton, "_copyFromGewaButton");
         this._copyFromGewaButton.Name = "_copyFromGewaButton";
         this._copyFromGewaButton.UseVisualStyleBackColor = true;
         this._copyFromGewaButton.Click += new System.EventHandler(this._copyFromGewaButton_Click);
         // 
         // $this
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this._copyFromGewaButton);
         this.Controls.Add(this._copyFromRemoteButton);
         this.Controls.Add(this._irDataLabel);
         this.Controls.Add(this._repetitionsLabel);
         this.Controls.Add(this._irUnitLabel);
         this.Controls.Add(this._irDataTextBox);
         this.Controls.Add(this._repetitionsComboBox);
         this.Controls.Add(this._irUnitComboBox);
         this.Controls.Add(this._testIrButton);
         this.Controls.Add(this._recordButton);
         this.Name = "PageSetSignalControl";
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      private System.Windows.Forms.Button _recordButton;
      private System.Windows.Forms.Button _testIrButton;
      private System.Windows.Forms.ComboBox _irUnitComboBox;
      private System.Windows.Forms.ComboBox _repetitionsComboBox;
      private System.Windows.Forms.TextBox _irDataTextBox;
      private System.Windows.Forms.Label _irUnitLabel;
      private System.Windows.Forms.Label _repetitionsLabel;
      private System.Windows.Forms.Label _irDataLabel;
      private System.Windows.Forms.Button _copyFromRemoteButton;
      private System.Windows.Forms.Button _copyFromGewaButton;

      #endregion

      #endregion


   }
}
