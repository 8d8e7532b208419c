/*
 * Adapts a ChantHandler speech engine to the audio layer: each request becomes a command object
 * passed to ChantHandler.PerformCommand. Speech takes one of two routes. Speak lets the engine
 * play directly on a named output device. SpeakToPlayer asks the engine to raise its audio as
 * events, which AudioStart and OnAudioBuffer feed into an IAudioBufferPlayer.
 * SetAcapelaInformation has to run before Create, because Create copies the path and license at
 * that moment. The Enabled flag and HasBeenCreated gate speaking, speed and engine changes.
 */
using Chant.Shared;
using Chant.SpeechKit;
using LanriNia.Communicator.Audio.AudioLogging;
using LanriNia.Communicator.Audio.TTS.ChantCommandQueueSystem;

namespace LanriNia.Communicator.Audio.TTS
{
     internal class ChantWrapper
     {
          private readonly OutputDeviceHandler _outputDeviceHandler;
          private readonly ChantHandler _chantHandler;
          private bool _isEnabled;
          /// <summary>
          /// Only SpeakToPlayer assigns this, and it keeps the last player it was given. From then
          /// on IsSpeaking, StopSpeaking and Destroy also act on that player.
          /// </summary>
          private IAudioBufferPlayer _audioBufferPlayer;
          private string _acapelaLicense;
          private string _acapelaPath;
          private AcapelaHandler.AcapelaVersion _acapelaVersion;
          /// <summary>
          /// Format the engine is asked for when it passes audio to events.
          /// FrequenceFromBufferingFrequency turns it into the sample rate the player is started
          /// with.
          /// </summary>
          private ChantAudioFormat _bufferingFrequency = ChantAudioFormat.PCM_22KHz16BitMono;

          internal ChantWrapper(OutputDeviceHandler odh)
          {
               // Stays None until SetAcapelaInformation runs. It is forwarded only with the
               // default-volume command.
               _acapelaVersion = AcapelaHandler.AcapelaVersion.None;
               _outputDeviceHandler = odh;
               _chantHandler = new ChantHandler();
               // Both handlers do nothing until SpeakToPlayer has stored a player. After that,
               // engine audio is routed there instead of being dropped.
               _chantHandler.OnAudioBuffer += OnAudioBuffer;
               _chantHandler.OnAudioStart += AudioStart;
          }

          ~ChantWrapper()
          {
               // At shutdown the speech thread has stopped and would never answer the destroy command.
               if (!System.Environment.HasShutdownStarted)
               {
                    // Besides stopping the engine, Destroy also stops the buffer players if
                    // SpeakToPlayer ever supplied one.
                    Destroy();
               }
          }

          internal bool Enabled
          {
               get { return _isEnabled; }
               set { _isEnabled = value; }
          }

          /// <summary>
          /// Any value not listed leaves the current format unchanged. Khz16, for example, selects
          /// PCM_16KHz16BitMono, which later gives a player rate of 16000. The format is read when
          /// SpeakToPlayer builds its command, so set it before speaking.
          /// </summary>
          public void SetBufferingFrequency(BufferingFrequency freq)
          {
               switch (freq)
               {
                    case BufferingFrequency.Khz11:
                         _bufferingFrequency = ChantAudioFormat.PCM_11KHz16BitMono;
                         return;

                    case BufferingFrequency.Khz16:
                         _bufferingFrequency = ChantAudioFormat.PCM_16KHz16BitMono;
                         return;

                    case BufferingFrequency.Khz22:
                         _bufferingFrequency = ChantAudioFormat.PCM_22KHz16BitMono;
                         return;
               }
          }

          /// <summary>
          /// Path and license are copied at call time, so later SetAcapelaInformation calls do not
          /// affect an engine that has already been created.
          /// </summary>
          internal void Create()
          {
               _chantHandler.AcapelaPath = _acapelaPath;
               _chantHandler.AcapelaLicense = _acapelaLicense;
               _chantHandler.Create();
          }

          internal void Destroy()
          {
               _chantHandler.Destroy();

               if (_audioBufferPlayer != null)
               {
                    _audioBufferPlayer.StopPlayingAllPlayers();
               }
          }

          internal bool HasBeenCreated()
          {
               return _chantHandler.HasBeenCreated();
          }

