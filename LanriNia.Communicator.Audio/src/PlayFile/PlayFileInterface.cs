/*
 * Plays audio items through the wrapper's engine, from an in-memory buffer or from a file path,
 * and can block the caller until playback stops or a time limit runs out. The constructor
 * subscribes to the wrapper's playback-ended event and re-raises it as the base class's completion
 * notification. Status queries and stop requests go straight to the wrapper.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities;
using TerminationHandler = LanriNia.Communicator.Utilities.TerminationHandler;
using AudioDjStudio;

namespace LanriNia.Communicator.Audio.PlayFile
{
  internal class PlayFileInterface : AudioOutputInterface
  {
    internal PlayFileInterface(AudioState audioState, 
                                AudioDjWrapper audioDjWrapper, bool isAudibleCue)
      : base(audioState, audioDjWrapper, isAudibleCue)
    {
      // The subscription is made per instance, so completion is reported whether or not a caller
      // chose to wait.
      AudioDjWrapper.PlayBackEnded += OnPlayingStopped;
    }

    internal bool Play(AudioItem audioItem, bool bWaitUntilFinished)
    {
      if ( audioItem == null )
        return false;

      // Shorthand for a single, non-looping play on player 0.
      return Play(audioItem, false, bWaitUntilFinished, 0);
    }

    /// <summary>
    /// Buffered items play from memory, others from their path. player picks the engine player.
    /// </summary>
    internal bool Play(AudioItem audioItem, bool loop, bool bWaitUntilFinished, short player)
    {
      if (audioItem == null)
        return false;

      bool bResult;

      if (audioItem.IsInMemory)
        bResult = AudioDjWrapper.PlayFromMedia(audioItem.Buffer, player,
                                                loop);
      else
        bResult = AudioDjWrapper.PlayFromFile(audioItem.Path, player, loop);

      if ( bResult )
      {
        // Waiting happens only after a successful start, and the result reports only that start,
        // not whether playback finished within the limit.
        if ( bWaitUntilFinished )
        {
          TerminationHandler.TerminationHandlerSingleton.BeginNoTerminationSection();
          // Waits at most 600 × 100 ms, which is 60 seconds. DoEvents keeps the UI responsive, and
          // the no-termination section stops shutdown while it waits.
          for ( int i = 0; i < 600; ++i )
          {
            Application.DoEvents();
            Thread.Sleep( 100 );

            // The check follows the sleep, so a waiting caller always pauses at least 100 ms, even
            // for very short sounds.
            if ( ! AudioDjWrapper.IsPlaying() )
              break;
          }
          TerminationHandler.TerminationHandlerSingleton.EndNoTerminationSection();
        }
      }

      return bResult;
    }

    internal override bool IsPlaying()
    {
      return AudioDjWrapper.IsPlaying();
    }

    internal override void StopPlayback()
    {
      AudioDjWrapper.StopPlayingAllPlayers();
    }

    /// <summary>
    /// Unlike the override above, this stops only the given player.
    /// </summary>
    internal void StopPlayback(short playerNumber)
    {
      AudioDjWrapper.StopPlaying( playerNumber );
    }

    private void OnPlayingStopped(object sender, AudioDjWrapperEventArgs e)
    {
      OnPlaybackCompleted( this, e );
    }
  }
}
