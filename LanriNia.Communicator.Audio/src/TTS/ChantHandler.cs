/*
 * Gives the audio code a front end that keeps every speech call on one worker thread. ChantHandler
 * starts a background thread running ChantThreadApplicationContext on its own message loop. Each
 * operation wraps a command, enqueues it under the shared mutex and reads the answer through
 * GetResult. Speaking status lives in a SpeakingState that both threads lock with Monitor, and
 * audio start and buffer events return through two forwarding handlers. ChantHelper maps the
 * object's current engine name to its API number.
 */
using System;
using System.Threading;
using Chant.SpeechKit;
using Chant.Shared;

namespace LanriNia.Communicator.Audio.TTS
{
    internal static class ChantHelper
    {
        /// <summary>
        /// Looks up the engine at the index of the current engine name and returns its API value as
        /// an int. When no engine object comes back, it logs and returns -1, and the volume
        /// commands then fall through to a level of 0.
        /// </summary>
        internal static int GetCurrentEngine(NChantTTS chantTts)
        {
            NChantTTSEngine engine = chantTts.GetChantTTSEngine(GetCurrentEngineIndex(chantTts));
            if (engine != null)
                return (int)((NChantEngine)engine).API;

            AudioLogging.Logger.Instance.Error("Chant TTS Engine is not available.");
            return -1;
        }

        /// <summary>
        /// Linear scan by name. Returns the first matching index, or -1 when no engine matches.
        /// </summary>
        private static int GetCurrentEngineIndex(NChantTTS chantTts)
        {
            string currentEngine = ((NChantObject)chantTts).GetStringProperty(ChantStringProperty.ChantStringProperty_Engine);
            int numberOfEngines = ((NChantObject)chantTts).GetResourceCount(ChantSpeechResource.ChantSpeechResource_TTSEngine, 0);
            for (int i = 0; i < numberOfEngines; i++)
            {
                NChantTTSEngine engine = chantTts.GetChantTTSEngine(i);
                if (((NChantEngine)engine).Engine == currentEngine)
                    return i;
            }
            return -1;
        }
    }
    
    internal class ChantHandler
    {
        internal delegate void AudioBufferEvent(byte[] buffer);
        internal delegate void AudioStartEvent();
        internal AudioBufferEvent OnAudioBuffer = null;
        internal AudioStartEvent OnAudioStart = null;

        /// <summary>
        /// Created and started in the constructor. As a background thread it does not keep the
        /// process alive.
        /// </summary>
        private readonly Thread _workThread = null;

        private readonly ChantCommandQueueSystem.ChantCommandQueue _commandQueue = new ChantCommandQueueSystem.ChantCommandQueue();
        /// <summary>
        /// Shared with the worker thread's context. Every access in this class goes through Monitor
        /// on this object.
        /// </summary>
        private readonly SpeakingState _speakingState = new SpeakingState { IsSpeaking = false, WasSpeakingStarted = false, SpeakCommandExecutedButNotStarted = false };
        private readonly Mutex _commandQueueMutex = new Mutex();

        /// <summary>
        /// Set from the create command's result and cleared by every destroy, whatever that destroy
        /// returned.
        /// </summary>
        private bool _hasBeenCreated = false;
        private string _acapelaPath = string.Empty;
        private string _acapelaLicense = string.Empty;

        internal ChantHandler()
        {
            _workThread = new Thread(StartChantApplicationContext) { IsBackground = true, Name = "Synth speech thread" };
            _workThread.Start();
        }

        /// <summary>
        /// Write-only and read when Create builds its command, so it must be set first. BabTTS is
        /// chosen only when both this and AcapelaLicense are non-empty.
        /// </summary>
        internal string AcapelaPath
        {
            set { _acapelaPath = value; }
        }

        internal string AcapelaLicense
        {
            set { _acapelaLicense = value; }
        }

