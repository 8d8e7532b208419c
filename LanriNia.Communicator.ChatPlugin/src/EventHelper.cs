/*
 * Helpers for raising events one subscriber at a time and for testing whether a delegate is
 * already subscribed.
 */
using System;
using System.Runtime.CompilerServices;

namespace LanriNia.Communicator.ChatPlugin
{
    public static class EventHelper
    {
        #region Event invoker

        /// <summary>
        /// Invokes each entry of the invocation list with DynamicInvoke, catching every exception
        /// so a handler that throws, or whose signature does not fit (sender, e), does not stop the
        /// remaining handlers. NoInlining keeps the JIT from inlining this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire(Delegate del, object sender, EventArgs e)
        {
            if (del == null)
            {
                return;
            }

            Delegate[] delegates = del.GetInvocationList();

            foreach (Delegate dele in delegates)
            {
                try
                {
                    dele.DynamicInvoke(new object[] { sender, e });
                }
                catch
                {
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DelegateContainsMethod(Delegate source, Delegate sink)
        {
            if (source == null || sink == null)
            {
                return false;
            }

            Delegate[] delegates = source.GetInvocationList();

            foreach (Delegate del in delegates)
            {
                // Delegate equality compares target and method, so a sink combining several
                // methods never matches a single entry.
                if (del == sink)
                {
                    return true;
                }
            }

            return false;

        }

        #endregion
    }
}
