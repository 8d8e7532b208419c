/*
 * Extension methods that attach continuations to a Task, which run an action, show a message box,
 * or log when the task faults. ContinueWithExceptionRethrowing always runs the action and then
 * throws the antecedent's exception, so the returned task faults just as the original did. The
 * logging methods write one debug line per flattened inner exception through the supplied Logger,
 * and only LogExceptionWithRethrowing passes the fault on. Each method returns the continuation,
 * and those registered with OnlyOnFaulted are cancelled when the antecedent does not fault.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities.DotNet;
using LanriNia.Communicator.Utilities.Logger;

namespace LanriNia.Communicator.PluginUtilities.Extensions
{
    public static class TaskExtension
    {
        /// <summary>
        /// ShortLogFormat is chosen when the message is null or empty, so nothing stands before the
        /// exception text.
        /// </summary>
        private const string FullLogFormat = "{0} /t {1} /t StackTrace: {2}";
        private const string ShortLogFormat = "{0}{1} /t StackTrace: {2}";

        /// <summary>
        /// This extension method addresses the issue of ContinueWith() eating exceptions (the exception
        /// gets overwritten when ContinueWith gets executed). This extension uses ContinueWith() to execute
        /// the action and rethrows the exception if it exists.
        /// 
        /// If this extension is used on a Task where there is no exception, then it simply executes the action.
        /// </summary>
        public static Task ContinueWithExceptionRethrowing(this Task task, Action<Task> action,
                                                           TaskContinuationOptions options, TaskScheduler scheduler)
        {
            // The continuation cannot be cancelled; options decide when it runs and scheduler
            // decides where, for example a UI scheduler for actions that touch controls.
            return task.ContinueWith(t =>
                                         {
                                             // If the action itself throws, that exception faults
                                             // the continuation and the antecedent's exception is
                                             // not rethrown.
                                             action(task);
                                             if (task.IsFaulted && task.Exception != null)
                                             {
                                                 // Throwing the AggregateException from inside the
                                                 // continuation wraps it again, so the returned
                                                 // task's exception nests the original one level
                                                 // deeper.
                                                 throw task.Exception;
                                             }
                                         }, CancellationToken.None, options, scheduler);
        }

        public static Task ContinueWithExceptionRethrowing(this Task task, Action<Task> action,
                                                           TaskContinuationOptions options)
        {
            // Defaults to TaskScheduler.Default rather than the current scheduler.
            return ContinueWithExceptionRethrowing(task, action, options, TaskScheduler.Default);
        }

        public static Task ContinueWithExceptionRethrowing(this Task task, Action<Task> action)
        {
            return ContinueWithExceptionRethrowing(task, action, TaskContinuationOptions.None);
        }

        public static Task ShowMessageOnException(this Task task, string pluginName, string message)
        {
            return task.ContinueWith(t =>
                                         {
                                             // With OnlyOnFaulted this check passes whenever the
                                             // body runs; it guards the Exception access.
                                             if (task.IsFaulted && task.Exception != null)
                                             {
                                                 // The id that ShowModeless returns is discarded, so
                                                 // this box cannot later be cancelled or queried
                                                 // through CancelModelessDialog or GetModelessResult.
                                                 InvokeHelper.InvokeIfRequiredSynchronously(() => CommunicatorMessageBox.ShowModeless
                                                     (pluginName, message));
                                             }
                                         }, TaskContinuationOptions.OnlyOnFaulted);
        }

        public static Task LogExceptionWithRethrowing(this Task task, Logger logger)
        {
            return LogExceptionWithRethrowing(task, logger, string.Empty);
        }

        public static Task LogExceptionWithRethrowing(this Task task, Logger logger, string message)
        {
            return task.ContinueWith(t =>
                                         {
                                             // Logging happens before the rethrow, so the entry is
                                             // written even if nothing observes the rethrown
                                             // fault.
                                             if (task.IsFaulted && task.Exception != null)
                                             {
                                                 // Log
                                                 LogExceptionAction(task, logger, message);
                                                 // Rethrow the exception
                                                 throw task.Exception;
                                             }
                                         }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Same as LogExceptionWithRethrowing, but the fault stops here and the returned
        /// continuation completes normally after logging.
        /// </summary>
        public static Task LogException(this Task task, Logger logger, string message)
        {
            return task.ContinueWith(t =>
                {
                    if (task.IsFaulted && task.Exception != null)
                    {
                        LogExceptionAction(task, logger, message);
                    }
                }, TaskContinuationOptions.OnlyOnFaulted);
        }

        private static void LogExceptionAction(Task task, Logger logger, string message)
        {
            if (task.Exception != null)
            {
                // Flatten unwraps nested AggregateExceptions, so a fault rethrown by
                // ContinueWithExceptionRethrowing logs its real inner exceptions rather than the
                // wrapper.
                AggregateException allExceptions = task.Exception.Flatten();
                string format = (string.IsNullOrEmpty(message)) ? ShortLogFormat : FullLogFormat;
                foreach (Exception innerEx in allExceptions.InnerExceptions)
                {
                    // One Debug entry per inner exception.
                    logger.Debug(string.Format(format, message, innerEx.Message, innerEx.StackTrace));
                }
            }                      
        }
    }
}
