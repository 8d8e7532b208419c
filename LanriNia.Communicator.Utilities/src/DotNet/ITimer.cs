using System;
using System.Threading;

namespace LanriNia.Communicator.Utilities.DotNet
{
    public interface ITimer : IDisposable
    {
        void Start(TimerCallback delegatCallback, object state, int dueTime, int period);

        void Stop();

        bool InRun { get; }
    }
}
