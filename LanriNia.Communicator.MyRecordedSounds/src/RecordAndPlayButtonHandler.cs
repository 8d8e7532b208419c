/*
 * Drives the record and play buttons of a recording view from the state of a SoundRecorder.
 * SetButtonStates reads PlayerState and picks one click action per button, and each button's
 * enabled flag and caption follow from that action. DoRecordClick and DoPlayClick run whichever
 * action is current, so SetButtonStates has to run before clicks do anything and again after the
 * recorder changes state. The playback actions also set ProgressBarTimer and raise
 * OnStatusChanged.
 */
using System;
using LanriNia.Communicator.MyRecordedSounds.Properties;

namespace LanriNia.Communicator.MyRecordedSounds
{
	internal class RecordAndPlayButtonHandler
	{
		private delegate void ButtonClickHandler();
		internal delegate void StatusChangedEventHandler();

		private bool _recordButtonEnabled;
		private bool _playButtonEnabled;
		private string _recordButtonText;
		private string _playButtonText;
		private Status _progressBarTimer;
		private SoundRecorder _soundRecorder;

		/// <summary>
		/// The current action of each button; null means the button is disabled and its clicks are
		/// ignored.
		/// </summary>
		private ButtonClickHandler _doRecordClick;
		private ButtonClickHandler _doPlayClick;

		internal event StatusChangedEventHandler OnStatusChanged;

		internal RecordAndPlayButtonHandler(SoundRecorder soundRecorder)
		{
			// Record starts enabled and Play disabled, though no record action exists until
			// SetButtonStates runs.
			_recordButtonEnabled = true;
			_playButtonEnabled = false;
			_recordButtonText = MyRecordedSoundsResource.Record;
			_playButtonText = MyRecordedSoundsResource.Play;
			_progressBarTimer = Status.Normal;
			_soundRecorder = soundRecorder;
		}

		public bool RecordButtonEnabled
		{
			get { return _recordButtonEnabled; }
		}

		public bool PlayButtonEnabled
		{
			get { return _playButtonEnabled; }
		}

		public string RecordButtonText
		{
			get { return _recordButtonText; }
		}

		public string PlayButtonText
		{
			get { return _playButtonText; }
		}

		public Status ProgressBarTimer
		{
			get { return _progressBarTimer; }
			set { _progressBarTimer = value; }
		}

		private SoundRecorder soundRecorder
		{
			get { return _soundRecorder; }
			set { _soundRecorder = value; }
		}

		internal void SetButtonStates()
		{
			switch (soundRecorder.PlayerState)
			{
				case SoundRecorder.State.Initial:
					SetRecordButtonHandler(StartRecording);
					SetPlayButtonHandler(null);
					break;
				case SoundRecorder.State.Recording:
					SetRecordButtonHandler(StopRecording);
					SetPlayButtonHandler(null);
					break;
				case SoundRecorder.State.Normal:
					SetRecordButtonHandler(StartRecording);
					SetPlayButtonHandler(StartPlayback);
					break;
				case SoundRecorder.State.Playing:
					SetRecordButtonHandler(null);
					SetPlayButtonHandler(StopPlayback);
					break;
				// Any state outside the four handled ones throws ArgumentException.
				default:
					throw new ArgumentException(string.Format("Unsupported state: '{0}'", soundRecorder.PlayerState));
			}
		}

		private void SetRecordButtonHandler(ButtonClickHandler handler)
		{
			// Delegate equality compares target and method, so passing the same action again
			// leaves the fields untouched; only a real change resets the enabled flag and caption.
			if (_doRecordClick != handler)
			{
				_doRecordClick = handler;
				_recordButtonEnabled = (handler != null);
				// The caption reads Stop only while the action is StopRecording; any other action,
				// or none, shows Record.
				_recordButtonText = handler == StopRecording ? MyRecordedSoundsResource.Stop : MyRecordedSoundsResource.Record;
			}
		}

		private void SetPlayButtonHandler(ButtonClickHandler handler)
		{
			if (_doPlayClick != handler)
			{
				_doPlayClick = handler;
				_playButtonEnabled = (handler != null);
				_playButtonText = handler == StopPlayback ? MyRecordedSoundsResource.Stop : MyRecordedSoundsResource.Play;
			}
		}

		private void StopPlayback()
		{
			// ProgressBarTimer is set before listeners are notified, so an OnStatusChanged handler
			// already sees Stop.
			ProgressBarTimer = Status.Stop;
			soundRecorder.StopPlayback();

			if (OnStatusChanged != null)
			{
				this.OnStatusChanged();
			}
		}

		private void StartPlayback()
		{
			// Only a successful start marks the timer Start and raises OnStatusChanged; a failed
			// start changes nothing.
			if (soundRecorder.StartPlayback())
			{
				ProgressBarTimer = Status.Start;

				if (OnStatusChanged != null)
				{
					this.OnStatusChanged();
				}
			}
		}

		/// <summary>
		/// The recording actions raise no OnStatusChanged, so the buttons refresh only when
		/// SetButtonStates is called again.
		/// </summary>
		private void StopRecording()
		{
			soundRecorder.StopRecording();
		}

		private void StartRecording()
		{
			soundRecorder.StartRecording();
		}

		internal void DoRecordClick()
		{
			if (_doRecordClick != null)
			{
				_doRecordClick();
			}
		}

		internal void DoPlayClick()
		{
			if (_doPlayClick != null)
			{
				_doPlayClick();
			}
		}

		public enum Status
		{
			Start,
			Stop,
			Normal
		}
	}
}