        internal bool IsSpeaking
        {
            get
            {
                bool locked = false;
                bool result;
                try
                {
                    Monitor.Enter(_speakingState, ref locked);

                    // True across an utterance's whole life: while it waits in the queue, between
                    // dequeue and AudioStart, and until AudioStop.
                    result = _speakingState.IsSpeaking || _commandQueue.HasSpeakCommandInQueue() || _speakingState.SpeakCommandExecutedButNotStarted;
                }
                finally
                {
                    if (locked)
                    {
                        Monitor.Exit(_speakingState);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Cleared when a speak command is queued and set by the AudioStart event, so callers can
        /// tell whether speaking has begun since their request. The setter lets them reset it.
        /// </summary>
        internal bool WasSpeakingStarted
        {
            get
            {
                bool locked = false;
                bool result;
                try
                {
                    Monitor.Enter(_speakingState, ref locked);
                    result = _speakingState.WasSpeakingStarted;
                }
                finally
                {
                    if (locked)
                    {
                        Monitor.Exit(_speakingState);
                    }
                }
                return result;
            }
            set
            {
                bool locked = false;
                try
                {
                    Monitor.Enter(_speakingState, ref locked);
                    _speakingState.WasSpeakingStarted = value;
                }
                finally
                {
                    if (locked)
                    {
                        Monitor.Exit(_speakingState);
                    }
                }
            }
        }

        public int GetEngineCount()
        {
            var command = new ChantCommandQueueSystem.ChantGetEngineCountCommand();
            PerformCommand(command);
            return command.GetResult();
        }

        public String GetCurrentEngineIndex()
        {
            var command = new ChantCommandQueueSystem.ChantCurrentEngineIndexCommand();
            PerformCommand(command);
            return command.GetResult();
        }

        /// <summary>
        /// The command reaches the speech object only when the worker thread dequeues it. The value
        /// comes from GetResult.
        /// </summary>
        internal bool Create()
        {
            ChantCommandQueueSystem.ChantCreateCommand createCommand = new ChantCommandQueueSystem.ChantCreateCommand(_acapelaPath, _acapelaLicense);
            PerformCommand(createCommand);
            _hasBeenCreated = createCommand.GetResult();
            return _hasBeenCreated;
        }

        internal bool Destroy()
        {
            ChantCommandQueueSystem.ChantDestroyCommand destroyCommand = new ChantCommandQueueSystem.ChantDestroyCommand();
            PerformCommand(destroyCommand);
            bool result = destroyCommand.GetResult();
            _hasBeenCreated = false;
            return result;
        }

        internal void PerformCommand(ChantCommandQueueSystem.ChantCommandBase command)
        {
            // Clearing before the enqueue keeps a true value from an earlier utterance from
            // carrying over to this request.
            if (command is ChantCommandQueueSystem.ChantSpeakTextCommand)
            {
                bool locked = false;
                try
                {
                    Monitor.Enter(_speakingState, ref locked);
                    _speakingState.WasSpeakingStarted = false;
                }
                finally
                {
                    if (locked)
                    {
                        Monitor.Exit(_speakingState);
                    }
                }
            }
            _commandQueueMutex.WaitOne();
            _commandQueue.Enqueue(command);
            _commandQueueMutex.ReleaseMutex();
        }

        internal bool CanAdjustSpeedOfCurrentEngine()
        {
            ChantCommandQueueSystem.ChantCanAdjustSpeedCommand command = new ChantCommandQueueSystem.ChantCanAdjustSpeedCommand();
            PerformCommand(command);
            return command.GetResult();
        }

        internal NChantTTSEngine GetEngine(int index)
        {
            ChantCommandQueueSystem.ChantGetEngineCommand engineCommand = new ChantCommandQueueSystem.ChantGetEngineCommand(index);
            PerformCommand(engineCommand);
            return engineCommand.GetResult();

        }

        /// <summary>
        /// Requires a live worker thread as well as a successful create without a later destroy.
        /// </summary>
        internal bool HasBeenCreated()
        {
            return _workThread != null && (_workThread.IsAlive && _hasBeenCreated);
        }

        private void StartChantApplicationContext()
        {
            // Gives this thread its message queue before the timer starts: under Mono a Windows
            // Forms timer started on a thread without one never ticks.
            System.Windows.Forms.Application.DoEvents();
            // The timer and context are built on the worker thread, so ticks arrive on the thread
            // that runs Application.Run and owns the speech object.
            Utilities.Forms.ThreadSafeTimer threadSafeTimer = new Utilities.Forms.ThreadSafeTimer { Interval = ChantCommandQueueSystem.ChantThreadApplicationContext.TimerInterval };
            ChantCommandQueueSystem.ChantThreadApplicationContext chantThreadContext = new ChantCommandQueueSystem.ChantThreadApplicationContext(threadSafeTimer, _commandQueue, _commandQueueMutex, _speakingState);
            chantThreadContext.OnAudioBuffer += AudioBufferEventHandler;
            chantThreadContext.OnAudioStart += AudioStartEventHandler;
            // Blocks for the life of the worker thread, pumping its messages.
            System.Windows.Forms.Application.Run(chantThreadContext);
        }   
        
        /// <summary>
        /// Runs on the worker thread. The null check lets consumers leave OnAudioStart unset.
        /// </summary>
        private void AudioStartEventHandler()
        {
            if (OnAudioStart != null)
            {
                OnAudioStart();
            }
        }
        
        private void AudioBufferEventHandler(byte[] buffer)
        {
            if (OnAudioBuffer != null)
            {
                OnAudioBuffer(buffer);
            }
        }
    }
}
