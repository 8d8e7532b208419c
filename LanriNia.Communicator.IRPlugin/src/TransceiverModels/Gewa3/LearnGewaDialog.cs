/*
 * Runs one infrared learning session against a GewaSerialCommunication unit inside a dialog and
 * exposes the captured signal. Loading the form starts a capture. The unit's press, release,
 * success and failure events only record a State value, and the 300 ms timer tick reads that value
 * to update the status label, enforce the time limit, download the signal and close the dialog.
 * Every restart (retry, method change, positioning guide) runs StopLearning and then
 * StartLearning, so the timer, event handlers and unit calls are reset together. In minimal or
 * timeout mode, failure or timeout closes the dialog with Cancel instead of offering retry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.IRPlugin.Dialogs;
using LanriNia.Communicator.IRPlugin.Properties;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.IRPlugin.TransceiverModels.Gewa3
{
    public partial class LearnGewaDialog : LearnDialogTemplate
    {
        private GewaSerialCommunication _gewa;
        private State _state;
        /// <summary>
        /// Cleared once a download succeeds or runs out of retries, so later finishedOk ticks close
        /// the dialog instead of downloading again; StartLearning restores it from
        /// _downloadRequested.
        /// </summary>
        private bool _downloadSignal;
        private bool _downloadRequested;
        /// <summary>
        /// Reset by each StartLearning, so the time limit in UpdateProgress counts from the latest
        /// restart, not from when the dialog opened.
        /// </summary>
        private DateTime _startTime;
        private int _level;
        private IRSignal _signal;
        /// <summary>
        /// Time limit in seconds for one learning attempt; UpdateProgress converts it to ticks.
        /// </summary>
        private int _maxSearchTime = 30;
        private bool _useAlternateMethod = false;
        private bool _isISeries;
        private bool _enableTimeout;
        private string _pressMsg;
        private string _releaseMsg;
        private string _button = "";

        /// <summary>
        /// After a successful download this holds the result of GetPureSignal; with no download
        /// requested it is the instance created in the constructor, and a failed download can leave
        /// it null or without values.
        /// </summary>
        public IRSignal Signal
        {
            get
            {
                return _signal;
            }
        }

        public LearnGewaDialog(GewaSerialCommunication gewa, bool downloadSignal, int level, string button, bool isISeries, bool enableTimeout, bool minimal, Rectangle uiRect,string pressMessage,string releaseMessage)
        {
            InitializeComponent();

            this.ToggleExtraOptionsPanelVisible();

            _isISeries = isISeries;
            _enableTimeout = enableTimeout;
            _pressMsg = pressMessage;
            _releaseMsg = releaseMessage;
            // Minimal mode forces timeout behaviour and reduces the form to the borderless border
            // panel, without intro text, retry, cancel or extra options controls.
            if (minimal)
            {
                _enableTimeout = true;
                _introTextLabel.Visible = false;
                _retryButton.Visible = false;
                _extraOptionsButton.Visible = false;
                _extraOptionsLabel.Visible = false;
                _extraOptionsPanel.Visible = false;
                _cancelButton.Visible = false;
                this.FormBorderStyle = FormBorderStyle.None;
                // Places the panel flush with the top-right corner of uiRect: for Right 1000, Top
                // 50 and a 400 by 220 panel, the form bounds become (600, 50, 400, 220).
                if (!uiRect.IsEmpty)
                {
                    StartPosition = FormStartPosition.Manual;
                    this._borderPanel.Location = new Point(0, 0);
                    Bounds = new Rectangle(uiRect.Right-_borderPanel.Width, uiRect.Top, _borderPanel.Width, _borderPanel.Height);
                }
                else
                {
                    // Without a target rectangle the form takes the panel's current screen
                    // position and size, and the panel is moved to the form origin so it fills the
                    // form.
                    Point PointToScreen = _borderPanel.PointToScreen(_borderPanel.Location);
                    Size size = _borderPanel.Size;
                    this.Bounds = new System.Drawing.Rectangle(PointToScreen, size);
                    this._borderPanel.Location = new Point(0, 0);
                }
            }
            // Retry is never offered in timeout mode, because there a failure or timeout closes
            // the dialog instead.
            if (_enableTimeout)
            {
                _retryButton.Visible = false;
            }
            if (_isISeries)
            {
                _devicePictureBox.Image = global::LanriNia.Communicator.IRPlugin.Properties.Resources.tamarin_400x220;
                _introTextLabel.Text = LanriNia.Communicator.IRPlugin.Properties.IRResources.LearnDialogIntroISeries;
                _positioningGuideButton.Visible = false;
            }
            else
            {
                _devicePictureBox.Image = global::LanriNia.Communicator.IRPlugin.Properties.Resources.gewa_400x220;
                _introTextLabel.Text = LanriNia.Communicator.IRPlugin.Properties.IRResources.LearnDialogIntroGewa;
                _positioningGuideButton.Visible = true;
            }
             
            _gewa = gewa;
            _downloadSignal = downloadSignal;
            _downloadRequested = downloadSignal;
            _level = level;
            _button = button;
            _signal = new IRSignal(_gewa.UnitId);
        }

        /// <summary>
        /// Starts true because no handlers are attached yet; AddEvents and SubstractEvents flip it,
        /// so repeated StartLearning or StopLearning calls never subscribe twice or remove twice.
        /// </summary>
        private bool _handlersSubstracted = true;
        private void AddEvents()
        {
            if (_handlersSubstracted)
            {
                _gewa.PressRemoteRequest += new PressRemoteRequestHandler(_gewa_PressRemoteRequest);

                _gewa.ReleaseRemoteRequest += new ReleaseRemoteRequestHandler(_gewa_ReleaseRemoteRequest);

                _gewa.CaptureSuccess += new CaptureSuccessHandler(_gewa_CaptureSuccess);

                _gewa.CaptureFailed += new CaptureFailedHandler(_gewa_CaptureFailed);
                _handlersSubstracted = false;
            }
        }

        private void SubstractEvents()
        {
            if (!_handlersSubstracted)
            {
                _gewa.PressRemoteRequest -= new PressRemoteRequestHandler(_gewa_PressRemoteRequest);

                _gewa.ReleaseRemoteRequest -= new ReleaseRemoteRequestHandler(_gewa_ReleaseRemoteRequest);

                _gewa.CaptureSuccess -= new CaptureSuccessHandler(_gewa_CaptureSuccess);

                _gewa.CaptureFailed -= new CaptureFailedHandler(_gewa_CaptureFailed);

                _handlersSubstracted = true;
            }
        }

        private void UpdateProgress()
        {
            // Ticks are 100 ns, so 10,000,000 make a second; with _maxSearchTime 30 the attempt
            // ends once more than 300,000,000 ticks have passed since _startTime. This check runs
            // before the state switch, so it also cuts off a download that is still retrying.
            if (DateTime.Now.Ticks - _startTime.Ticks > (_maxSearchTime * 10000000))
            {
                StopLearning();
                if (_enableTimeout)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    Close();
                }
                return;
            }

            switch (_state)
            {
                case State.requestPush:
                    _stateLabel.ForeColor = System.Drawing.Color.White;
                    _stateLabel.BackColor = System.Drawing.Color.Green;
                    _stateLabel.Text = string.IsNullOrEmpty(_pressMsg)?IRResources.PushButton:_pressMsg;
                    break;
                case State.requestRelease:
                    _stateLabel.ForeColor = System.Drawing.Color.White;
                    _stateLabel.BackColor = System.Drawing.Color.Blue;
                    _stateLabel.Text = string.IsNullOrEmpty(_releaseMsg) ?IRResources.ReleaseButton:_releaseMsg;
                    
                    break;
                case State.finishedFail:
                    StopLearning();
                    if (_enableTimeout)
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                        Close();
                    }
                    break;
                // With a download pending, the signal is fetched right here on the timer tick
                // after a 400 ms sleep that blocks the form. DownloadSignal sets the state back to
                // finishedOk or finishedFail, so the next tick retries the download, closes with
                // OK or stops.
                case State.finishedOk:
                    if (_downloadSignal)
                    {
                        _stateLabel.BackColor = System.Drawing.SystemColors.Control;
                        _state = State.downloadingSignal;
                        System.Threading.Thread.Sleep(400);
                        DownloadSignal();
                    }
                    else
                    {
                        StopLearning();
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        this.Close();
                        break;
                    }
                    break;
                case State.problemWithSending:
                    _stateLabel.Text = IRResources.UnitNotConnected;
                    // Outside timeout mode the timer is only disabled here, not stopped through
                    // StopLearning, so the handlers stay attached and the message stays visible
                    // until retry or close; in timeout mode it keeps running so the limit applies.
                    if (!_enableTimeout)
                    {
                        updateTimer.Enabled = false;
                    }
                    break;
                case State.downloadingSignal:
                    _stateLabel.Text =IRResources.StatusWHenDownloadingSignal;
                    break;
            }
        }
        /// <summary>
        /// Retry budget for null or empty downloads. It is never reset, so all attempts made during
        /// this dialog's lifetime share it: starting at 10, up to 11 downloads are tried before the
        /// state becomes finishedFail.
        /// </summary>
        int _tryDownloadCounter = 10;
        private void DownloadSignal()
        {
            if (_downloadSignal)
            {
                _signal = _gewa.GetPureSignal(_level,_button);
                if (_signal != null && _signal.Values.Count > 0)
                {
                    _downloadSignal = false;
                    _state = State.finishedOk;
                }
                else
                {
                    // Sleep a while and try to download the signal one more time 
                    if (_tryDownloadCounter > 0)
                    {
                        _tryDownloadCounter--;
                        // Setting finishedOk again makes the next timer tick call DownloadSignal
                        // once more, one tick plus the 400 ms sleep later.
                        _state = State.finishedOk;
                    }
                    else
                    {
                        _downloadSignal = false;
                        _state = State.finishedFail;
                    }
                }

            }
        }

        private void _gewa_CaptureFailed()
        {
            _state = State.finishedFail;
        }

        private void _gewa_CaptureSuccess()
        {
            _state = State.finishedOk;
        }

        private void _gewa_ReleaseRemoteRequest()
        {
            _state = State.requestRelease;
        }

        private void _gewa_PressRemoteRequest()
        {
            _state = State.requestPush;
        }

        private void updateTimer_Tick(object sender, EventArgs e)
        {
            UpdateProgress();
        }

        private void StartLearning()
        {
            _gewa.AbortSendingAndVerifyConnection();
            _retryButton.Visible = false;
            // Restores the caller's download request, which DownloadSignal clears during an
            // earlier attempt.
            _downloadSignal = _downloadRequested;
            AddEvents();
            _startTime = DateTime.Now;
            // The state and timer are set before CaptureSignal, so events raised during that call
            // are not overwritten, while a failing return still replaces requestPush with
            // problemWithSending for the next tick.
            _state = State.requestPush;
            updateTimer.Enabled = true;
            if (_gewa.CaptureSignal(_level,_button,_useAlternateMethod) != GewaSerialCommunication.GewaErrors.GW_OK)
            {
                _state = State.problemWithSending;
            }
        }

        private void StopLearning()
        {
            // Stopping the timer ends UpdateProgress ticks, so states set afterwards are not acted
            // on until StartLearning enables the timer again.
            updateTimer.Stop();
            SubstractEvents();
            _gewa.AbortSendingAndVerifyConnection();
            if(!_enableTimeout)
            {
                _retryButton.Visible = true;
            }
            _stateLabel.Text = "";
            _stateLabel.BackColor = System.Drawing.SystemColors.Control;
        }

        private void LearnGewaDialog_Load(object sender, EventArgs e)
        {
            StartLearning();
        }

        private void LearnGewaDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, including after UpdateProgress has already called StopLearning;
            // the flag checked in SubstractEvents keeps this second call from removing the
            // handlers again.
            StopLearning();
        }

        private void _retryButton_Click(object sender, EventArgs e)
        {
            StopLearning();
            StartLearning();
        }

        private void _useAlternateLearningCheckBox_CheckedChanged(object sender, EventArgs e)   
        {
            // Refresh repaints the form, so the changed checkbox is shown before StopLearning and
            // StartLearning run.
            Refresh();
            StopLearning();
            _useAlternateMethod= _useAlternateLearningCheckBox.Checked;
            StartLearning();
        }

        private void _positioningGuideButton_Click(object sender, EventArgs e)
        {
            _positioningGuideButton.Enabled = false;
            // Learning is stopped; after the guide closes it restarts in timeout mode, otherwise
            // the user has to press retry.
            StopLearning();

            GewaAlignRemoteDialog dialog = new GewaAlignRemoteDialog(_gewa, _isISeries);
            dialog.ShowDialog();
              
            _positioningGuideButton.Enabled = true;
            if (_enableTimeout)
            {
                StartLearning();
            }
        }

        private void ToggleExtraOptionsPanelVisible()
        {
            // The constructor calls this before the form is shown, while Visible is false, so the
            // dialog always starts with the panel collapsed and the form shortened by the panel's
            // height.
            if (_extraOptionsPanel.Visible || (!this.Visible))
            {
                Height = Height - _extraOptionsPanel.Height;
                _extraOptionsButton.Text = @"+";
                _extraOptionsLabel.Text = IRResources.AdvancedOptionsShow;
                _extraOptionsPanel.Visible = false;
            }
            else
            {
                Height = Height + _extraOptionsPanel.Height;
                _extraOptionsButton.Text = @"-";
                _extraOptionsLabel.Text = IRResources.AdvancedOptionsHide;
                _extraOptionsPanel.Visible = true;
            }
        }

        private void _extraOptionsButton_Click(object sender, EventArgs e)
        {
           ToggleExtraOptionsPanelVisible();
        }

        private void _extraOptionsLabel_Click(object sender, EventArgs e)
        {
            ToggleExtraOptionsPanelVisible();
        }

        /// <summary>
        /// Written by the unit's event handlers, StartLearning, DownloadSignal and UpdateProgress
        /// itself, and read only in UpdateProgress on timer ticks.
        /// </summary>
        enum State
        {
            requestPush,
            requestRelease,
            finishedOk,
            finishedFail,
            problemWithSending,
            downloadingSignal
        }
    }
}
