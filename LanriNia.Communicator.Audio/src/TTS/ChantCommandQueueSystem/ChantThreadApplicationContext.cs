/*
 * Creates and destroys the speech object on the worker thread's message loop and runs every queued
 * command against it. Each timer tick stops the timer, drains the shared queue one command at a
 * time, does the create, destroy, speak or stop bookkeeping, executes the command, then restarts
 * the timer. OnChantEvent updates the shared SpeakingState under its monitor, forwards audio start
 * and buffers, and recenters any balance a speak command changed.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Chant.SpeechKit;
using Chant.Shared;


namespace LanriNia.Communicator.Audio.TTS.ChantCommandQueueSystem
{
    class ChantThreadApplicationContext : ApplicationContext
    {
        /// <summary>
        /// Milliseconds between ticks. ChantHandler uses it to build the timer, so an idle queue is
        /// polled about ten times a second.
        /// </summary>
        internal const int TimerInterval = 100;
        internal ChantHandler.AudioBufferEvent OnAudioBuffer = null;
        internal ChantHandler.AudioStartEvent OnAudioStart = null;
        
        /// <summary>
        /// Null until a create command succeeds and again after a destroy command. Commands receive
        /// it as it is, null included, and OnChantEvent returns early while it is null.
        /// </summary>
        private NChantTTS _chantTts;
        private readonly ChantCommandQueue _commandQueue;
        private readonly LanriNia.Communicator.Utilities.Forms.ThreadSafeTimer _executionTimer;
        /// <summary>
        /// The same mutex ChantHandler.PerformCommand holds while enqueuing.
        /// </summary>
        private readonly Mutex _commandQueueMutex;
        /// <summary>
        /// Shared with ChantHandler and locked with Monitor on the object itself for updates.
        /// </summary>
        private readonly SpeakingState _speakingState;

        private readonly OutputDeviceHandler _outputDeviceHandler = new OutputDeviceHandler();
        /// <summary>
        /// Device whose balance a speak command changed. OnChantEvent uses it to put that device
        /// back to center once audio stops or TTS is done, then clears it.
        /// </summary>
        private string _lastUsedDeviceNameForBalance = null;
        /// <summary>
        /// Last balance applied, so SetBalance skips a repeat of it. It is reset to Center together
        /// with the device name.
        /// </summary>
        private OutputDeviceBalance _lastUsedBalance = OutputDeviceBalance.Center;

        internal ChantThreadApplicationContext(Utilities.Forms.ThreadSafeTimer timer,
            ChantCommandQueue commandQueue,
            Mutex commandQueueMutex,
            SpeakingState speakingState)
        {
            _commandQueue = commandQueue;
            _commandQueueMutex = commandQueueMutex;
            _speakingState = speakingState;
            _executionTimer = timer;
            // The constructor runs on the worker thread, so the first tick fires once
            // Application.Run starts pumping that thread's messages.
            _executionTimer.Tick += OnExecutionTimerTick;
            _executionTimer.Start();
        }

        private bool CreateChantObject(string acapelaLicense, string acapelaPath)
        {
            AudioLogging.Logger.Instance.Info("ChantThread: Begin create chant. Path: " + acapelaPath);

            _chantTts = new NChantTTS();

            if (_chantTts == null)
            {
                AudioLogging.Logger.Instance.Error("Chant thread: Unable to create chant object.");
                return false;
            }
            _chantTts.HasEvent +=OnChantEvent;
            // Set up global properties for the NChantTTS object. The customer id identifies the licensee.
            _chantTts.SetStringProperty(ChantStringProperty.ChantStringProperty_CustomerID, "YOUR_CHANT_CUSTOMER_ID");
            // The customer key is required by the Chant Runtime in order tomonitor the usage of the runtime.
            _chantTts.SetStringProperty(ChantStringProperty.ChantStringProperty_CustomerKey, "YOUR_CHANT_CUSTOMER_KEY");

            // BabTTS and English are set only when both path and license are non-empty. After
            // that, the API property is set to SAPI5 and then SAPI4 on every call.
            if (!string.IsNullOrEmpty(acapelaPath) && !string.IsNullOrEmpty(acapelaLicense))
            {
                _chantTts.SetNumberProperty(ChantNumberProperty.ChantNumberProperty_ChantAPI, (int)ChantAPI.ChantAPI_BabTTS);
                _chantTts.SetStringProperty(ChantStringProperty.ChantStringProperty_BabTTS_Directory, acapelaPath);
                _chantTts.SetStringProperty(ChantStringProperty.ChantStringProperty_BabTTS_License, acapelaLicense);
                _chantTts.SetNumberProperty(ChantNumberProperty.ChantNumberProperty_ChantLanguage, (int)Language.Language_English);
            }

            _chantTts.SetNumberProperty(ChantNumberProperty.ChantNumberProperty_ChantAPI, (int)ChantAPI.ChantAPI_IBMSAPI5);
            _chantTts.SetNumberProperty(ChantNumberProperty.ChantNumberProperty_ChantAPI, (int)ChantAPI.ChantAPI_IBMSAPI4);
            
            _chantTts.RegisterCallback(ChantCallback.ChantCallback_OnAudioStart);
            _chantTts.RegisterCallback(ChantCallback.ChantCallback_OnAudioStop);
            _chantTts.RegisterCallback(ChantCallback.ChantCallback_OnTTSDone);
            _chantTts.RegisterCallback(ChantCallback.ChantCallback_OnError);
            // Clears the remembered output device name, so the next output device command applies
            // to the new object even when the name has not changed.
            ChantSetOutputDeviceCommand.ResetCurrentDeviceName();

            AudioLogging.Logger.Instance.Info("ChantThread: End create chant");
            return true;
        }

        /// <summary>
        /// Returns false when there is no object. Setting the field to null makes later commands
        /// and events see no object until the next create.
        /// </summary>
        private bool DestroyChantObject()
        {
            if (_chantTts != null)
            {
                _chantTts.Dispose();
                _chantTts = null;
                return true;
            }
            return false;
        }

        private void OnExecutionTimerTick(object sender, EventArgs e)
        {
            // Stopping first keeps the timer from firing again while this handler runs, including
            // while WaitUntilStarted pumps messages.
            _executionTimer.Stop();

            while (_commandQueue.Count > 0)
            {
                // The mutex is held only for the dequeue, so callers can keep enqueuing while a
                // command runs.
                _commandQueueMutex.WaitOne();
                ChantCommandBase command = _commandQueue.Dequeue();
                _commandQueueMutex.ReleaseMutex();

                AudioLogging.Logger.Instance.Info("ChantThread: Begin handling Chant command: " + command.ToString());

                // Create and destroy set their Result here, and afterwards still pass through
                // command.Execute below with the object as it stands after this step.
                if (command is ChantDestroyCommand)
                {
                    AudioLogging.Logger.Instance.Info("ChantThread: Destroy command");
                    var destroyCommand = command as ChantDestroyCommand;
                    destroyCommand.Result = DestroyChantObject();
                }
                else if (command is ChantCreateCommand)
                {
                    AudioLogging.Logger.Instance.Info("ChantThread: Create command");
                    var createCommand = command as ChantCreateCommand;
                    createCommand.Result = CreateChantObject(createCommand.AcapelaLicense, createCommand.AcapelaPath);
                }
                else if (command is ChantSpeakTextCommand)
                {
                    AudioLogging.Logger.Instance.Info("ChantThread: Speak command");

                    // A speak command dequeued while a stop is still waiting is dropped. The
                    // continue also skips Execute, the pause and the finish log.
                    if (_commandQueue.HasStopSpeakCommandInQueue())
                    {
                        // Safety precaution
                        AudioLogging.Logger.Instance.Debug("ChantThread: Skipping Speak command, since a Stop command is in the queue.");
                        continue;
                    }
                    var speakCommand = command as ChantSpeakTextCommand;
                    SetBalance(speakCommand.Balance, speakCommand.OutputDeviceName);
                    bool locked = false;
                    try
                    {
                        Monitor.Enter(_speakingState, ref locked);
                        // Covers the gap between dequeue and the AudioStart event, so
                        // ChantHandler.IsSpeaking stays true although the command has left the
                        // queue.
                        _speakingState.SpeakCommandExecutedButNotStarted = true;
                    }
                    finally
                    {
                        if (locked)
                        {
                            Monitor.Exit(_speakingState);
                        }
                    }
                }
                else if (command is ChantStopSpeakCommand)
                {
                    bool locked = false;
                    try
                    {
                        Monitor.Enter(_speakingState, ref locked);
                        // Cleared so IsSpeaking and WaitUntilStarted do not wait for a start that
                        // will not come.
                        _speakingState.SpeakCommandExecutedButNotStarted = false;
                    }
                    finally
                    {
                        if (locked)
                        {
                            Monitor.Exit(_speakingState);
                        }
                    }
                }

                command.Execute(_chantTts);
                // Only speak commands wait. They hold up the rest of the queue until playback
                // starts or the wait times out.
                if (command is ChantSpeakTextCommand)
                {
                    WaitUntilStarted();
                }

                // Sleep to avoid race conditions
                Thread.Sleep(20);

                AudioLogging.Logger.Instance.Info("ChantThread: Finished handling command: " + command.ToString());
            }


            _executionTimer.Start();
        }

        /// <summary>
        /// Returns early for an empty device name or a balance equal to the last one. Example: last
        /// balance Center, a Left request for "Speakers" records both and applies it, and a second
        /// Left is skipped. OnChantEvent later calls with Center while Left is still stored, so
        /// that call goes through before the fields are reset. The state is recorded before the
        /// attempt, and failures are logged, not rethrown.
        /// </summary>
        private void SetBalance(OutputDeviceBalance balance, string deviceName)
        {
            AudioLogging.Logger.Instance.Info("ChantThread: Begin set balance. Name: " + deviceName + ", Balance: " + balance);
            if (deviceName == string.Empty || balance == _lastUsedBalance)
            {
                return;
            }

            _lastUsedDeviceNameForBalance = deviceName;
            _lastUsedBalance = balance;
            try
            {
                _outputDeviceHandler.SetDeviceBalance(balance, deviceName);
            }
            catch (Exception ex)
            {
                AudioLogging.Logger.Instance.Error("ChantThreadApplicationContext: Exception on setting TTS balance: " + ex);
            }
            AudioLogging.Logger.Instance.Info("ChantThread: Done set balance");
        }

        /// <summary>
        /// Polls the flag up to 1000 times with a 10 ms sleep and message pumping between polls, so
        /// it waits about 10 seconds or more before logging a timeout.
        /// </summary>
        private void WaitUntilStarted()
        {
            const int timeout = 1000;
            for (int i = 0; i < timeout; i++)
            {
                if (!_speakingState.SpeakCommandExecutedButNotStarted)
                {
                    // We are now speaking
                    return;
                }
                Thread.Sleep(10);
                Application.DoEvents();
            }

            AudioLogging.Logger.Instance.Warning("ChantThreadApplicationContext.WaitUntilStarted: Timeout.");
        }

        private void OnChantEvent(object source, HasEventArgs e)
        {
            if (_chantTts == null)
            {
                return;
            }

            // The count is read once. Each pass takes the event at index 0 and removes it at the
            // end, so the next event moves into that position.
            int numberOfEvents = ((NChantObject)_chantTts).GetResourceCount(ChantSpeechResource.ChantSpeechResource_TTSEvent, 0);
            for (int i = 0; i < numberOfEvents; ++i)
            {
                NChantTTSEvent chantEvent = _chantTts.GetChantTTSEvent(0);
                ChantCallback callback = chantEvent.ChantCallback;

                switch (callback)
                {
                    case ChantCallback.ChantCallback_OnAudioStart:
                        AudioLogging.Logger.Instance.Info("ChantThread: Received AudioStart event");
                        {
                            bool locked = false;
                            try
                            {
                                Monitor.Enter(_speakingState, ref locked);
                                // Ends WaitUntilStarted's wait and keeps IsSpeaking true through
                                // playback.
                                _speakingState.WasSpeakingStarted = true;
                                _speakingState.IsSpeaking = true;
                                _speakingState.SpeakCommandExecutedButNotStarted = false;
                            }
                            finally
                            {
                                if (locked)
                                {
                                    Monitor.Exit(_speakingState);
                                }
                            }
                            OnAudioStart();
                        }
                        break;

                    case ChantCallback.ChantCallback_OnAudioStop:
                        AudioLogging.Logger.Instance.Info("ChantThread: Received AudioStop event");
                        {
                            bool locked = false;
                            try
                            {
                                Monitor.Enter(_speakingState, ref locked);
                                _speakingState.IsSpeaking = false;
                            }
                            finally
                            {
                                if (locked)
                                {
                                    Monitor.Exit(_speakingState);
                                }
                            }
                            // Both AudioStop and TTSDone recenter the device. Whichever comes
                            // first clears the stored name, so the other skips the step.
                            if (!String.IsNullOrEmpty(_lastUsedDeviceNameForBalance))
                            {
                                SetBalance(OutputDeviceBalance.Center, _lastUsedDeviceNameForBalance);
                                _lastUsedDeviceNameForBalance = string.Empty;
                                _lastUsedBalance = OutputDeviceBalance.Center;
                            }
                        }
                        break;

                    case ChantCallback.ChantCallback_OnTTSDone:
                        AudioLogging.Logger.Instance.Info("ChantThread: Received TTSDone event");

                        if (chantEvent.Bytes > 0)
                        {
                            OnAudioBuffer(chantEvent.Buffer);
                        }

                        if (!String.IsNullOrEmpty(_lastUsedDeviceNameForBalance))
                        {
                            SetBalance(OutputDeviceBalance.Center, _lastUsedDeviceNameForBalance);
                            _lastUsedDeviceNameForBalance = string.Empty;
                            _lastUsedBalance = OutputDeviceBalance.Center;
                        }

                        break;
                    case ChantCallback.ChantCallback_OnError:
                        // Logs every error except one from BabTTS_SetLicense with empty text.
                        if (chantEvent.Function != "BabTTS_SetLicense" || chantEvent.Text != string.Empty)
                        {
                            AudioLogging.Logger.Instance.Error("ChantThreadApplicationContext: Received error from Chant");
                        }
                        break;
                }

                _chantTts.RemoveResource(ChantSpeechResource.ChantSpeechResource_TTSEvent, 0);
            }
        }
    }
}
