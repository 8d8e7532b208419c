/*
 * Runs actions on the thread that called Initialize, which installs a Windows Forms
 * synchronization context there and records the thread's id. When called from another thread,
 * InvokeIfRequired queues the action with Post and returns at once, while
 * InvokeIfRequiredSynchronously uses Send and waits for it. On the recorded thread, or before
 * Initialize, the action runs inline; before Initialize an error is logged first.
 */
using System;
using System.Threading;
using LanriNia.Communicator.Utilities.Logger;

namespace LanriNia.Communicator.Utilities.DotNet
{
    public class InvokeHelper
    {
        private static SynchronizationContext _context;
        /// <summary>
        /// -1 means not initialized, because managed thread ids are positive.
        /// </summary>
        private static int _uiThreadId = -1;

        public static void Initialize()
        {
            SynchronizationContext.SetSynchronizationContext(new System.Windows.Forms.WindowsFormsSynchronizationContext());

            _context = SynchronizationContext.Current;
            _uiThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        public static void InvokeIfRequired(Action action)
        {
            if ((_context == null) || (_uiThreadId == -1))
            {
                // this will happen if someone called InvokeIfRequired without calling Initialize()
                const string errorDescription = "InvokeHelper is not initialized.";
                Logger.Logger.Global.Error(errorDescription);
            }

            if (_context != null && (_uiThreadId != -1 && _uiThreadId != Thread.CurrentThread.ManagedThreadId))
            {
                // Post returns before the action runs, so the caller cannot count on its effects
                // yet.
                _context.Post((o) => action(), null);
            }
            else
            {
                action();
            }
        }

        public static void InvokeIfRequiredSynchronously(Action action)
        {
            if ((_context == null) || (_uiThreadId == -1))
            {
                // this will happen if someone called InvokeIfRequired without calling Initialize()
                const string errorDescription = "InvokeHelper is not initialized.";
                Logger.Logger.Global.Error(errorDescription);
            }

            if (_context != null && (_uiThreadId != -1 && _uiThreadId != Thread.CurrentThread.ManagedThreadId))
            {
                _context.Send((o) => action(), null);
            }
            else
            {
                action();
            }
        }
    }
}
