/*
 * Declares the contracts audio clients use: notification and communication playback, spoken text,
 * TTS buffer events during calls, and output device lookup per sound type. The interfaces only
 * declare members, so the behaviour comes from their implementers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Audio.Recording;

namespace LanriNia.Communicator.Audio
{
    public interface INotificationAudio
    {
        /// <summary>
        /// Returns a long, the same type that StopPlayback(long playRequestId) takes to stop one
        /// request.
        /// </summary>
        long PlayFile(string fileName, bool bLoop, bool bWaitUntilFinished);
        long PlayFile(AudioItem audioItem, bool bLoop, bool bWaitUntilFinished);
        void StopPlayback();
        void StopPlayback(long playRequestId);
        void SetOutputDeviceFromSettings(OutputDeviceType type, string id, OutputDeviceBalance balance);
    }

    public interface ICommunicationAudio
    {
        long PlayFile(AudioItem audioItem, bool bLoop, bool bWaitUntilFinished);
        bool IsPlaying { get; }
        void StopPlayback();
        void PlaySentence(string strText, bool bSapiAsReserve, bool bWaitUntilFinished);
        void PlaySoundSentences(List<string> soundSentences, bool bRevert, bool bWait);
        void SpeakTts(string text, bool bUsePronunciation);
        void StopTts();
        void SpeakSentence(string strText, bool bWaitUntilFinished);
        bool CanPronounceText(string text);
        void SetOutputDeviceFromSettings(OutputDeviceType type, string id, OutputDeviceBalance balance);
    }

    public interface ICallAudio
    {
        event EventHandler<AudioBufferEventArgs> TtsBufferReceived;
        event EventHandler TtsStoppedPlaying;

        bool IsCallInProgress { get; set; }
    }

    public interface ISelectedOutputDeviceManager
    {
        event EventHandler<SelectedOutputDeviceChangedEventArgs> SelectedOutputDeviceChanged;

        /// <summary>
        /// Looks up the device for one SoundType; subscribers to SelectedOutputDeviceChanged are
        /// told when that choice changes.
        /// </summary>
        OutputDevice GetOutputDevice(SoundType type);
    }
}
