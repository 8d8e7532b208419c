using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace LanriNia.Communicator.GSMContracts.Utils
{
    /// <summary>
    /// Runs the delegates handed to it one at a time, in order, on a thread of its own, so every
    /// timer that shares one Synchronizer fires in the same thread context.
    /// </summary>
    class Synchronizer : ISynchronizeInvoke
    {
        private readonly Queue<WorkItem> _queue = new Queue<WorkItem>();
        private readonly Thread _thread;

        public Synchronizer()
        {
            _thread = new Thread(Run) { IsBackground = true, Name = "Synchronizer" };
            _thread.Start();
        }

        public bool InvokeRequired
        {
            get { return Thread.CurrentThread != _thread; }
        }

        public IAsyncResult BeginInvoke(Delegate method, object[] args)
        {
            WorkItem item = new WorkItem(method, args);
            lock (_queue)
            {
                _queue.Enqueue(item);
                Monitor.Pulse(_queue);
            }
            return item;
        }

        public object EndInvoke(IAsyncResult result)
        {
            WorkItem item = (WorkItem)result;
            item.AsyncWaitHandle.WaitOne();
            if (item.Error != null)
            {
                throw item.Error;
            }
            return item.Result;
        }

        public object Invoke(Delegate method, object[] args)
        {
            if (!InvokeRequired)
            {
                return method.DynamicInvoke(args);
            }
            return EndInvoke(BeginInvoke(method, args));
        }

        private void Run()
        {
            while (true)
            {
                WorkItem item;
                lock (_queue)
                {
                    while (_queue.Count == 0)
                    {
                        Monitor.Wait(_queue);
                    }
                    item = _queue.Dequeue();
                }
                item.Execute();
            }
        }

        private class WorkItem : IAsyncResult
        {
            private readonly Delegate _method;
            private readonly object[] _args;
            private readonly ManualResetEvent _done = new ManualResetEvent(false);

            public WorkItem(Delegate method, object[] args)
            {
                _method = method;
                _args = args;
            }

            public object Result { get; private set; }
            public Exception Error { get; private set; }

            public void Execute()
            {
                try
                {
                    Result = _method.DynamicInvoke(_args);
                }
                catch (System.Reflection.TargetInvocationException ex)
                {
                    Error = ex.InnerException;
                }
                IsCompleted = true;
                _done.Set();
            }

            public bool IsCompleted { get; private set; }
            public WaitHandle AsyncWaitHandle { get { return _done; } }
            public object AsyncState { get { return null; } }
            public bool CompletedSynchronously { get { return false; } }
        }
    }
}
