/*
 * Holds one utterance and its playback options, and starts it on the speech object when the worker
 * thread executes it. Output device name and balance are not used here.
 * ChantThreadApplicationContext reads them and adjusts the device balance before calling Execute.
 * An empty name, which the shorter constructor supplies, makes it skip that step.
 */
using Chant.SpeechKit;
using Chant.Shared;

namespace LanriNia.Communicator.Audio.TTS.ChantCommandQueueSystem
{
    class ChantSpeakTextCommand : ChantCommandBase
    {
        private readonly string _textToSpeak;
        private readonly ChantPlaybackStyle _playbackStyle;
        private readonly ChantPlaybackResult _playbackResult;
        private readonly ChantAudioFormat _audioFormat;

        internal string OutputDeviceName { get; set; }
        internal OutputDeviceBalance Balance { get; set; }

        public ChantSpeakTextCommand(string textToSpeak,
                                    ChantPlaybackStyle playbackStyle,
                                    ChantPlaybackResult playbackResult,
                                    ChantAudioFormat audioFormat,
                                    string deviceName,
                                    OutputDeviceBalance balance)
        {
            _textToSpeak = textToSpeak;
            _playbackStyle = playbackStyle;
            _playbackResult = playbackResult;
            _audioFormat = audioFormat;
            OutputDeviceName = deviceName;
            Balance = balance;
        }

        public ChantSpeakTextCommand(string textToSpeak,
                                    ChantPlaybackStyle playbackStyle,
                                    ChantPlaybackResult playbackResult,
                                    ChantAudioFormat audioFormat)
        {
            _textToSpeak = textToSpeak;
            _playbackStyle = playbackStyle;
            _playbackResult = playbackResult;
            _audioFormat = audioFormat;
            OutputDeviceName = string.Empty;
            Balance = OutputDeviceBalance.Center;
        }

        public override string ToString()
        {
            return "SpeakTextCommand: " + _textToSpeak;
        }

        internal override void Execute(NChantTTS chantTts)
        {
            AudioLogging.Logger.Instance.Info("ChantSpeakCommand: Begin execute: " + ObfuscateString(_textToSpeak));

            if (chantTts != null)
            {
                // Playback is only started here; the worker loop then waits for the AudioStart
                // event. The second format argument is always the default format, and the stored
                // _audioFormat goes in the later position.
                chantTts.StartPlayback(_textToSpeak, 0,
                    ChantPlaybackObject.ChantPlaybackObject_Wave,
                    ChantAudioFormat.ChantAudioFormat_Default,
                    string.Empty, // file name ("Fileout")
                    _playbackResult,
                    _audioFormat,
                    _playbackStyle);

                AudioLogging.Logger.Instance.Info("ChantSpeakCommand: Done start speak.");
            }
        }

        /// <summary>
        /// Builds the logged form of the text from every third character of its first 60, so it has
        /// at most 20 characters. "Hello world" gives "Hlwl" (indices 0, 3, 6, 9), and an empty
        /// string gives an empty string.
        /// </summary>
        private string ObfuscateString(string text)
        {
            string result = string.Empty;
            for (var i = 0; i < text.Length && i < 60; i += 3)
            {
                result += text[i];
            }
            return result;
        }
    }
}
