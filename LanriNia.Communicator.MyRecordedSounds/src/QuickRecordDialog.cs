/*
 * A recording dialog that routes record and play clicks to a RecordAndPlayButtonHandler, which
 * chooses the SoundRecorder action for the current state. Recorder state events rerun
 * SetFormButtons to refresh the buttons, progress bar and duration. Handler status events start or
 * stop a timer that polls progress during playback. OK saves the take to a new temporary file
 * whose path goes into the shared RecordedSound; Cancel stops playback and clears that path.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.Audio;
using LanriNia.Communicator.MyRecordedSounds.Properties;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities.Win32;
using File = System.IO.File;

namespace LanriNia.Communicator.MyRecordedSounds
{
	/// <summary>
	/// Records or plays a single sound and hands back, through the shared RecordedSound, a
	/// temporary file holding the take.
	/// </summary>
	public class QuickRecordDialog : CommandDialog
	{
		private readonly SoundRecorder _soundRecorder;
		private readonly RecordAndPlayButtonHandler _recordAndPlayButtonHandler;
		/// <summary>
		/// Shared with the creator of the dialog; the dialog's only output is the path written to
		/// its SoundFullName.
		/// </summary>
		private readonly RecordedSound _recordedSound;

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		#endregion


		internal QuickRecordDialog(string existingFilePath, string outputDeviceId, OutputDeviceType deviceType, OutputDeviceBalance balance, RecordedSound recordedSound)
		{
			// Runs first because CheckExistingSound writes to the length text box, which only
			// exists after this call.
			InitializeComponent();
			_recordedSound = recordedSound;
			_soundRecorder = new SoundRecorder(outputDeviceId,deviceType ,balance, existingFilePath);
			_recordAndPlayButtonHandler = new RecordAndPlayButtonHandler(_soundRecorder);
			// All button, progress and OK/Cancel updates are driven by the recorder's state
			// events.
			_soundRecorder.OnStateChanged += SetFormButtons;
			_recordAndPlayButtonHandler.OnStatusChanged += UpdateProgressBarTimer;
			// Loads any existing file so its length shows and it can be played right away.
			CheckExistingSound();
		}

		private void SetFormButtons()
		{
			// The handler's enabled flags and texts must be recomputed before they are copied to
			// the controls.
			UpdatePlayAndRecordButtons();
			// Progress is shown as a percentage, so the value stays within the bar's default range
			// of 0 to 100.
			_progressBar.Value = _soundRecorder.GetProgressInPercentage();
			_soundLengthTextBox.Text = _soundRecorder.SoundDurationText;
			bool isEnabled;
			switch (_soundRecorder.PlayerState)
			{
				case SoundRecorder.State.Initial:
				case SoundRecorder.State.Normal:
					isEnabled = true;
					break;

				case SoundRecorder.State.Recording:
				case SoundRecorder.State.Playing:
					isEnabled = false;
					break;
				// Any new recorder state needs a case here as well as in the button handler, or
				// each state change throws.
				default:
					throw new ArgumentException(string.Format("Unsupported state: '{0}'",_soundRecorder.PlayerState));
			}
			// OK and Cancel are disabled while recording or playing, so the dialog cannot close in
			// the middle of an operation.
			UpdateOkCancelButtons(isEnabled);
		}

		private void UpdateOkCancelButtons(bool isEnabled)
		{
			_cancelButton.Enabled = isEnabled;
			_okButton.Enabled = isEnabled;
		}

		private void UpdateProgressBarTimer()
		{
			// Only Start and Stop act; Normal leaves the timer as it is.
			switch (_recordAndPlayButtonHandler.ProgressBarTimer)
			{
				case RecordAndPlayButtonHandler.Status.Start:
					_updateProgressBarTimer.Start();
					// The request is reset to Normal so that a later status change does not start
					// or stop the timer again.
					_recordAndPlayButtonHandler.ProgressBarTimer = RecordAndPlayButtonHandler.Status.Normal;
					break;
				case RecordAndPlayButtonHandler.Status.Stop:
					_updateProgressBarTimer.Stop();
					_recordAndPlayButtonHandler.ProgressBarTimer = RecordAndPlayButtonHandler.Status.Normal;
					break;
			}
		}

		private void UpdatePlayAndRecordButtons()
		{
			_recordAndPlayButtonHandler.SetButtonStates();
			_recordButton.Enabled = _recordAndPlayButtonHandler.RecordButtonEnabled;
			_playButton.Enabled = _recordAndPlayButtonHandler.PlayButtonEnabled;
			_recordButton.Text = _recordAndPlayButtonHandler.RecordButtonText;
			_playButton.Text = _recordAndPlayButtonHandler.PlayButtonText;
		}

		private void CheckExistingSound()
		{
			// The file is checked before it is loaded, and only then is its duration shown.
			_soundRecorder.CheckForValidFile();
			_soundRecorder.LoadSoundFromText();
			_soundLengthTextBox.Text = _soundRecorder.SoundDurationText;
		}

		private void Save()
		{
			// create temporary File to which the file will be saved to
			_recordedSound.SoundFullName = System.IO.Path.GetTempFileName();

			// If the recorder reports failure or the file is gone, the path is reset to an empty
			// string, so an empty path means no usable sound.
			if(!_soundRecorder.Save(_recordedSound.SoundFullName)||!File.Exists(_recordedSound.SoundFullName))
			{
				_recordedSound.SoundFullName = string.Empty;
			}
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
		/// Runs only between the handler's Start and Stop requests, refreshing the bar while a
		/// sound plays.
		/// </summary>
		private void UpdateProgressBarTimerTick(object sender, EventArgs e)
		{
			_progressBar.Value = _soundRecorder.GetProgressInPercentage();
		}

		private void SoundPropertiesButtonClick(object sender, EventArgs e)
		{
			// Opens the Windows Sound control panel through rundll32 with no owner window; 1 is
			// the normal show-window command.
			Shell.ShellExecute(new IntPtr(0), "open", "Rundll32.exe", "shell32.dll,Control_RunDLL mmsys.cpl", string.Empty, 1);
		}

		private void OkClick(object sender, EventArgs e)
		{
			Save();
		}

		private void CancelClick(object sender, EventArgs e)
		{
			_soundRecorder.StopPlayback();
			// Clears any earlier result so the caller sees an empty string after Cancel.
			_recordedSound.SoundFullName = string.Empty;
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickRecordDialog));
            this._soundPropertiesButton = new System.Windows.Forms.Button();
            this._playButton = new System.Windows.Forms.Button();
            this._recordButton = new System.Windows.Forms.Button();
            this._soundLengthTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this._progressBar = new System.Windows.Forms.ProgressBar();
            this._updateProgressBarTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(_cancelButton, "_cancelButton");
            this._cancelButton.Click += new System.EventHandler(this.CancelClick);
            // 
            // _okButton
            // 
            resources.ApplyResources(_okButton, "_okButton");
            this._okButton.Click += new System.EventHandler(this.OkClick);
            // 
            // _soundPropertiesButton
            // 
            resources.ApplyResources(this._soundPropertiesButton, "_soundPropertiesButton");
            this._soundPropertiesButton.Name = "_soundPropertiesButton";
            this._soundPropertiesButton.UseVisualStyleBackColor = true;
            this._soundPropertiesButton.Click += new System.EventHandler(this.SoundPropertiesButtonClick);
            // 
            // _playButton
            // 
            resources.ApplyResources(this._playButton, "_playButton");
            this._playButton.Name = "_playButton";
            this._playButton.UseVisualStyleBackColor = true;
            this._playButton.Click += new System.EventHandler(this.PlayButtonClick);
            // 
            // _recordButton
            // 
            resources.ApplyResources(this._recordButton, "_recordButton");
            this._recordButton.Name = "_recordButton";
            this._recordButton.UseVisualStyleBackColor = true;
            this._recordButton.Click += new System.EventHandler(this.RecordButtonClick);
            // 
            // _soundLengthTextBox
            // 
            resources.ApplyResources(this._soundLengthTextBox, "_soundLengthTextBox");
            this._soundLengthTextBox.Name = "_soundLengthTextBox";
            this._soundLengthTextBox.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // _progressBar
            // 
            resources.ApplyResources(this._progressBar, "_progressBar");
            this._progressBar.Name = "_progressBar";
            // 
            // _updateProgressBarTimer
            // 
            this._updateProgressBarTimer.Tick += new System.EventHandler(this.UpdateProgressBarTimerTick);
            // 
            // QuickRecordDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._soundPropertiesButton);
            this.Controls.Add(this._playButton);
            this.Controls.Add(this._recordButton);
            this.Controls.Add(this._soundLengthTextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this._progressBar);
            this.Name = "QuickRecordDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._progressBar, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this._soundLengthTextBox, 0);
            this.Controls.SetChildIndex(this._recordButton, 0);
            this.Controls.SetChildIndex(this._playButton, 0);
            this.Controls.SetChildIndex(this._soundPropertiesButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		private Button _soundPropertiesButton;
		private Button _playButton;
		private Button _recordButton;
		private TextBox _soundLengthTextBox;
		private Label label4;
		private ProgressBar _progressBar;
		private Timer _updateProgressBarTimer;
		#endregion
	}
}
