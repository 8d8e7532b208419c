using System;
using System.Runtime.CompilerServices;

namespace  LanriNia.Communicator.Utilities.DotNet
{
    public static class EventHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]  
        public static void Fire(Delegate del, object sender, EventArgs e)
        {
            if (del == null)
            {
                return;
            }

            var invocationList = del.GetInvocationList();
            foreach (var linkSubscribed in invocationList)
            {
                try
                {
                    linkSubscribed.DynamicInvoke(sender, e);
                }
                // Mono aborts the background threads (LanriNia.Communicator.Audio's speech thread) as the program ends; .NET
                // ends them without one. The abort must end the thread then, not be shown and swallowed.
                catch (Exception exception) when (!Environment.HasShutdownStarted)
                {
                    ExceptionHandler.ShowException(exception);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]  
        public static void Fire(Delegate del)
        {
            if (del == null)
            {
                return;
            }

            var invocationList = del.GetInvocationList();
            foreach (var linkSubscribed in invocationList)
            {
                try
                {
                    linkSubscribed.DynamicInvoke();
                }
                catch (Exception exception) when (!Environment.HasShutdownStarted)
                {
                    ExceptionHandler.ShowException(exception);
                }
            }
        }

        /// <summary>
        /// Find the specific sink within the source's invocation list.
        /// </summary>
        /// <param name="source">Event source.</param>
        /// <param name="sink">Sink to find within the source's invocation list.</param>
        /// <returns>True if the invocation list contains the sink method.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DelegateContainsMethod(Delegate source, Delegate sink)
        {
            if (source == null || sink == null)
            {
                return false;
            }
            var invocationList = source.GetInvocationList();
            foreach (var item in invocationList)
            {
                if (item == sink)
                {
                    return true;
                }
            }
            return false;

        }
    }
}
