/*
 * Shows a modal learn dialog for a Tira transceiver and drives capture on the TiraModel it is
 * given, choosing its picture and intro text by device type. Loading the form starts capture. A
 * 500 ms timer then polls the model for captured bytes, and the first non-empty capture becomes
 * Base64 text in IrData before the dialog closes with OK. With timeout enabled, a 30-second timer
 * closes the dialog as Cancel and the restart button stays disabled. Closing stops both timers and
 * cancels capture unless a signal was learned.
 */
using System;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.IRPlugin.Dialogs;
using LanriNia.Communicator.IRPlugin.Properties;
using LanriNia.Communicator.Metrics;

namespace LanriNia.Communicator.IRPlugin
{
    public class TiraLearnDialog : LearnDialogTemplate
    {
        private TiraModel _tira2;
        private Int32 _dataSize;
        private byte[] _IRDATA_BYTE_ARRAY;
        /// <summary>
        /// Static, so it is shared by every instance; it keeps a poll from starting while another
        /// one is still in progress.
        /// </summary>
        private static bool _checkingData;
        private bool _singalLearned;
        public string IrData { get { return _irData; } }
        private string _irData = string.Empty;
        private Timer _closeTimer = new Timer();

        private System.ComponentModel.IContainer components = null;
        private Timer _checkForSignalTimer;
        private Button _restartButton;

        public TiraLearnDialog(TiraModel tira2, bool enableTimeout)
        {
            InitializeComponent();

            if (Device.Instance.Type == DeviceType.CSeries)
            {
                _devicePictureBox.Image = Resources.c_series_400x220;
                _introTextLabel.Text = IRResources.LearnDialogIntroCSeries;
            }
            else
            {
                _devicePictureBox.Image = Resources.tira_400x220;
                _introTextLabel.Text = IRResources.LearnDialogIntroTira;
            }
            _IRDATA_BYTE_ARRAY = new Byte[10000];
            _tira2 = tira2;
            if (enableTimeout)
            {
                _closeTimer.Interval = 30000;
                // The timeout reuses the cancel handler, so to the caller an expiry looks the same
                // as a user cancel.
                _closeTimer.Tick += new EventHandler(_cancelButton_Click_1);
                _closeTimer.Start();
                _restartButton.Enabled = false;
            }
        }

        private void TiraLearnDialog_Load(object sender, EventArgs e)
        {
            _singalLearned = false;
            _tira2.StartCapture();
        }

        private void _checkForSignalTimer_Tick_1(object sender, EventArgs e)
        {
            if (!_checkingData)
            {
                _checkingData = true;
                // A true result with zero size means the model answered but nothing has been
                // captured yet, so polling goes on.
                if (_tira2.CheckForCaptureData(out _IRDATA_BYTE_ARRAY, out _dataSize))
                {
                    if (_dataSize > 0)
                    {
                        _checkForSignalTimer.Enabled = false;
                        _restartButton.Enabled = false;
                        _irData = _tira2.GetIRDataAsString(_IRDATA_BYTE_ARRAY, _dataSize);
                        DialogResult = DialogResult.OK;
                        _singalLearned = true;
                        _checkingData = false;
                        Close();
                    }
                }
                _checkingData = false;
            }
        }

        private void _restartButton_Click(object sender, EventArgs e)
        {
            _checkForSignalTimer.Enabled = false;
            _closeTimer.Enabled = false;
            // Cancelling before starting is needed because StartCapture does nothing while the
            // model still reports that it is capturing; both timers stay paused meanwhile.
            _tira2.CancelCapture();
            _tira2.StartCapture();
            _checkForSignalTimer.Enabled = true;
            _closeTimer.Enabled = true;
        }

        private void TiraLearnDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            _checkForSignalTimer.Enabled = false;
            _closeTimer.Enabled = false;
            // After a learned signal the model has already left capturing, so only a close without
            // a learned signal needs to cancel.
            if (!_singalLearned)
            {
                _tira2.CancelCapture();
            }
        }


        private void _cancelButton_Click_1(object sender, EventArgs e)
        {
            _checkForSignalTimer.Enabled = false;
            _closeTimer.Enabled = false;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TiraLearnDialog));
            this._checkForSignalTimer = new Timer(this.components);
            this._restartButton = new Button();
            ((System.ComponentModel.ISupportInitialize)(this._devicePictureBox)).BeginInit();
            this._contentPanel.SuspendLayout();
            this._borderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _contentPanel
            // 
            this._contentPanel.Controls.Add(this._restartButton);
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            // 
            // _checkForSignalTimer
            // 
            this._checkForSignalTimer.Enabled = true;
            this._checkForSignalTimer.Interval = 500;
            this._checkForSignalTimer.Tick += new EventHandler(this._checkForSignalTimer_Tick_1);
            // 
            // _restartButton
            // 
            resources.ApplyResources(this._restartButton, "_restartButton");
            this._restartButton.Name = "_restartButton";
            this._restartButton.UseVisualStyleBackColor = true;
            this._restartButton.Click += new EventHandler(this._restartButton_Click);
            // 
            // TiraLearnDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "TiraLearnDialog";
            this.FormClosing += new FormClosingEventHandler(this.TiraLearnDialog_FormClosing);
            this.Load += new EventHandler(this.TiraLearnDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this._devicePictureBox)).EndInit();
            this._contentPanel.ResumeLayout(false);
            this._borderPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
