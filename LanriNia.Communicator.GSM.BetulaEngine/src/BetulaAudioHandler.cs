/*
 * Routes text-to-speech audio into a GSM call while call audio is active. Activate subscribes to
 * the provider's call-audio start and stop events, and Deactivate removes those subscriptions. On
 * start, the handler subscribes to the shared CallAudio object's TTS buffer and TTS-stopped events
 * and marks a call in progress. On stop, it clears the flag and removes both TTS subscriptions.
 */
using LanriNia.Communicator.Audio;
using LanriNia.Communicator.Audio.Recording;
using LanriNia.Communicator.GSM.BetulaEngine.GsmProvider;
using System;

namespace LanriNia.Communicator.GSM.BetulaEngine
{
	internal class BetulaAudioHandler
	{
		#region Private Fields

		private readonly IGsmProvider _gsmProvider;

		#endregion

		#region Constructors

		internal BetulaAudioHandler( IGsmProvider gsmProvider )
		{
			_gsmProvider = gsmProvider;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Each call adds another subscription, so calling this twice without Deactivate makes
		/// every audio start and stop run its handler twice.
		/// </summary>
		internal void Activate( )
		{
			_gsmProvider.CallAudioStarted += CallAudioStartedHandler;
			_gsmProvider.CallAudioStopped += CallAudioStoppedHandler;
		}

		internal void Deactivate( )
		{
			_gsmProvider.CallAudioStarted -= CallAudioStartedHandler;
			_gsmProvider.CallAudioStopped -= CallAudioStoppedHandler;
		}

		private void CallAudioOnTtsBufferReceived( object sender, AudioBufferEventArgs eventArgs )
		{
			// A null argument or an empty buffer is dropped, so the provider only receives TTS
			// buffers that hold data.
			if( eventArgs != null && eventArgs.Buffer.Length > 0 )
			{
				_gsmProvider.SendTtsBuffer( eventArgs.Buffer );
			}
		}

		private void CallAudioOnTtsStoppedPlaying( object sender, EventArgs eventArgs )
		{
			_gsmProvider.StopSendingTts();
		}

		private void CallAudioStartedHandler( object sender, EventArgs eventArgs )
		{
			AudioHandlerSingleton.Instance.CallAudio.TtsBufferReceived += CallAudioOnTtsBufferReceived;
			AudioHandlerSingleton.Instance.CallAudio.TtsStoppedPlaying += CallAudioOnTtsStoppedPlaying;
			AudioHandlerSingleton.Instance.CallAudio.IsCallInProgress = true;
		}

		private void CallAudioStoppedHandler( object sender, EventArgs eventArgs )
		{
			// This undoes the start handler in reverse order: the in-progress flag is cleared
			// first, then both TTS subscriptions are removed.
			AudioHandlerSingleton.Instance.CallAudio.IsCallInProgress = false;
			AudioHandlerSingleton.Instance.CallAudio.TtsStoppedPlaying -= CallAudioOnTtsStoppedPlaying;
			AudioHandlerSingleton.Instance.CallAudio.TtsBufferReceived -= CallAudioOnTtsBufferReceived;
		}

		#endregion
	}
}
