/*
 * Records, plays back and saves one named sound as a page of the RecordNewSound wizard. The sound
 * name in the text box is turned into a file path by the name coder, and that path is handed to
 * the SoundRecorder whenever the name changes. The recorder's state changes refresh the Record and
 * Play buttons, the progress bar, the length box and the parent's navigation buttons. The button
 * handler's status starts or stops a timer that polls the recording progress.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Win32;

namespace LanriNia.Communicator.MyRecordedSounds
{
    public class WizardPage2 : UserControl
    {
        private readonly RecordNewSound _parent;
        private readonly RecordedSoundFileNameCoder _nameCoder;

        private readonly SoundRecorder _soundRecorder;
        private readonly RecordAndPlayButtonHandler _recordAndPlayButtonHandler;

        private IContainer components;
        private PictureBox pictureBox1;
        private Label label2;
        private Label label1;
        private Label label3;
        private ProgressBar _progressBar;
        private Label label4;
        private TextBox _soundLengthTextBox;
        private Button _recordButton;
        private Button _playButton;
        private Button _soundPropertiesButton;
        /// <summary>
        /// Public, so the hosting wizard can reach it directly; changing its text moves the
        /// recorder to a new path.
        /// </summary>
        public TextBox _soundNameTextBox;
        private LanriNia.Communicator.Utilities.Forms.HorizontalLine line1;
        private System.Windows.Forms.Timer _updateProgressBarTimer;

        internal WizardPage2(RecordNewSound parent, RecordedSoundFileNameCoder nameCoder, string outputDeviceId, LanriNia.Communicator.Audio.OutputDeviceType deviceType, LanriNia.Communicator.Audio.OutputDeviceBalance balance)
        {
            InitializeComponent();
            _parent = parent;
            _nameCoder = nameCoder;

            // SoundPath is passed as a value here, built from the still empty name box; each change
            // of the name hands the recorder the new path (SoundNameTextBoxTextChanged).
            _soundRecorder = new SoundRecorder(outputDeviceId, deviceType, balance, SoundPath);
            _recordAndPlayButtonHandler = new RecordAndPlayButtonHandler(_soundRecorder);

            _soundRecorder.OnStateChanged += new SoundRecorder.StateChangedEventHandler(SetFormButtons);
            _recordAndPlayButtonHandler.OnStatusChanged += new RecordAndPlayButtonHandler.StatusChangedEventHandler(UpdateProgressBarTimer);
        }

        /// <summary>
        /// Read again on every access, so it always follows the current text in the name box.
        /// </summary>
        private string SoundPath
        {
            get
            {
                return _nameCoder.PathFromText(_soundNameTextBox.Text);
            }
        }

        /// <summary>
        /// Each recorder state maps to the wizard buttons allowed in it. Initial allows only Back
        /// and Cancel, Recording and Playing allow none, Normal allows all, and any other state
        /// throws.
        /// </summary>
        private void SetFormButtons()
        {
            UpdatePlayAndRecordButtons();

            _progressBar.Value = _soundRecorder.GetProgressInPercentage();
            _soundLengthTextBox.Text = _soundRecorder.SoundDurationText;

            switch (_soundRecorder.PlayerState)
            {
                case SoundRecorder.State.Initial:
                    _parent.EnableNavigationButtons(RecordNewSoundNavigationButtons.Back | RecordNewSoundNavigationButtons.Cancel);
                    break;
                case SoundRecorder.State.Recording:
                    _parent.EnableNavigationButtons(RecordNewSoundNavigationButtons.None);
                    break;
                case SoundRecorder.State.Normal:
                    _parent.EnableNavigationButtons(RecordNewSoundNavigationButtons.All);
                    break;
                case SoundRecorder.State.Playing:
                    _parent.EnableNavigationButtons(RecordNewSoundNavigationButtons.None);
                    break;
                default:
                    throw new ArgumentException(string.Format("Unsupported state: '{0}'", _soundRecorder.PlayerState));
            }
        }

        /// <summary>
        /// Start and Stop are one-time requests: after acting on one, the status is set back to
        /// Normal so a later notification does not repeat it. A Normal status does nothing.
        /// </summary>
        private void UpdateProgressBarTimer()
        {
            switch (_recordAndPlayButtonHandler.ProgressBarTimer)
            {
                case RecordAndPlayButtonHandler.Status.Start:
                    _updateProgressBarTimer.Start();
                    _recordAndPlayButtonHandler.ProgressBarTimer = RecordAndPlayButtonHandler.Status.Normal;
                    break;
                case RecordAndPlayButtonHandler.Status.Stop:
                    _updateProgressBarTimer.Stop();
                    _recordAndPlayButtonHandler.ProgressBarTimer = RecordAndPlayButtonHandler.Status.Normal;
                    break;
            }
        }

        /// <summary>
        /// The handler recalculates its button states first; the enabled flags and captions are
        /// then copied from it.
        /// </summary>
        private void UpdatePlayAndRecordButtons()
        {
            _recordAndPlayButtonHandler.SetButtonStates();

            _recordButton.Enabled = _recordAndPlayButtonHandler.RecordButtonEnabled;
            _playButton.Enabled = _recordAndPlayButtonHandler.PlayButtonEnabled;

            _recordButton.Text = _recordAndPlayButtonHandler.RecordButtonText;
            _playButton.Text = _recordAndPlayButtonHandler.PlayButtonText;

        }

        /// <summary>
        /// Setting the text raises TextChanged when the text differs, which hands the recorder the
        /// new path before LoadSoundFromText runs.
        /// </summary>
        public void UpdateTextBoxes(string soundText)
        {
            _soundNameTextBox.Text = soundText;
            _soundRecorder.LoadSoundFromText();
            _soundLengthTextBox.Text = _soundRecorder.SoundDurationText;
        }

        /// <summary>
        /// Writes to the path for the name currently in the box, which may differ from the path
        /// used while recording.
        /// </summary>
        public void Save()
        {
            _soundRecorder.Save(SoundPath);
        }

        private void PlayButtonClick(object sender, EventArgs e)
        {
            _recordAndPlayButtonHandler.DoPlayClick();
        }

        private void RecordButtonClick(object sender, EventArgs e)
        {
            _recordAndPlayButtonHandler.DoRecordClick();
        }

        /// <summary>
        /// Fires only between a Start and a Stop request from the button handler.
        /// </summary>
        private void UpdateProgressBarTimerTick(object sender, EventArgs e)
        {
            _progressBar.Value = _soundRecorder.GetProgressInPercentage();
        }

        /// <summary>
        /// The path must be updated before CheckForValidFile, so the check uses the file for the
        /// new name.
        /// </summary>
        private void SoundNameTextBoxTextChanged(object sender, EventArgs e)
        {
            _soundRecorder.SoundFilePath = SoundPath;
            _soundRecorder.CheckForValidFile();
        }

        private void SoundPropertiesButtonClick(object sender, EventArgs e)
        {
            LanriNia.Communicator.Utilities.Win32.Shell.ShellExecute(new IntPtr(0), "open", "Rundll32.exe",
                                                      "shell32.dll,Control_RunDLL mmsys.cpl", "", 1);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WizardPage2));
            pictureBox1 = new PictureBox();
            label2 = new Label();
            label1 = new Label();
            label3 = new Label();
            _progressBar = new ProgressBar();
            _soundNameTextBox = new TextBox();
            label4 = new Label();
            _soundLengthTextBox = new TextBox();
            _recordButton = new Button();
            _playButton = new Button();
            _soundPropertiesButton = new Button();
            line1 = new LanriNia.Communicator.Utilities.Forms.HorizontalLine();
            _updateProgressBarTimer = new System.Windows.Forms.Timer(components);
            ((ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();

            pictureBox1.BackColor = SystemColors.Window;
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;

            label2.BackColor = SystemColors.Window;
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";

            label1.BackColor = SystemColors.Window;
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";

            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";

            resources.ApplyResources(_progressBar, "_progressBar");
            _progressBar.Name = "_progressBar";

            resources.ApplyResources(_soundNameTextBox, "_soundNameTextBox");
            _soundNameTextBox.Name = "_soundNameTextBox";
            _soundNameTextBox.TabStop = false;
            _soundNameTextBox.TextChanged += SoundNameTextBoxTextChanged;

            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";

            resources.ApplyResources(_soundLengthTextBox, "_soundLengthTextBox");
            _soundLengthTextBox.Name = "_soundLengthTextBox";
            _soundLengthTextBox.TabStop = false;

            resources.ApplyResources(_recordButton, "_recordButton");
            _recordButton.Name = "_recordButton";
            _recordButton.UseVisualStyleBackColor = true;
            _recordButton.Click += RecordButtonClick;

            resources.ApplyResources(_playButton, "_playButton");
            _playButton.Name = "_playButton";
            _playButton.UseVisualStyleBackColor = true;
            _playButton.Click += PlayButtonClick;

            resources.ApplyResources(_soundPropertiesButton, "_soundPropertiesButton");
            _soundPropertiesButton.Name = "_soundPropertiesButton";
            _soundPropertiesButton.UseVisualStyleBackColor = true;
            _soundPropertiesButton.Click += SoundPropertiesButtonClick;

            resources.ApplyResources(line1, "line1");
            line1.Name = "line1";

            _updateProgressBarTimer.Tick += UpdateProgressBarTimerTick;

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(line1);
            Controls.Add(_soundPropertiesButton);
            Controls.Add(_playButton);
            Controls.Add(_recordButton);
            Controls.Add(_soundLengthTextBox);
            Controls.Add(label4);
            Controls.Add(_soundNameTextBox);
            Controls.Add(_progressBar);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(pictureBox1);
            Name = "WizardPage2";
            ((ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
