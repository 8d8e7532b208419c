/*
 * Builds the speech objects and wires them to one shared ChantWrapper: TtsPlayer, AcapelaHandler
 * and TtsVoiceCollection all receive the same instance in the constructor. UpdateToUserSettings
 * copies the saved AudioState settings into that wrapper.
 */
namespace LanriNia.Communicator.Audio.TTS
{
     internal class TtsHandler
     {
          private readonly ChantWrapper _chantWrapper;
          private readonly AcapelaHandler _acapelaHandler;
          private readonly TtsPlayer _ttsPlayer;
          private readonly TtsVoiceCollection _ttsVoiceCollection;
          private readonly AudioState _audioState;

          public TtsHandler(AudioState audioState, OutputDeviceHandler odh)
          {
               _chantWrapper = new ChantWrapper(odh);
               _acapelaHandler = new AcapelaHandler();
               _ttsVoiceCollection = new TtsVoiceCollection(audioState);
               _ttsPlayer = new TtsPlayer(audioState);

               _ttsPlayer.ChantWrapper = _chantWrapper;
               _acapelaHandler.ChantWrapper = _chantWrapper;
               _ttsVoiceCollection.ChantWrapper = _chantWrapper;
               _ttsVoiceCollection.AcapelaHandler = _acapelaHandler;

               _audioState = audioState;
          }

          public TtsPlayer TtsPlayer
          {
               get { return _ttsPlayer; }
          }

          public TtsVoiceCollection Voices
          {
               get { return _ttsVoiceCollection; }
          }

          /// <summary>
          /// When speech is enabled, the method initializes the voice list and reads the engine's
          /// current voice. It switches voices when the saved name differs. It also switches when
          /// the versions differ, but only if the saved version is not None. Speed is applied last
          /// in every enabled case.
          /// </summary>
          public void UpdateToUserSettings()
          {
               _chantWrapper.Enabled = _audioState.SapiEnabled;
               if (_chantWrapper.Enabled)
               {
                    _ttsVoiceCollection.Initialize();
                    // GetTtsVoice returns null if no engine matches, and then no voice switch is
                    // attempted.
                    var currentVoice = _chantWrapper.GetTtsVoice(_chantWrapper.GetCurrentEngineIndex());
                    if (currentVoice != null)
                    {
                         if (currentVoice.Name != _audioState.VoiceName ||
                              (currentVoice.AcapelaVersion != _audioState.VoiceVersion && _audioState.VoiceVersion != AcapelaHandler.AcapelaVersion.None))
                         {
                              _ttsVoiceCollection.SetActiveVoice(_audioState.VoiceName, _audioState.VoiceVersion, true);
                         }
                    }
                    _chantWrapper.SetSpeed(_audioState.Speed);
               }
          }

          internal bool CanAdjustSpeed()
          {
               return _chantWrapper.CanAdjustSpeed();
          }
     }
}
