/*
 * Follows the call in progress through the core application's DialerInfoChanged events, which have
 * effect only while telephony is enabled. Each event is compared with the previously stored
 * DialerInfo to detect a call being answered or an outbound call being hung up. It then looks up
 * the recipient contact, starts or stops the ringing sound and its repeat timer, and updates the
 * speech controller's on-the-phone flag. It can also play the greeting or clear the handler's
 * outgoing recipient, and finally raises CurrentCallInfoChanged.
 */
using System.Windows.Forms;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.Audio;
using VSCommunicatorLib;
using System;
using ITools = VSCommunicatorLib.ITools;
using LanriNia.Communicator.GSMPlugin.Properties;

namespace LanriNia.Communicator.GSMPlugin
{
	internal class CurrentCallInfo
	{
		internal delegate void CurrentCallInfoChangedHandler(CurrentCallInfo info);
		internal event CurrentCallInfoChangedHandler CurrentCallInfoChanged;
		private Contact _recipient;
		private DialerInfo _info;
		private readonly CallHandler _callHandler;
		private bool _isOnThePhone;
		private Timer _ringTimer;
		private long _ringInRequestId;
		private long _ringOutRequestId;

		internal CurrentCallInfo(CallHandler callHandler)
		{
			_info = new DialerInfo();
			_callHandler = callHandler;
		}

		internal void RegisterListening(IGSMApplication app)
		{
			app.DialerInfoChanged += DialerInfoChanged;
		}

		private void DialerInfoChanged(DialerInfo info)
		{
			if (!Settings.Default.TelephonyEnabled) {
				return;
			}

			// An empty number clears the recipient. A contact lookup happens only when the number
			// changes, so repeated events for the same call reuse the earlier result.
			if (info.PhoneNumber == string.Empty) {
				_recipient = null;
			} else if (_recipient == null || _recipient.PhoneNumber != info.PhoneNumber) {
				_recipient = _callHandler.CallingContactsDocument.Contacts.GetContactByPhoneNumber(info.PhoneNumber);
			}

			// Both flags must be computed from the old _info before it is replaced on the next
			// line. gotHung only fires for outbound calls.
			bool gotConnected = _info.State != DialState.InProgress && info.State == DialState.InProgress;
			bool gotHung = _info.State != DialState.Available && info.State == DialState.Available && _info.Direction == DialDirection.OutBound;

			_info = new DialerInfo(info);
			// The first Initializing event plays the ring at once and starts a timer that replays
			// it every 5000 ms. Any later non-Initializing event stops both the timer and the
			// playback.
			if (_ringTimer == null && _info.State == DialState.Initializing) {
				PlayRing();
				StartRingTimer();
			} else if (_ringTimer != null && _info.State != DialState.Initializing) {
				StopRingTimer();
				StopRing();
			}

			if (gotConnected) {
				_isOnThePhone = true;
				_callHandler.GetDisplayDocument().Application.Tools.SpeechController.SetIsOnThePhone(true);
				if (_info.Direction == DialDirection.InBound) {
					PlayGreetingMessage();
				}
			}

			// Any state other than InProgress clears the flag, including a drop that never passes
			// through Available.
			if (_info.State != DialState.InProgress && _isOnThePhone) {
				_isOnThePhone = false;
				_callHandler.GetDisplayDocument().Application.Tools.SpeechController.SetIsOnThePhone(false);
			}

			if (gotHung) {
				_callHandler.OutgoingCallRecipient = null;
			}

			if (CurrentCallInfoChanged != null) {
				CurrentCallInfoChanged.Invoke(this);
			}
		}

		private void PlayGreetingMessage()
		{
			// Greeting modes other than these two play nothing.
			switch (Settings.Default.IncommingCallGreetingMode) {
				case GreetingMode.ReadMessage:
					_callHandler.GetDisplayDocument().Application.Tools.SpeechController.SpeakSentence(Settings.Default.WelcomeMessageText, false);
					break;
				case GreetingMode.PlayMessage:
					AudioHandlerSingleton.Instance.NotificationAudio.PlayFile(Settings.Default.GreetingSoundFile, false, false);
					break;
			}

		}
		public DialerInfo Info {
			get { return _info; }
		}
		public Contact Recipient {
			get { return _recipient; }
		}
		private void StartRingTimer()
		{
			_ringTimer = new Timer();
			_ringTimer.Tick += RingTimerTick;
			_ringTimer.Interval = 5000;
			_ringTimer.Enabled = true;
		}
		private void StopRingTimer()
		{
			_ringTimer.Enabled = false;
			_ringTimer.Dispose();
			_ringTimer = null;
		}
		private void RingTimerTick(object sender, System.EventArgs e)
		{
			// Exceptions are swallowed so that a failed replay cannot escape the timer callback.
			try {
				PlayRing();
			} catch (Exception) {
			}
		}
		private void PlayRing()
		{
			// Inbound ringing needs RingOnCall and outbound ringing needs RingOnOutgoingCall. Each
			// stores its playback request id for StopRing.
			if (_info.State == DialState.Initializing &&
			_info.Direction == DialDirection.InBound) {

				if (Settings.Default.RingOnCall) {
					_ringInRequestId = AudioHandlerSingleton.Instance.NotificationAudio.PlayFile(Settings.Default.SoundFileOnRingIn, false, false);
				}

			} else if (_info.State == DialState.Initializing &&
						_info.Direction == DialDirection.OutBound &&
						Settings.Default.RingOnOutgoingCall) {

				_ringOutRequestId = AudioHandlerSingleton.Instance.NotificationAudio.PlayFile(Settings.Default.SoundFileOnRingOut, false, false);
			}
		}

		private void StopRing()
		{
			// Stops both stored ids whichever one was used. An id never assigned is still 0.
			AudioHandlerSingleton.Instance.NotificationAudio.StopPlayback(_ringInRequestId);
			AudioHandlerSingleton.Instance.NotificationAudio.StopPlayback(_ringOutRequestId);
		}

		public void UnregisterListners(IGSMApplication app)
		{
			app.DialerInfoChanged -= DialerInfoChanged;
		}
	}
}
