/*
 * Plays notification and call-handling sound files through a pool of four player slots, so several
 * sounds can overlap on one output device. Each PlayFile call claims a free slot, starts the file
 * on that slot's player number and returns the slot's request id. The slot goes back to the pool
 * when the player reports completion through OnPlayingStopped, or at once if starting fails.
 * StopPlayback maps a request id back to its player number to halt that one sound.
 */
using System;
using LanriNia.Communicator.Audio.PlayFile;

namespace LanriNia.Communicator.Audio
{
    ///<summary>
    /// Aka the "Notification" output device (used to output notification and call handling sounds)
    ///</summary>        
    internal class NotificationAudioController : BaseAudioController
    {
        private readonly PlayerRequestManager _playRequestManager;

        internal NotificationAudioController(TTS.TtsHandler ttsHandler, AudioState audioState, OutputDeviceHandler outputDeviceHandler)
            : base(ttsHandler, audioState, outputDeviceHandler, 4, false)
        {
            ActiveInterface = PlayFileInterface;
            PlayFileInterface.PlaybackCompleted += OnPlayingStopped;
            _playRequestManager = new PlayerRequestManager(4);
        }

        private void OnPlayingStopped(Object sender, AudioDjWrapperEventArgs args)
        {
            // Completion arrives by player number, so the slot is looked up that way; an unknown
            // number is ignored.
            var playRequest = _playRequestManager.GetPlayerByPlayerNumber(args.PlayerNumber);
            if (playRequest != null)
            {
                _playRequestManager.SetPlayerAsUnused(playRequest);
            }
        }

        internal override long PlaySoundFile(AudioItem audioItem, bool bLoop, bool bWaitUntilFinished)
        {
            return PlayFile(audioItem, bLoop, bWaitUntilFinished);
        }

        internal override long PlayFile(AudioItem audioItem, bool bLoop, bool bWaitUntilFinished)
        {
            // Null means all four slots are busy; then nothing plays and 0 is returned.
            var playRequestItem = _playRequestManager.GetAvailablePlayerAndSetAsUsed() ;
            if(playRequestItem != null)
            {
                var playSuccess = PlayFileInterface.Play(audioItem, bLoop, bWaitUntilFinished, playRequestItem.PlayerNumber);
                if (!playSuccess)
                {
                    _playRequestManager.SetPlayerAsUnused(playRequestItem);
                }
                return playRequestItem.PlayRequestId;
            }

            return 0;
        }

        // Notifications play files only (see the constructor), so sentences are not spoken on
        // this channel, as AudioHandler also routes none to it.
        internal override void PlaySentence(string strText, bool bSapiAsReserve, bool bWaitUntilFinished)
        {
        }

        internal override void SpeakSentence(string strText, bool bWaitUntilFinished)
        {
        }

        internal override void StopPlayback(long playRequestId)
        {
            var playRequest = _playRequestManager.GetPlayerByRequestId(playRequestId);
            if (playRequest != null)
            {
                // Only the player is halted here; the slot stays marked as used until
                // OnPlayingStopped frees it.
                AudioDjWrapper.StopPlaying(playRequest.PlayerNumber);
            }
        }

    }
}