          /// <summary>
          /// Only stores the values. Path and license reach the handler at the next Create, and the
          /// version at the next SetDefaultVolume.
          /// </summary>
          internal void SetAcapelaInformation(string acapelaPath, string acapelaLicense,
               AcapelaHandler.AcapelaVersion acapelaVersion)
          {
               _acapelaPath = acapelaPath;
               _acapelaLicense = acapelaLicense;
               _acapelaVersion = acapelaVersion;
          }

          /// <summary>
          /// Returns silently when no output device exists, when disabled, or when the engine is
          /// not created. The output-device command is queued before the asynchronous speak command
          /// so the text plays on deviceName. Any exception is logged and swallowed, so callers
          /// never see a failure.
          /// </summary>
          internal void Speak(string text, bool waitUntilFinished, string deviceName, OutputDeviceBalance balance)
          {
               if (_outputDeviceHandler.GetOutputDeviceCount() == 0)
               {
                    return;
               }

               if (_isEnabled == false)
               {
                    return;
               }

               try
               {
                    if (HasBeenCreated())
                    {
                         _chantHandler.PerformCommand(new ChantSetOutputDeviceCommand(deviceName));
                         _chantHandler.PerformCommand(new ChantSpeakTextCommand(text, ChantPlaybackStyle.Asynchronous, ChantPlaybackResult.PlaybackAudio, (ChantAudioFormat)(-1), deviceName, balance));
                         if (waitUntilFinished)
                         {
                              // Without waitUntilFinished the call returns as soon as the commands
                              // are queued.
                              WaitUntilFinishedMedia();
                         }
                    }
               }
               catch
               {
                    Logger.Instance.Error("ChantWrapper: Caught an exception from StartPlayback while starting to speak: " + text);
               }
          }

          /// <summary>
          /// Same gates as Speak, with one difference: the player is stored before the Enabled
          /// check. A disabled wrapper therefore still remembers it for IsSpeaking and
          /// StopSpeaking.
          /// </summary>
          internal void SpeakToPlayer(string text, bool waitUntilFinished, IAudioBufferPlayer audioBufferPlayer)
          {
               if (_outputDeviceHandler.GetOutputDeviceCount() == 0)
               {
                    return;
               }

               _audioBufferPlayer = audioBufferPlayer;

               if (_isEnabled == false)
               {
                    return;
               }

               try
               {
                    if (HasBeenCreated())
                    {
                         // Synchronous style is chosen only when the caller wants to wait. The
                         // buffer wait below then covers audio still queued in the player after
                         // synthesis ends.
                         var p = ChantPlaybackStyle.Synchronous;
                         if (waitUntilFinished == false)
                         {
                              p = ChantPlaybackStyle.Asynchronous;
                         }

                         // PassAudioToEvent makes the engine raise AudioStart and OnAudioBuffer
                         // instead of playing the audio itself.
                         _chantHandler.PerformCommand(new ChantSpeakTextCommand(text, p,
                              ChantPlaybackResult.PassAudioToEvent, _bufferingFrequency));

                         if (_audioBufferPlayer != null)
                         {
                              if (waitUntilFinished)
                              {
                                   WaitUntilFinishedBuffer();
                              }
                         }
                    }
               }
               catch
               {
                    Logger.Instance.Error(
                         "ChantWrapper: Caught an exception from StartPlayback while starting to speak (to phone): " +
                         text);
               }
          }

          /// <summary>
          /// The stop command is sent only while the engine reports speaking. The buffer player is
          /// stopped outside the try, so it still stops if sending the command throws.
          /// </summary>
          internal void StopSpeaking()
          {
               try
               {
                    if (HasBeenCreated() && _chantHandler.IsSpeaking)
                    {
                         _chantHandler.PerformCommand(new ChantStopSpeakCommand());
                    }
               }
               catch
               {
                    Logger.Instance.Error("Caught an exception from StopPlayback in XChantTTS.");
               }

               if (_audioBufferPlayer != null)
               {
                    _audioBufferPlayer.StopPlayingAllPlayers();
               }
          }

          /// <summary>
          /// Buffered audio can keep playing after the engine has finished synthesising. The player
          /// is checked first so that tail counts as speaking.
          /// </summary>
          internal bool IsSpeaking()
          {
               if (_audioBufferPlayer != null && _audioBufferPlayer.IsPlaying())
               {
                    return true;
               }
               else
               {
                    return _chantHandler.IsSpeaking;
               }
          }

