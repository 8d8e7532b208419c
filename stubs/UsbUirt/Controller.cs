// Plain stand-in for the USB-UIRT driver wrapper (a device): the members its callers use; no transceiver is ever found.
using System;
using System.ComponentModel;

namespace UsbUirt
{
    public enum CodeFormat
    {
        Uuirt,
        Pronto,
    }

    [Flags]
    public enum LearnCodeModifier
    {
        None = 0,
    }

    public class LearningEventArgs : EventArgs
    {
        public LearningEventArgs(int progress)
        {
            Progress = progress;
        }

        public int Progress { get; private set; }
    }

    public class LearnCompletedEventArgs : AsyncCompletedEventArgs
    {
        public LearnCompletedEventArgs(string code, Exception error, bool cancelled, object userState)
            : base(error, cancelled, userState)
        {
            Code = code;
        }

        public string Code { get; private set; }
    }

    /// <summary>
    /// The transceiver's driver. Opening it fails as the driver does when no USB-UIRT is plugged in.
    /// </summary>
    public class Controller : IDisposable
    {
        public delegate void LearningEventHandler(object sender, LearningEventArgs e);

        public delegate void LearnCompletedEventHandler(object sender, LearnCompletedEventArgs e);

        public event LearningEventHandler Learning;

        public event LearnCompletedEventHandler LearnCompleted;

        public Controller()
        {
            throw new ApplicationException("No USB-UIRT transceiver is attached.");
        }

        public void LearnAsync(CodeFormat codeFormat, LearnCodeModifier modifier, object userState)
        {
            throw new InvalidOperationException("No USB-UIRT transceiver is attached.");
        }

        public void LearnAsyncCancel(object userState)
        {
            if (LearnCompleted != null)
            {
                LearnCompleted(this, new LearnCompletedEventArgs(null, null, true, userState));
            }
        }

        public void Transmit(string irCode, CodeFormat codeFormat, int repeatCount, TimeSpan inactivityWaitTime)
        {
            throw new InvalidOperationException("No USB-UIRT transceiver is attached.");
        }

        public void Dispose()
        {
            Learning = null;
        }
    }
}
