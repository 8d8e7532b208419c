using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalreRia.Redbox.FrameworkAbstraction.Utilities
{
    /// <summary>
    /// Runs work one item at a time, in the order it was queued, on a thread of its own. The thread
    /// runs the init action first, the idle action whenever the queue has stayed empty for the idle
    /// interval, and the finalize action once the queue is disposed.
    /// </summary>
    public sealed class SingleThreadedTaskQueue : IDisposable
    {
        private readonly Queue<Action> _queue = new Queue<Action>();
        private readonly Action _onInit;
        private readonly Action _onFinalize;
        private readonly Action _onIdle;
        private readonly int _idleIntervalMs;
        private readonly Thread _thread;
        private bool _disposing;
        private bool _stopped;

        public SingleThreadedTaskQueue(string name, Action onInit, Action onFinalize, Action onIdle, int idleIntervalMs, ApartmentState apartmentState)
        {
            _onInit = onInit;
            _onFinalize = onFinalize;
            _onIdle = onIdle;
            _idleIntervalMs = idleIntervalMs;
            _thread = new Thread(Loop) { Name = name, IsBackground = true };
            _thread.SetApartmentState(apartmentState);
            _thread.Start();
        }

        /// <summary>Queues the action behind the work already queued, also when called on the queue's own thread.</summary>
        public Task Run(Action action)
        {
            return Enqueue(() =>
            {
                action();
                return true;
            });
        }

        /// <summary>Runs the function at once when called on the queue's own thread; from any other thread it is queued.</summary>
        public Task<T> RunNow<T>(Func<T> func)
        {
            if (Thread.CurrentThread.ManagedThreadId != _thread.ManagedThreadId)
            {
                return Enqueue(func);
            }

            var completion = new TaskCompletionSource<T>();
            Execute(func, completion);
            return completion.Task;
        }

        /// <summary>Lets the queued work finish, runs the finalize action and waits for the thread to end.</summary>
        public void Dispose()
        {
            lock (_queue)
            {
                _disposing = true;
                Monitor.Pulse(_queue);
            }

            if (Thread.CurrentThread.ManagedThreadId != _thread.ManagedThreadId)
            {
                _thread.Join();
            }
        }

        private Task<T> Enqueue<T>(Func<T> func)
        {
            var completion = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            lock (_queue)
            {
                if (_stopped)
                {
                    completion.SetException(new ObjectDisposedException(_thread.Name));
                }
                else
                {
                    _queue.Enqueue(() => Execute(func, completion));
                    Monitor.Pulse(_queue);
                }
            }

            return completion.Task;
        }

        private static void Execute<T>(Func<T> func, TaskCompletionSource<T> completion)
        {
            try
            {
                completion.SetResult(func());
            }
            catch (Exception e)
            {
                completion.SetException(e);
            }
        }

        private void Loop()
        {
            _onInit?.Invoke();

            while (true)
            {
                Action next = null;
                var idle = false;
                lock (_queue)
                {
                    if (_queue.Count == 0 && !_disposing)
                    {
                        idle = !Monitor.Wait(_queue, _idleIntervalMs);
                    }

                    if (_queue.Count > 0)
                    {
                        next = _queue.Dequeue();
                    }
                    else if (_disposing)
                    {
                        break;
                    }
                }

                if (next != null)
                {
                    next();
                }
                else if (idle)
                {
                    _onIdle?.Invoke();
                }
            }

            _onFinalize?.Invoke();

            // Work that the finalize action queued still runs; after that the queue takes no more.
            while (true)
            {
                Action next;
                lock (_queue)
                {
                    if (_queue.Count == 0)
                    {
                        _stopped = true;
                        return;
                    }

                    next = _queue.Dequeue();
                }

                next();
            }
        }
    }
}
