/*
 * Runs a dialog that helps the user aim a remote at an IR transceiver, with the picture and intro
 * text chosen by device kind. The start button turns on a timer, sets the state to noSignal and
 * asks the transceiver to begin aligning. The transceiver's AlignUpdate events switch the state
 * between receiving and noSignal, and each timer tick redraws the progress bar and the colored
 * status text from that state. When AlignFinished fires, or time runs past the limit twice, the
 * handlers are detached and the state becomes finished, so the next tick resets the dialog to its
 * start view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.IRPlugin.TransceiverModels.Gewa3;
using LanriNia.Communicator.IRPlugin.Properties;


namespace LanriNia.Communicator.IRPlugin
{
    public partial class GewaAlignRemoteDialog : OKCancleDialog
    {
        private GewaSerialCommunication _gewa;
        private DateTime _startTime;
        /// <summary>
        /// Search time in seconds, against which UpdateProgress scales the elapsed time.
        /// </summary>
        private int _maxSearchTime = 20;
        /// <summary>
        /// Set on the first tick past the time limit; the next tick past it ends the run.
        /// </summary>
        private bool _wasTimeTooLong = false;
        private enum State { receiving, noSignal, notStarted, finished };
        private State _state = State.notStarted;

        public GewaAlignRemoteDialog(GewaSerialCommunication gewa, bool isISeries)
        {
            InitializeComponent();

            if (isISeries)
            {
                _devicePictureBox.Image = Resources.tamarin_250x138;
                _introTextLabel.Text = IRResources.AlignDialogIntroISeries;
            }
            else
            {
                _devicePictureBox.Image = Resources.gewa_250x138;
                _introTextLabel.Text = IRResources.AlignDialogIntroGewa;
            }

            _gewa = gewa;
            _stateLabel.Text = IRResources.BadPosition;

            Reset();
        }

        private void Reset()
        {
            // Subscribes again on every return to the start view, because _gewa_AlignFinished
            // unsubscribes both handlers.
            _gewa.AlignUpdate += new AlignUpdateHandler(OnGettingUpdate);
            _gewa.AlignFinished += new AlignFinishedHandler(_gewa_AlignFinished);

            _wasTimeTooLong = false;
            _alignProgressBar.Value = 0;
            _progressTimer.Enabled = false;
            _startButton.Visible = true;
            _pressStartLabel.Visible = true;
            _alignProgressBar.Visible = false;
            _stateLabel.Visible = false;
            _progBarLabel.Visible = false;
            _state = State.notStarted;
        }

        private void _gewa_AlignFinished()
        {
            // New delegates for the same method and target compare equal, so these lines remove
            // the handlers added in Reset and no updates arrive after the run ends.
            _gewa.AlignUpdate -= new AlignUpdateHandler(OnGettingUpdate);
            _gewa.AlignFinished -= new AlignFinishedHandler(_gewa_AlignFinished);
            _state = State.finished;
        }

        private void UpdateProgress()
        {
            // Elapsed share of the search time, scaled to the bar. With a Maximum of 100 and 5 s
            // of a 20 s search gone: 100 * 5 / 20 = 25.
            int progPercent = (int)((double)_alignProgressBar.Maximum * ((double)(DateTime.Now.Ticks - _startTime.Ticks)/(double)(_maxSearchTime * TimeSpan.TicksPerSecond)));
            // The first overshoot tick only clamps and marks. The second also finishes the run,
            // which sets the state that the switch below turns into a Reset.
            if (progPercent > _alignProgressBar.Maximum)
            {
                if (!_wasTimeTooLong)
                {
                    progPercent = 100;
                    _wasTimeTooLong = true;
                }
                else
                {
                    progPercent = 100;
                    _gewa_AlignFinished();
                }
            }
            _alignProgressBar.Value = progPercent;
            switch (_state)
            {
                case State.receiving:
                    _stateLabel.ForeColor = Color.Green;
                    _stateLabel.Text = IRResources.GoodPosition;
                    break;
                case State.noSignal:
                    _stateLabel.ForeColor = Color.Red;
                    _stateLabel.Text = IRResources.BadPosition;
                    break;
                // Reset stops the timer, shows the start button again and resubscribes for the
                // next run.
                case State.finished:
                    Reset();
                    break;
            }
        }

        private void OnGettingUpdate(int type)
        {
            // An update type of 0 means no signal, and any other value counts as receiving.
            if (type == 0)
            {
                _state = State.noSignal;
            }
            else
            {
                _state = State.receiving;
            }
        }

        private void _progressTimer_Tick(object sender, EventArgs e)
        {
            UpdateProgress();
        }

        private void _startButton_Click(object sender, EventArgs e)
        {
            _progressTimer.Enabled = true;
            _startButton.Visible = false;
            _pressStartLabel.Visible = false;
            _alignProgressBar.Visible = true;
            _stateLabel.Visible = true;
            _stateLabel.ForeColor = Color.Black;
            // The text stays empty until the first tick sets it from the state.
            _stateLabel.Text = "";
            _progBarLabel.Visible = true;
            _startTime = DateTime.Now;
            _state = State.noSignal;
            // Progress is timed from _startTime, which was set just above, while the transceiver
            // reports through AlignUpdate and AlignFinished.
            _gewa.AlignRemote(15);
        }
    }
}
