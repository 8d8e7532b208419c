/*
 * Learn dialog for a USB-UIRT device that shows learning progress and is closed by UsbUirtModel
 * when a code arrives. Its public methods can be called from threads other than the form's own,
 * and a Cancel result on close tells the model to cancel learning.
 */
using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.IRPlugin.Dialogs;
using LanriNia.Communicator.IRPlugin.Properties;
using LanriNia.Communicator.Metrics;

namespace LanriNia.Communicator.IRPlugin
{
    public class USBUIRTLearnDialog : LearnDialogTemplate
    {
        public void SetProgress(int value)
        {
            // When called from another thread, the method re-invokes itself on the form's thread
            // through Invoke, which blocks until the update is done.
            if (InvokeRequired)
            {
                this.Invoke(new IntTaker(SetProgress), new object[] { value });
                return;
            }
            _progressBar.Value = value;
        }
        public void CloseSafelyOnSuccess()
        {
            if (InvokeRequired)
            {
                this.Invoke(new NothingTaker(CloseSafelyOnSuccess));
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private delegate void IntTaker(int a);
        private delegate void NothingTaker();

        private UsbUirtModel _model;
        private System.ComponentModel.IContainer components = null;
        private Timer _checkForSignalTimer;
        private ProgressBar _progressBar;

        public USBUIRTLearnDialog(UsbUirtModel model)
        {
            InitializeComponent();
            _devicePictureBox.Image = Properties.Resources.usbuirt_400x220;
            _introTextLabel.Text = IRResources.LearnDialogIntroUSBUIRT;
            _model = model;
        }
        private void USBUIRTLearnDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only a Cancel result cancels learning; CloseSafelyOnSuccess sets OK before closing,
            // so a learned code is kept.
            if (DialogResult == DialogResult.Cancel)
            {
                _model.CancelLearning();
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(USBUIRTLearnDialog));
            this._checkForSignalTimer = new Timer(this.components);
            this._progressBar = new ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this._devicePictureBox)).BeginInit();
            this._contentPanel.SuspendLayout();
            this._borderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _contentPanel
            // 
            this._contentPanel.Controls.Add(this._progressBar);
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
            this._checkForSignalTimer.Interval = 50;
            // 
            // _progressBar
            // 
            resources.ApplyResources(this._progressBar, "_progressBar");
            this._progressBar.Name = "_progressBar";
            this._progressBar.Step = 5;
            // 
            // USBUIRTLearnDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "USBUIRTLearnDialog";
            this.FormClosed += new FormClosedEventHandler(this.USBUIRTLearnDialog_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this._devicePictureBox)).EndInit();
            this._contentPanel.ResumeLayout(false);
            this._borderPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
