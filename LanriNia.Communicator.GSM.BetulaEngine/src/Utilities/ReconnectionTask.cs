/*
 * Wraps a reconnection delegate as an ITask so TaskExecutor can run it on each timer tick.
 */
using System;

namespace LanriNia.Communicator.GSM.BetulaEngine.Utilities
{
    internal class ReconnectionTask : ITask
    {
        private readonly Action _reconnectionAction;

        public ReconnectionTask(Action reconnectionAction)
        {
            _reconnectionAction = reconnectionAction;
        }

        public void Execute()
        {
            _reconnectionAction();
        }
    }
}