          /// <summary>
          /// No created or enabled check here. After every engine switch, volume is reset to the
          /// default for the stored version.
          /// </summary>
          internal void SetEngineActive(string engineName)
          {
               _chantHandler.PerformCommand(new ChantSetEngineCommand(engineName));
               SetDefaultVolume();
          }

          /// <summary>
          /// Ignored silently when not created or disabled.
          /// </summary>
          internal void SetSpeed(int speed)
          {
               if (HasBeenCreated() && _isEnabled)
               {
                    _chantHandler.PerformCommand(new ChantSetSpeedCommand(speed));
               }
          }

          internal bool CanAdjustSpeed()
          {
               return HasBeenCreated() && _chantHandler.CanAdjustSpeedOfCurrentEngine();
          }

          /// <summary>
          /// Speech is stopped first, even when disabled. An empty name means not created or no
          /// engine at that index, and the current engine is then kept.
          /// </summary>
          internal void SetCurrentEngine(int engineIndex)
          {
               StopSpeaking();

               if (_isEnabled == false)
               {
                    return;
               }

               try
               {
                    var engineName = GetEngineName(engineIndex);
                    if (HasBeenCreated() && engineName != string.Empty)
                    {
                         SetCurrentEngine(engineName);
                    }
               }
               catch
               {
                    Logger.Instance.Error("ChantWrapper: Caught an exception while changing current engine.");
               }
          }

          /// <summary>
          /// Unknown names are ignored. The check scans every engine, and each lookup logs.
          /// </summary>
          internal void SetCurrentEngine(string engineName)
          {
               if (EngineExists(engineName))
               {
                    SetEngineActive(engineName);
               }
          }

          /// <summary>
          /// The handler's result is compared with each engine name to find its position. The
          /// method returns -1 when not created or when nothing matches.
          /// </summary>
          internal int GetCurrentEngineIndex()
          {
               if (HasBeenCreated() == false)
               {
                    return -1;
               }

               var engine = _chantHandler.GetCurrentEngineIndex();
               var count = GetEngineCount();
               for (var i = 0; i < count; ++i)
               {
                    if (GetEngineName(i) == engine)
                    {
                         Logger.Instance.Info("ChantWrapper: Current engine index: " + i);
                         return i;
                    }
               }

               Logger.Instance.Info("ChantWrapper: Current engine index: -1");
               return -1;
          }

          /// <summary>
          /// Returns an empty string when not created, when the index yields no engine, or when the
          /// engine has an empty name. Callers treat empty as no engine.
          /// </summary>
          internal string GetEngineName(int index)
          {
               var name = string.Empty;

               if (HasBeenCreated())
               {
                    var TTSEngine = _chantHandler.GetEngine(index);
                    if (TTSEngine == null)
                    {
                         Logger.Instance.Error("ChantWrapper: Chant TTS Engine is not available.");
                    }
                    if (TTSEngine != null && string.IsNullOrEmpty(TTSEngine.Engine) == false)
                    {
                         name = TTSEngine.Engine;
                    }
               }
               
               Logger.Instance.Info("ChantWrapper: Current engine: " + name);
               return name;
          }

          /// <summary>
          /// Returns 0 before Create, so loops over engines do not run.
          /// </summary>
          internal int GetEngineCount()
          {
               var count = 0;

               if (HasBeenCreated())
               {
                    count = _chantHandler.GetEngineCount();
               }

               Logger.Instance.Info("ChantWrapper: Engine count: " + count);
               return count;
          }

          /// <summary>
          /// Returns null in the same cases where GetEngineName returns an empty string. The
          /// returned voice's AcapelaVersion is left unset.
          /// </summary>
          internal TtsVoice GetTtsVoice(int index)
          {
               if (HasBeenCreated())
               {
                    var TTSEngine = _chantHandler.GetEngine(index);
                    if (TTSEngine != null)
                    {
                         if (string.IsNullOrEmpty(TTSEngine.Engine) == false)
                         {
                              return new TtsVoice(TTSEngine.Engine, TTSEngine.API);
                         }
                    }
                    else
                    {
                         Logger.Instance.Error("Chant TTS Engine is not available.");
                    }
               }

               return null;
          }

