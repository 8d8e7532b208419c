/*
 * Raises an event by calling each subscriber separately through `DynamicInvoke` and discarding any
 * exception, so a handler that throws does not stop the later ones. A null delegate, meaning no
 * subscribers, does nothing.
 */
using System;
using System.Runtime.CompilerServices;

namespace LanriNia.Communicator.SkypeEngine.Utilities
{
    internal static class EventHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fire(Delegate del, object sender, EventArgs e)
        {
            if (del == null)
            {
                return;
            }

            // The list is read once, so handlers added or removed during the loop do not affect
            // this firing.
            var invocationList = del.GetInvocationList();

            foreach(var sub in invocationList)
            {
                try
                {
                    sub.DynamicInvoke(sender, e);
                }
                catch
                {

                }
            }
        }
    }
}
