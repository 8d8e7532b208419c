namespace LanriNia.Communicator.Audio.TTS.ChantCommandQueueSystem
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    using Chant.SpeechKit;
    using Chant.Shared;

    /// <summary>
    /// A command to execute on Chant.
    /// </summary>
    abstract class ChantCommandBase
    {
        internal ChantCommandBase() { }
        public abstract String ToString();
        internal abstract void Execute(NChantTTS chantTts);
    }

    /// <summary>
    /// Command to found out if the engine can adjust pitch/speed.
    /// </summary>
    internal class ChantCanAdjustSpeedCommand : ChantCommandBase
    {
        /// <summary>
        /// GetResult blocks the caller until the Chant thread has run Execute. Calling it on the
        /// Chant thread itself would therefore block forever. The AutoResetEvent is consumed by the
        /// first wait, so a second GetResult call would also never return.
        /// </summary>
        private readonly AutoResetEvent _resetEvent;
        private bool _result;

        internal ChantCanAdjustSpeedCommand()
        {
            this._resetEvent = new AutoResetEvent(false);
            this._result = false;
        }

        /// <summary>
        /// String representation.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "ChantCanAdjustSpeedCommand";
        }

        internal override void Execute(NChantTTS chantTts)
        {
            if (chantTts != null)
            {
                // Engine 14 counts as adjustable without checking the sampling-rate property.
                if (ChantHelper.GetCurrentEngine(chantTts) == 14)
                    this._result = true;
                else if (chantTts.IsSupported(ChantEnumeration.properties, (int)ChantSpeechProperty.ChantSpeechPrototypeSamplingRate))
                    this._result = true;
                else
                    this._result = false;
            }
            else
            {
                this._result = false;
            }
            // The result is written before the event is set, so the waiting thread reads the final
            // value.
            this._resetEvent.Set();
        }

        internal bool GetResult()
        {
            this._resetEvent.WaitOne();
            return this._result;
        }
    }

    /// <summary>
    /// This is the the Queue system for Chant API Commands that must
    /// only be executed from the "ChantThread".
    /// </summary>
    internal class ChantCommandQueue
    {
        /// <summary>
        /// Queue&lt;T&gt; is not thread-safe and this class adds no lock. Access from more than one
        /// thread needs locking by the caller.
        /// </summary>
        private readonly Queue<ChantCommandBase> _commandQueue;
        private int _speakCommandCount;

        internal ChantCommandQueue()
        {
            this._commandQueue = new Queue<ChantCommandBase>();
            this._speakCommandCount = 0;
        }

        /// <summary>
        /// Number of commands in queue.
        /// </summary>
        internal int Count
        {
            get { return this._commandQueue.Count; }
        }

        /// <summary>
        /// Put a command in the queue.
        /// </summary>
        /// <param name="chantCommand">Command to execute in the ChantThread loop</param>
        internal void Enqueue(ChantCommandBase chantCommand)
        {
            // This counter lets HasSpeakCommandInQueue answer without scanning. It stays correct
            // only while Enqueue and Dequeue are the only ways the queue changes.
            if (chantCommand is ChantSpeakTextCommand)
                this._speakCommandCount++;
            this._commandQueue.Enqueue(chantCommand);
        }

        /// <summary>
        /// Take one command from the queue.
        /// </summary>
        /// <returns>Command to be executed</returns>
        internal ChantCommandBase Dequeue()
        {
            // Dequeue on an empty queue throws InvalidOperationException, so Count should be
            // checked first.
            ChantCommandBase chantCommand = this._commandQueue.Dequeue();
            if (chantCommand is ChantSpeakTextCommand)
                this._speakCommandCount--;
            return chantCommand;
        }

        /// <summary>
        /// If there are commands speaking in the queue.
        /// </summary>
        /// <returns>True if there are a speak command in the queue</returns>
        internal bool HasSpeakCommandInQueue()
        {
            return this._speakCommandCount > 0;
        }

        /// <summary>
        ///  If there are a stop command in the queue.
        /// </summary>
        /// <returns>True if there are a stop command in the queue</returns>
        internal bool HasStopSpeakCommandInQueue()
        {
            // Unlike the speak check, this scans the whole queue on each call.
            return this._commandQueue.Any(a => a is ChantStopSpeakCommand);
        }
    }

    /// <summary>
    /// This is a special type of command that is to be executed in the
    /// "ChantThread" but will return a generic type result.
    /// </summary>
    /// <typeparam name="T">The type of the result</typeparam>
    abstract class ChantCommandWithReturnBase<T> : ChantCommandBase
    {
        private readonly AutoResetEvent _resetEvent;
        private T _result;

        internal ChantCommandWithReturnBase()
        {
            this._resetEvent = new AutoResetEvent(false);
        }

        protected abstract T ComputeResult(NChantTTS chantTts);

        internal override void Execute(NChantTTS chantTts)
        {
            // The result is stored before signalling, so GetResult returns the value computed on
            // the Chant thread. Each instance serves one GetResult call.
            this._result = this.ComputeResult(chantTts);
            this._resetEvent.Set();
        }

        /// <summary>
        /// Result from the command.
        /// </summary>
        /// <returns>The result</returns>
        internal T GetResult()
        {
            this._resetEvent.WaitOne();
            return this._result;
        }
    }

    /// <summary>
    /// Command used to create NChantTTS
    /// </summary>
    internal class ChantCreateCommand : ChantCommandWithReturnBase<bool>
    {
        internal ChantCreateCommand(string acapelaPath, string acapelaLicense)
        {
            this.AcapelaLicense = acapelaLicense;
            this.AcapelaPath = acapelaPath;
        }

        /// <summary>
        /// Path to acapela
        /// </summary>
        internal string AcapelaPath { get; set; }

        /// <summary>
        /// Acapela license
        /// </summary>
        internal string AcapelaLicense { get; set; }

        /// <summary>
        /// If NChantTTS was created or not.
        /// </summary>
        internal bool Result { get; set; }

        /// <summary>
        /// String representation of the command.
        /// </summary>
        /// <returns>String representation</returns>
        public override String ToString()
        {
            return "ChantCreateCommand";
        }

        protected override bool ComputeResult(NChantTTS chantTts)
        {
            // The result is whatever Result holds when the command runs, which is false unless it
            // was set beforehand.
            return this.Result;
        }
    }

    /// <summary>
    /// Command used to get the name of the current engine.
    /// </summary>
    class ChantCurrentEngineIndexCommand : ChantCommandWithReturnBase<string>
    {
        /// <summary>
        /// String representation of the command.
        /// </summary>
        /// <returns>String representation</returns>
        public override String ToString()
        {
            return "ChantGetCurrentEngineIndexCommand";
        }

        protected override string ComputeResult(NChantTTS chantTts)
        {
            if (chantTts != null)
            {
                return chantTts.GetStringProperty(ChantStringProperty.CurrentEngine);
            }
            return String.Empty;
        }
    }

    /// <summary>
    /// Command used to destroy NChantTTS
    /// </summary>
    class ChantDestroyCommand : ChantCommandWithReturnBase<bool>
    {
        /// <summary>
        /// If NChantTTS was destroyed or not.
        /// </summary>
        internal bool Result { get; set; }

        /// <summary>
        /// String representation of the command.
        /// </summary>
        /// <returns>String representation</returns>
        public override String ToString()
        {
            return "ChantDestroyCommand";
        }

        protected override bool ComputeResult(NChantTTS chantTts)
        {
            // As with the create command, the result is the Result property at execution time,
            // false by default.
            return this.Result;
        }
    }

    /// <summary>
    /// Command used to get the engine from the index in the list of engines.
    /// </summary>
    class ChantGetEngineCommand : ChantCommandWithReturnBase<NChantTTSEngine>
    {
        private readonly int _index;

        public ChantGetEngineCommand(int index)
        {
            this._index = index;
        }

        /// <summary>
        /// String representation of the command.
        /// </summary>
        /// <returns>String representation</returns>
        public override String ToString()
        {
            return "ChantGetEngineCommand: " + this._index;
        }

        protected override NChantTTSEngine ComputeResult(NChantTTS chantTts)
        {
            if (chantTts != null)
            {
                // Without an engine instance the caller gets null rather than an exception.
                return chantTts.GetChantTTSEngine(this._index);
            }
            return null;
        }
    }

    /// <summary>
    /// Command used to get the number of engines in the list of engines
    /// </summary>
    class ChantGetEngineCountCommand : ChantCommandWithReturnBase<int>
    {
        /// <summary>
        /// String representation of the command.
        /// </summary>
        /// <returns>String representation</returns>
        public override String ToString()
        {
            return "ChantGetEngineCountCommand";
        }

        protected override int ComputeResult(NChantTTS chantTts)
        {
            if (chantTts != null)
            {
                // Without an instance the count is 0, so a caller looping over engines does
                // nothing.
                return chantTts.GetResourceCount(ChantSpeechResource.EngineList, 0);
            }
            return 0;
        }
    }

    /// <summary>
    /// Command used to set the engine
    /// </summary>
    class ChantSetEngineCommand : ChantCommandBase
    {
        private readonly string _engineName;

        /// <summary>
        /// Command to set a new engine on the NChantTTS instance
        /// </summary>
        /// <param name="engineName">The new engine to set</param>
        internal ChantSetEngineCommand(string engineName)
        {
            this._engineName = engineName;
        }

        /// <summary>
        /// String representation of the command.
        /// </summary>
        /// <returns>String representation</returns>
        public override String ToString()
        {
            return "SetEngineCommand: " + this._engineName;
        }

        internal override void Execute(NChantTTS chantTts)
        {
            AudioLogging.Logger.Instance.Info("ChantSetEngineCommand: Begin execute:" + this._engineName);
            // Without an instance the command does nothing and logs no completion.
            if (chantTts != null)
            {
                chantTts.SetStringProperty(ChantStringProperty.CurrentEngine, this._engineName);
                AudioLogging.Logger.Instance.Info("ChantSetEngineCommand: Done execute.");
            }
        }
    }
}