          /// <summary>
          /// Linear scan costing one count query plus up to one name lookup per engine, each of
          /// which logs.
          /// </summary>
          private bool EngineExists(string engineName)
          {
               var count = GetEngineCount();
               for (var i = 0; i < count; ++i)
               {
                    if (GetEngineName(i) == engineName)
                    {
                         Logger.Instance.Info("ChantWrapper: Engine " + engineName + " exists.");
                         return true;
                    }
               }

               Logger.Instance.Info("ChantWrapper: Engine " + engineName + " does not exist.");
               return false;
          }

          /// <summary>
          /// Raised when the engine starts producing audio. The player is started as mono, 16-bit,
          /// at the rate of the current buffering format.
          /// </summary>
          private void AudioStart()
          {
               if (_audioBufferPlayer != null)
               {
                    _audioBufferPlayer.PlaySyncBuffers(FrequenceFromBufferingFrequency(), 1, 16);
               }
          }

          /// <summary>
          /// PCM_11KHz16BitMono gives 11025 and PCM_16KHz16BitMono gives 16000. Every other format,
          /// including the 22 kHz default, gives 22050.
          /// </summary>
          private int FrequenceFromBufferingFrequency()
          {
               if (_bufferingFrequency == ChantAudioFormat.PCM_11KHz16BitMono)
               {
                    return 11025;
               }

               if (_bufferingFrequency == ChantAudioFormat.PCM_16KHz16BitMono)
               {
                    return 16000;
               }

               return 22050;
          }

          /// <summary>
          /// Buffers are discarded when no player is stored, and zero-length buffers are never
          /// queued.
          /// </summary>
          private void OnAudioBuffer(byte[] buffer)
          {
               if (_audioBufferPlayer == null)
               {
                    return;
               }

               if (buffer.Length > 0)
               {
                    _audioBufferPlayer.AddBuffer(buffer);
               }
          }

          /// <summary>
          /// Polls up to 600 times at 100 ms, about 60 seconds, calling DoEvents so the UI message
          /// loop keeps running. It ends early only once speaking has started and then stopped.
          /// Speech that never starts uses the full 60 seconds, all inside a no-termination
          /// section.
          /// </summary>
          private void WaitUntilFinishedMedia()
          {
               LanriNia.Communicator.Utilities.TerminationHandler.TerminationHandlerSingleton.BeginNoTerminationSection();

               const int Maxwait = 60 * 10; // 60 seconds in 0.1 sec intervals

               for (var i = 0; i < Maxwait; i++)
               {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                    if (_chantHandler.WasSpeakingStarted)
                    {
                         if (IsSpeaking() == false)
                         {
                              break;
                         }
                    }
               }

               LanriNia.Communicator.Utilities.TerminationHandler.TerminationHandlerSingleton.EndNoTerminationSection();
          }

          /// <summary>
          /// Ends at the first 100 ms check where the player is idle, otherwise after about 60
          /// seconds. Callers make sure _audioBufferPlayer is not null.
          /// </summary>
          private void WaitUntilFinishedBuffer()
          {
               LanriNia.Communicator.Utilities.TerminationHandler.TerminationHandlerSingleton.BeginNoTerminationSection();

               const int maxwait = 60 * 10; // 60 seconds in 0.1 sec intervals

               for (var i = 0; i < maxwait; i++)
               {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                    if (_audioBufferPlayer.IsPlaying() == false)
                    {
                         break;
                    }
               }

               LanriNia.Communicator.Utilities.TerminationHandler.TerminationHandlerSingleton.EndNoTerminationSection();
          }

          /// <summary>
          /// Forwards the stored version, None unless SetAcapelaInformation set another.
          /// </summary>
          public void SetDefaultVolume()
          {
               if (HasBeenCreated())
               {
                    var command = new ChantSetDefaultVolumeCommand();
                    command.AcapelaVersion = _acapelaVersion;
                    _chantHandler.PerformCommand(command);
               }
          }

          /// <summary>
          /// Does nothing before Create.
          /// </summary>
          public void SetTamarinPhoneVolume()
          {
               if (HasBeenCreated())
               {
                    _chantHandler.PerformCommand(new ChantSetTamarinPhoneVolumeCommand());
               }
          }
     }
}
