/*
 * Plays notification sounds for Skype events through the shared notification audio player.
 * Subscribe resolves the three lazily imported managers and hooks their events. Unsubscribe
 * unhooks the same handlers and stops every sound the class tracks. Handlers share _currentSound,
 * which records whether the looping incoming ring or dial tone is active. While a loop plays,
 * one-shot message and authorisation sounds are skipped and the ring is not restarted. Each
 * PlayFile call returns a request id, which is kept per sound so that playback can be stopped
 * later.
 */
using System;
using System.ComponentModel.Composition;
using LanriNia.Communicator.Audio;
using LanriNia.Communicator.SkypeContracts;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin
{
    internal class SoundManager
    {
        /// <summary>
        /// Audio items are built once per instance from embedded resources and reused. Handlers
        /// tell which loop is active by reference comparison against _incomingCallAudioItem and
        /// _dialingAudioItem.
        /// </summary>
        private readonly AudioItem _incomingCallAudioItem = new AudioItem(Resources.Being_5_7_incoming_Call);
        private readonly AudioItem _incomingMessageAudioItem = new AudioItem(Resources.Being_12_message_received);
        private readonly AudioItem _callHangUpAudioItem = new AudioItem(Resources.Being_8_remote_hangup);
        private readonly AudioItem _authReqAudioItem = new AudioItem(Resources.Being_15_authorisation_request_received);
        private readonly AudioItem _dialingAudioItem = new AudioItem(Resources.Being_6_3_outgoing_Call);

        /// <summary>
        /// Ids returned by PlayFile for the latest play of each sound, used by StopPlayback. Each
        /// is overwritten by the next play of that sound.
        /// </summary>
        private long _incomingCallRequestId;
        private long _incomingMessageRequestId;
        private long _callHangUpRequestId;
        private long _authReqRequestId;
        private long _dialingRequestId;

        /// <summary>
        /// Holds one of the two looping items while it plays, otherwise null. One-shot sounds never
        /// set it.
        /// </summary>
        private AudioItem _currentSound;

        private Lazy<IContactManager> ContactManager { get; set; }
        private Lazy<ICallManager> CallManager { get; set; }
        private Lazy<IMessageManager> MessageManager { get; set; }

        /// <summary>
        /// Managers arrive wrapped in Lazy, so none is resolved until Subscribe or Unsubscribe
        /// reads Value.
        /// </summary>
        [ImportingConstructor]
        public SoundManager(Lazy<IContactManager> contactManager, Lazy<ICallManager> callManager,
                            Lazy<IMessageManager> messageManager)
        {
            ContactManager = contactManager;
            CallManager = callManager;
            MessageManager = messageManager;
        }

        /// <summary>
        /// Calling this twice attaches each handler twice, so each event would then play its sound
        /// twice.
        /// </summary>
        public void Subscribe()
        {
            ContactManager.Value.AuthRequestReceived += AuthoRequestReceivedHandler;

            CallManager.Value.SkypeCallReceived += IncomingCallReceived;
            CallManager.Value.SkypeCallStatusChanged += SkypeCurrentCallStatusChangedHandler;
            CallManager.Value.SkypeCallEnded += SkypeCallEndedHandler;

            MessageManager.Value.NewIncomingMessageReceived += IncomingMessageReceived;
        }

        public void Unsubscribe()
        {
            ContactManager.Value.AuthRequestReceived -= AuthoRequestReceivedHandler;

            CallManager.Value.SkypeCallReceived -= IncomingCallReceived;
            CallManager.Value.SkypeCallStatusChanged -= SkypeCurrentCallStatusChangedHandler;
            CallManager.Value.SkypeCallEnded -= SkypeCallEndedHandler;

            MessageManager.Value.NewIncomingMessageReceived -= IncomingMessageReceived;

            // Handlers are unhooked first, then any sound still tracked is stopped, including a
            // looping ring or dial tone.
            StopAllSounds();
        }

        private void StopAllSounds()
        {
            AudioHandlerSingleton.Instance.NotificationAudio.StopPlayback(_incomingCallRequestId);
            AudioHandlerSingleton.Instance.NotificationAudio.StopPlayback(_incomingMessageRequestId);
            AudioHandlerSingleton.Instance.NotificationAudio.StopPlayback(_callHangUpRequestId);
            AudioHandlerSingleton.Instance.NotificationAudio.StopPlayback(_authReqRequestId);
            AudioHandlerSingleton.Instance.NotificationAudio.StopPlayback(_dialingRequestId);
        }

        private void IncomingMessageReceived(object sender, EventArgs e)
        {
            // The message chime is dropped, not queued, while the ring or dial loop plays.
            if (IsDialingOrRingingSoundPlay()) return;
            _incomingMessageRequestId = AudioHandlerSingleton.Instance.NotificationAudio.PlayFile(_incomingMessageAudioItem,
                                                                                     bLoop: false, bWaitUntilFinished: false);
        }

        private void SkypeCallEndedHandler(object sender, EventArgs e)
        {
            // Blocks the thread that raised the event for one second before the one-shot hang-up
            // tone starts.
            System.Threading.Thread.Sleep(1000);
            _callHangUpRequestId = AudioHandlerSingleton.Instance.NotificationAudio.PlayFile(_callHangUpAudioItem,
                                                                                  bLoop: false, bWaitUntilFinished: false);
        }

        private void SkypeCurrentCallStatusChangedHandler(object sender, EventArgs e)
        {
            // The status comes from CallManager's pending call, not from the handler's arguments.
            var call = CallManager.Value.GetPendingCall();

             // Any status other than ringing ends the incoming ring loop.
             if (call.Status != CallStatus.Ringing)
                {
                    AudioHandlerSingleton.Instance.NotificationAudio.StopPlayback(_incomingCallRequestId);
                    _currentSound = null;
                }

             // Dialing (an outgoing call) starts the looping dial tone; returning keeps the check
             // below from stopping it straight away.
             if (call.Status == CallStatus.Connecting)
             {
                 _dialingRequestId = AudioHandlerSingleton.Instance.NotificationAudio.PlayFile(
                     _dialingAudioItem,
                     bLoop: true, bWaitUntilFinished: false);
                 _currentSound = _dialingAudioItem;

                 return;
             }

             // Reached for every status except Connecting. If the dial tone was current and
             // Ringing arrives, the first block is skipped but this one stops the dial tone. While
             // an incoming call rings, a Ringing status skips both blocks and the ring keeps
             // looping.
             if (_currentSound != _incomingCallAudioItem)
             {
                 AudioHandlerSingleton.Instance.NotificationAudio.StopPlayback(_dialingRequestId);
                 _currentSound = null;
             }
        }

        private void IncomingCallReceived(object sender, EventArgs e)
        {
            // A repeated call-received event while the ring already loops does nothing, so the
            // ring is not started twice and its request id is not overwritten.
            if (_currentSound == _incomingCallAudioItem) return;
            _incomingCallRequestId = AudioHandlerSingleton.Instance.NotificationAudio.PlayFile(
                _incomingCallAudioItem,
                bLoop: true, bWaitUntilFinished: false);
            _currentSound = _incomingCallAudioItem;
        }

        private void AuthoRequestReceivedHandler(object sender, EventArgs e)
        {
            if (IsDialingOrRingingSoundPlay()) return;
            _authReqRequestId = AudioHandlerSingleton.Instance.NotificationAudio.PlayFile(_authReqAudioItem,
                                                                                           bLoop: false,
                                                                                           bWaitUntilFinished: false);
        }

        private bool IsDialingOrRingingSoundPlay()
        {
            // True only while a looping sound is recorded in _currentSound.
            return (_currentSound == _dialingAudioItem || _currentSound == _incomingCallAudioItem);
        }
    }
}
