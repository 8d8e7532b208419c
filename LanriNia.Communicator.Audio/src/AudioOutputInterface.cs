/*
 * Abstract base for audio outputs. It holds the shared AudioState and the AudioDjWrapper that
 * plays the audio. Subclasses call OnPlaybackCompleted to raise PlaybackCompleted, and read
 * OnThePhone, which callers set through IsOnThePhone.
 */
using LanriNia.Communicator.Audio.PlayFile;

namespace LanriNia.Communicator.Audio
{
  internal abstract class AudioOutputInterface
  {
    protected readonly AudioState AudioState;
    protected AudioDjWrapper AudioDjWrapper;

    protected bool OnThePhone;

    internal delegate void PlayBackCompletedEvent(object sender, AudioDjWrapperEventArgs args);
    internal event PlayBackCompletedEvent PlaybackCompleted;

    internal AudioOutputInterface(AudioState audioState, AudioDjWrapper audioDjWrapper, bool isAudibleCue)
    {
      AudioState = audioState;
      AudioDjWrapper = audioDjWrapper;
      IsAudibleCue = isAudibleCue;
    }

    protected bool IsAudibleCue { get; private set; }

    protected void OnPlaybackCompleted( object sender, AudioDjWrapperEventArgs args )
    {
      PlaybackCompleted( sender, args );
    }

    /// <summary>
    /// Write-only. The value is only stored in OnThePhone, for subclasses to read.
    /// </summary>
    internal bool IsOnThePhone
    {
      set { OnThePhone = value; }
    }

    internal abstract bool IsPlaying();

    internal abstract void StopPlayback();
  }
}
