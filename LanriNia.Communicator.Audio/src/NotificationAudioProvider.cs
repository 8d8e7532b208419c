/*
 * Exposes the notification output device through INotificationAudio by forwarding each call to one
 * NotificationAudioController. A plain file name is first wrapped in a new AudioItem, so both
 * PlayFile overloads reach the same slot-based playback and return its request id, or 0 when no
 * slot is free.
 */
namespace LanriNia.Communicator.Audio
{
    internal class NotificationAudioProvider : INotificationAudio
    {
        private readonly NotificationAudioController _notificationAudioController;

        internal NotificationAudioProvider(NotificationAudioController notificationAudioController)
        {
            _notificationAudioController = notificationAudioController;
        }

        public long PlayFile(string fileName, bool bLoop, bool bWaitUntilFinished)
        {
            return _notificationAudioController.PlayFile(new AudioItem(fileName), bLoop, bWaitUntilFinished);
        }

        public long PlayFile(AudioItem audioItem, bool bLoop, bool bWaitUntilFinished)
        {
            return _notificationAudioController.PlayFile(audioItem, bLoop, bWaitUntilFinished);
        }

        public void StopPlayback()
        {
            // Calls the parameterless stop, which is separate from the per-request StopPlayback
            // below and is not overridden in NotificationAudioController.
            _notificationAudioController.StopPlayback();
        }

        public void StopPlayback(long playRequestId)
        {
            _notificationAudioController.StopPlayback(playRequestId);
        }

        public void SetOutputDeviceFromSettings(OutputDeviceType type, string id, OutputDeviceBalance balance)
        {
            _notificationAudioController.SetOutputDeviceFromSettings(type, id, balance);
        }
    }
}
