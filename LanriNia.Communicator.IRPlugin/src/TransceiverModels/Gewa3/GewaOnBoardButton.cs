using System;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.IRPlugin.Properties;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.IRPlugin.TransceiverModels.Gewa3
{
    /// <summary>
    /// Picks a level and a button of the signals stored on the unit. Signal holds the chosen
    /// location (level 0-based, then button) or, when the pure signal is downloaded, the signal
    /// read from that location.
    /// </summary>
    public class GewaOnBoardButton : OKCancleDialog
    {
        private readonly string _modelID;
        private readonly GewaSerialCommunication _gewa;
        private readonly bool _downloadPureSignal;
        private readonly NumericUpDown _levelUpDown = new NumericUpDown();
        private readonly ComboBox _buttonComboBox = new ComboBox();

        public IRSignal Signal { get; private set; }

        public GewaOnBoardButton(string modelID, GewaSerialCommunication gewa, bool downloadPureSignal)
        {
            _modelID = modelID;
            _gewa = gewa;
            _downloadPureSignal = downloadPureSignal;

            Text = IRResources.PluginName;
            Controls.Add(new Label { Text = IRResources.Level, Location = new Point(12, 15), AutoSize = true });
            _levelUpDown.Minimum = 1;
            _levelUpDown.Maximum = Math.Max(1, gewa.NumberOfLevels);
            _levelUpDown.Location = new Point(120, 12);
            Controls.Add(_levelUpDown);
            Controls.Add(new Label { Text = IRResources.PushButton, Location = new Point(12, 45), AutoSize = true });
            _buttonComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            _buttonComboBox.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "*", "#", "A", "B", "C", "D" });
            _buttonComboBox.SelectedIndex = 0;
            _buttonComboBox.Location = new Point(120, 42);
            Controls.Add(_buttonComboBox);
            _okButton.Click += _okButton_Click;
        }

        private void _okButton_Click(object sender, EventArgs e)
        {
            int level = (int)_levelUpDown.Value - 1;
            string button = (string)_buttonComboBox.SelectedItem;
            if (_downloadPureSignal)
            {
                Signal = _gewa.GetPureSignal(level, button);
            }
            else
            {
                Signal = new IRSignal(_modelID);
                Signal.AddValue(level.ToString());
                Signal.AddValue(button);
            }
        }
    }
}
