using System;
using System.Runtime.CompilerServices;
using log4net;

namespace Tobii.Cx.Common
{
    /// <summary>
    /// Helper methods used for firing events on event handlers.
    /// </summary>
    public static class EventHelper
    {
        // Internal delegate for use with the begininvoke method
        internal delegate void AsyncFireDelegate(Delegate del, Object sender, EventArgs e);

        /// <summary>
        /// One logger is shared by every caller of these helpers and is used to report handlers
        /// that throw during a synchronous fire.
        /// </summary>
        static readonly ILog Log = LogManager.GetLogger(typeof (EventHelper));

        /// <summary>
        /// Fires an event on given handler.
        /// Event is raised on the same thread that was calling this method.
        /// </summary>
        /// <param name="del">Handler to fire up event on.</param>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire(Delegate del, Object sender, EventArgs e)
        {
            // A null delegate means nothing is subscribed, so there is nothing to raise and no
            // error is logged.
            if (del == null)
            {
                return;
            }

            // Each subscriber is called on its own, so one that throws does not stop the rest from
            // being called.
            Delegate[] delegates = del.GetInvocationList();
            // Iterate through all subscribers
            foreach (Delegate target in delegates)
            {
                // DynamicInvoke wraps a handler's exception in TargetInvocationException, so the
                // logged exception holds the handler's own error as its inner exception.
                try
                {
                    // Fire the event
                    target.DynamicInvoke(new[] {sender, e});
                }
                catch (Exception ex)
                {
                    // Handler failures are swallowed here, and the caller is never told that a
                    // subscriber threw.
                    if (Log.IsErrorEnabled)
                    {
                        // Only the target's type name goes into the message; the full exception is
                        // passed along for the stack trace.
                        Log.Error(String.Format("Subscriber {0} throw", target.ToString()), ex);
                    }
                }
            }
        }

        /// <summary>
        /// Fires an event asynchronously to the given handlers.
        /// This enables the caller to raise an event on an handler that may
        /// be on the same thread as the caller. Note that the event is raised
        /// asynchronously which means that when this method call returns the
        /// event is not guaranteed to have been raised on the handler.
        /// </summary>
        /// <param name="del">Handler to fire up event on.</param>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FireAsync(Delegate del, Object sender, EventArgs e)
        {
            // A null delegate means no subscribers, so nothing is queued.
            if (del == null)
            {
                return;
            }

            // The invocation list is taken now, so subscribers added after this call do not
            // receive this event.
            Delegate[] delegates = del.GetInvocationList();
           
            // Create am AsyncFireDelegate to enable begin Invoke mechanism
            AsyncFireDelegate fireRunner = InvokeDelegate;

            // Create AsyncCallback method that will be called when firing up event asynchronously
            AsyncCallback eventArgsCallback = delegate(IAsyncResult ar)
            {
                // Closing the wait handle releases it once each call completes. EndInvoke is never
                // called, so an exception thrown by a handler is not seen or logged here.
                ar.AsyncWaitHandle.Close(); 
            };

            foreach (Delegate target in delegates)
            {
                // Each subscriber is queued on its own thread-pool call, so handlers can run in
                // any order and at the same time, sharing one sender and one args object.
                fireRunner.BeginInvoke(target, sender, e, eventArgsCallback, null);
            }

        }

        /// <summary>
        /// Unlike Fire, this has no try/catch; a throwing handler's error stays in its async
        /// result.
        /// </summary>
        internal static void InvokeDelegate(Delegate del, Object sender, EventArgs e)
        {
            del.DynamicInvoke(new object[] {sender, e});
        }
    }
}
