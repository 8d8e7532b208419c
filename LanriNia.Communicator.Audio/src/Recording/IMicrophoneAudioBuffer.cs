/*
 * Contract for starting and stopping recording, with audio buffers delivered through an event.
 */
using System;
using NAudio.Wave;

namespace LanriNia.Communicator.Audio.Recording
{
	interface IMicrophoneAudioBuffer
	{
        event EventHandler<AudioBufferEventArgs> AudioBufferReceived;

        void StartRecording();
        void StopRecording();
    }
}
