/*
 * Connects COM connection-point events from a source object to .NET delegates, one advise
 * connection per subscribed handler. The constructor only stores the source as an
 * IConnectionPointContainer. The first add_ accessor calls Init, which finds the connection point
 * and starts an empty helper list. Each add_ accessor then advises a new sink helper that carries
 * the handler and its cookie. Each remove_ accessor unadvises the first matching helper, and when
 * the last helper of any event kind goes, it releases the connection point so the next add_ starts
 * over. All accessors lock on the provider instance, so the list and the connection point only
 * change under that one lock.
 */
namespace CommStudio
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;
    
    internal sealed partial class _ISaxCommEvents_EventProvider : _ISaxCommEvents_Event, IDisposable
    {
        /// <summary>
        /// The event source, cast once in the constructor and only queried in Init. The provider
        /// never releases it; the connection point it hands out is the only COM reference released
        /// here.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds every live sink helper for all event kinds together, one entry per successful add_
        /// call. It is null before the first subscription and after the last removal, and its Count
        /// decides when the connection point is released.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// A null value means no connection is open. Every add_ accessor reads it as the sign to
        /// call Init, and every remove_ accessor sets it back to null after releasing it.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs only from the add_ accessors, under the instance lock, when no connection point is
        /// held. It asks the container for the connection point of the interface named by the Guid
        /// below, keeps it, and starts an empty helper list for the new connection.
        /// </summary>
        private void Init()
        {
            IConnectionPoint pCP = null;
            // The interface ID handed to FindConnectionPoint. It must match the outgoing interface
            // the source declares, or the lookup fails and no handler can be attached.
            Guid g = new Guid(0xaf874e8e, 0xc9e2, 0x485e, 0xbc, 0xd8, 0x1f, 60, 0x4b, 0xc7, 0xb7, 0x1c);
            // FindConnectionPoint on the ComTypes interface returns void, so a failing HRESULT
            // surfaces as an exception. In that case neither field changes, the add_ caller's
            // finally block still releases the lock, and the next add_ tries Init again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            this.m_ConnectionPoint = pCP;
            // A fresh list per connection, so helpers advised on an earlier, released connection
            // point never sit beside new ones and are never unadvised against the wrong point.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Subscribes a Receive handler. It takes the lock, opens the connection if none is held,
        /// advises a new sink helper, and records it. Every other add_ accessor below follows these
        /// same steps and differs only in which delegate field of the helper it fills.
        /// </summary>
        public void add_Receive(_ISaxCommEvents_ReceiveEventHandler handler)
        {
            // Monitor.Enter sets this flag only once the lock is actually held. The finally block
            // uses it so Exit is never called for a lock that was not taken.
            bool lockTaken = false;
            try
            {
                // The lock is the provider instance itself, shared by every add_ and remove_
                // accessor. Subscriptions and removals on any event kind are therefore serialized
                // against each other.
                Monitor.Enter(this, ref lockTaken);
                // The connection point is null both before the first subscription and after a
                // removal has released it. In either case Init is run again before advising.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // One helper per call, even for a handler already subscribed. Adding the same
                // handler twice makes two helpers and two advise connections, so the source calls
                // it twice per event.
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // Registers the helper as a sink on the connection point and returns the cookie
                // that identifies this connection. If Advise throws, the helper is never added to
                // the list and the lock is still released.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie is the only way the remove_ accessor can later cancel this exact
                // connection through Unadvise.
                helper.m_dwCookie = cookie;
                // Only the Receive field is set. The helper's other delegate fields keep their
                // defaults, and that is how remove_ accessors for other events skip this helper.
                helper.m_ReceiveDelegate = handler;
                // The helper is listed only after Advise has succeeded, so every list entry has a
                // valid cookie to unadvise.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                // This runs whether the body completed or threw, which keeps the provider from
                // holding its lock after a failed Init or Advise.
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unsubscribes one Receive handler. It finds the first helper whose Receive delegate
        /// equals the handler, drops it from the list, and unadvises its cookie. When the list held
        /// only that helper, it also releases the connection point. The remaining remove_ accessors
        /// repeat these steps for their own delegate field.
        /// </summary>
        public void remove_Receive(_ISaxCommEvents_ReceiveEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                // A null list means nothing was ever added, or the last helper was removed.
                // Removing in that state does nothing and does not open a connection.
                if (this.m_aEventSinkHelpers != null)
                {
                    // This is the number of helpers for all event kinds together, read before the
                    // loop. Reading it once is sound only because the loop breaks right after its
                    // single removal.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Delegate equality compares the target and the method, so a new delegate
                        // built from the same instance method still matches. A null handler never
                        // matches, and helpers made for other events have a null Receive field and
                        // are passed over.
                        if ((helper.m_ReceiveDelegate != null) && helper.m_ReceiveDelegate.Equals(handler))
                        {
                            // The helper leaves the list before Unadvise is called. If Unadvise
                            // throws, the helper is already gone from the list and the exception
                            // passes to the caller after the lock is released.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // The cookie saved in add_Receive tells the connection point which
                            // advise connection to end.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The count was read before the removal, so a value of one means the
                            // list is now empty. For example, with a Receive and a Click handler,
                            // count is 2 and removing Receive keeps the connection. A later
                            // removal of Click sees 1 and releases it.
                            if (count <= 1)
                            {
                                // Drops the runtime callable wrapper reference to the connection
                                // point taken in Init. This is done only when no advised helper is
                                // left on it.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                // Clearing both fields puts the provider back in its starting
                                // state, so the next add_ calls Init for a new connection point.
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Only the first match is removed. A handler added twice needs two
                            // remove_ calls, and stopping here also avoids using indexes that
                            // shifted after RemoveAt.
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a Click handler through its own advise connection, using the same lock, lazy
        /// Init and cookie steps as add_Receive.
        /// </summary>
        public void add_Click(_ISaxCommEvents_ClickEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // The cookie returned here is what remove_Click later passes to Unadvise for this
                // helper.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Filling only the Click field marks this helper as a Click subscription for the
                // remove_Click search.
                helper.m_ClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first helper whose Click delegate equals the handler. It does nothing when
        /// no helpers exist or none match.
        /// </summary>
        public void remove_Click(_ISaxCommEvents_ClickEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Helpers from other event kinds have a null Click field and fail the
                        // first test before Equals is called.
                        if ((helper.m_ClickDelegate != null) && helper.m_ClickDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The shared count covers every event kind, so the connection is
                            // released only when this Click helper was the last helper of any
                            // kind.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a KeyDown handler with a new sink helper and advise connection, opening the
        /// connection point first if none is held.
        /// </summary>
        public void add_KeyDown(_ISaxCommEvents_KeyDownEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // If the source rejects the advise, the exception leaves the list unchanged,
                // because the helper is added only after this call returns.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the KeyDown slot is filled, so remove_KeyDown can tell this helper apart
                // from helpers made by other accessors.
                helper.m_KeyDownDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unsubscribes the first KeyDown helper whose delegate equals the handler. It ends that
        /// helper's advise connection and releases the connection point if the list becomes empty.
        /// </summary>
        public void remove_KeyDown(_ISaxCommEvents_KeyDownEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Matching uses delegate equality, so passing a different handler for the
                        // same event leaves every helper in place and nothing is unadvised.
                        if ((helper.m_KeyDownDelegate != null) && helper.m_KeyDownDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // A pre-removal count of one means the list is now empty. At two or
                            // more, the connection point stays open for the remaining helpers.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a KeyPress handler. Like the other add_ accessors, each call advises its own
        /// helper on the shared connection point.
        /// </summary>
        public void add_KeyPress(_ISaxCommEvents_KeyPressEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // Each Advise returns a distinct cookie, even when several helpers sit on the same
                // connection point.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The KeyPress delegate is stored after the cookie, in the same order every add_
                // accessor uses.
                helper.m_KeyPressDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one KeyPress subscription: the first matching helper leaves the list and its
        /// advise connection is ended.
        /// </summary>
        public void remove_KeyPress(_ISaxCommEvents_KeyPressEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Only helpers created by add_KeyPress have a non-null KeyPress field, so
                        // only they can match here.
                        if ((helper.m_KeyPressDelegate != null) && helper.m_KeyPressDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: with three helpers of mixed kinds, count is 3 and this
                            // block is skipped. The connection point is released only when the
                            // count read before removal is 1.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a KeyUp handler, running Init first when the provider has no open connection
        /// point.
        /// </summary>
        public void add_KeyUp(_ISaxCommEvents_KeyUpEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // A failure here leaves the connection point from Init in place with no helper
                // added. A later add_ reuses it instead of calling Init again.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Storing the handler in the KeyUp slot ties this helper's advise connection to
                // that single handler.
                helper.m_KeyUpDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unsubscribes a KeyUp handler by ending the advise connection of the first helper that
        /// holds an equal delegate.
        /// </summary>
        public void remove_KeyUp(_ISaxCommEvents_KeyUpEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // The null test skips helpers belonging to other events without calling
                        // Equals on them.
                        if ((helper.m_KeyUpDelegate != null) && helper.m_KeyUpDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Releasing here, under the same lock as every add_, means no add_ can
                            // observe the released connection point before it is set to null.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a Send handler through a new helper and advise connection on the shared
        /// connection point.
        /// </summary>
        public void add_Send(_ISaxCommEvents_SendEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // Advise hands the helper to the connection point as its sink, and the returned
                // cookie names that link.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the Send field is filled; the search in remove_Send relies on that.
                helper.m_SendDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first Send helper whose delegate equals the handler, then unadvises it,
        /// freeing the connection point if it was the only helper left.
        /// </summary>
        public void remove_Send(_ISaxCommEvents_SendEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Equality compares the delegate's method and target, so passing a new
                        // delegate made from the same method still removes the subscription.
                        if ((helper.m_SendDelegate != null) && helper.m_SendDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The count still includes the helper just removed. That is why the
                            // test is count <= 1 and not an empty-list check.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a CTSChanged handler, opening the connection lazily and advising a new helper
        /// for it.
        /// </summary>
        public void add_CTSChanged(_ISaxCommEvents_CTSChangedEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // The cookie from this call is the only handle remove_CTSChanged has for ending
                // the connection.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Filling the CTSChanged slot alone keeps this helper out of every other remove_
                // accessor's match.
                helper.m_CTSChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unsubscribes one CTSChanged handler; if no helper holds an equal delegate, the list and
        /// connection point are left as they were.
        /// </summary>
        public void remove_CTSChanged(_ISaxCommEvents_CTSChangedEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Helpers made by other add_ accessors fail the null check here and stay
                        // in the list.
                        if ((helper.m_CTSChangedDelegate != null) && helper.m_CTSChangedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // When this was the last helper of any kind, both fields are cleared
                            // after the wrapper is released, leaving the provider unconnected.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a DSRChanged handler through its own sink helper and advise connection.
        /// </summary>
        public void add_DSRChanged(_ISaxCommEvents_DSRChangedEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // Advise is called under the provider lock, so two concurrent subscriptions cannot
                // interleave their list updates.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The DSRChanged slot is set after the cookie is stored, the same order as every
                // other add_ accessor.
                helper.m_DSRChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first DSRChanged helper matching the handler, ending its advise connection
        /// and releasing the connection point if the list becomes empty.
        /// </summary>
        public void remove_DSRChanged(_ISaxCommEvents_DSRChangedEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Only the first equal delegate counts; a handler subscribed twice keeps
                        // its second helper after one call.
                        if ((helper.m_DSRChangedDelegate != null) && helper.m_DSRChangedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: with one DSRChanged helper and nothing else, count is 1, so
                            // the connection point is released and both fields are set to null.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a CarrierChanged handler, opening the connection point first when none is
        /// held.
        /// </summary>
        public void add_CarrierChanged(_ISaxCommEvents_CarrierChangedEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // Each subscription holds its own cookie, so removing one handler leaves the
                // others' advise connections alive.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // This helper answers only through its CarrierChanged delegate; its other slots
                // stay at their defaults.
                helper.m_CarrierChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unsubscribes the first helper whose CarrierChanged delegate equals the handler and
        /// unadvises its cookie.
        /// </summary>
        public void remove_CarrierChanged(_ISaxCommEvents_CarrierChangedEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // The comparison needs the stored delegate to be non-null, which holds
                        // only for helpers made by add_CarrierChanged.
                        if ((helper.m_CarrierChangedDelegate != null) && helper.m_CarrierChangedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The connection point is released only if no helper is left for any
                            // event, because the count spans all kinds.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a Ring handler with a new helper advised on the shared connection point.
        /// </summary>
        public void add_Ring(_ISaxCommEvents_RingEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // If this Advise throws, the lock is still released in finally and the list is not
                // touched.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Setting the Ring slot marks this helper for remove_Ring and for no other
                // remover.
                helper.m_RingDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one Ring subscription, unadvising the first helper whose Ring delegate equals
        /// the handler.
        /// </summary>
        public void remove_Ring(_ISaxCommEvents_RingEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // A null or unmatched handler finds nothing, and the method returns
                        // without touching the connection point.
                        if ((helper.m_RingDelegate != null) && helper.m_RingDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Release happens only when the list held this helper alone; otherwise
                            // the connection point stays open for the rest.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes an AbortFileTransfer handler, running Init first when the provider is
        /// unconnected.
        /// </summary>
        public void add_AbortFileTransfer(_ISaxCommEvents_AbortFileTransferEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // The cookie returned here is kept on the helper so the matching remove_ call can
                // end exactly this link.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The AbortFileTransfer slot is the one remove_AbortFileTransfer searches; the
                // other slots stay at their defaults.
                helper.m_AbortFileTransferDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unsubscribes the first AbortFileTransfer helper with an equal delegate and ends its
        /// advise connection.
        /// </summary>
        public void remove_AbortFileTransfer(_ISaxCommEvents_AbortFileTransferEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Helpers made for other events are skipped by the null test, whatever
                        // their position in the shared list.
                        if ((helper.m_AbortFileTransferDelegate != null) && helper.m_AbortFileTransferDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // When the count read before removal is one, the wrapper is released
                            // and both fields are cleared so a later add_ reconnects.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a FinishFileTransfer handler through a new helper and advise connection.
        /// </summary>
        public void add_FinishFileTransfer(_ISaxCommEvents_FinishFileTransferEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // Advise links the helper to the connection point; the cookie is written back
                // before the helper is listed.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the FinishFileTransfer slot is filled, so only remove_FinishFileTransfer
                // can match this helper.
                helper.m_FinishFileTransferDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first helper holding a FinishFileTransfer delegate equal to the handler,
        /// releasing the connection point if nothing else remains.
        /// </summary>
        public void remove_FinishFileTransfer(_ISaxCommEvents_FinishFileTransferEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Equality, not reference identity of the helper, picks the entry, so
                        // callers pass the handler value they subscribed.
                        if ((helper.m_FinishFileTransferDelegate != null) && helper.m_FinishFileTransferDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: with this helper and one Ring helper, count is 2; this
                            // removal leaves the connection open for the Ring helper.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a WaitForFile handler, opening the connection point lazily before advising a
        /// new helper.
        /// </summary>
        public void add_WaitForFile(_ISaxCommEvents_WaitForFileEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // A second subscription of the same handler makes another Advise here, with its
                // own cookie.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Storing the handler in the WaitForFile slot ties this advise connection to that
                // handler alone.
                helper.m_WaitForFileDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unsubscribes one WaitForFile handler by unadvising the first helper with an equal
        /// delegate.
        /// </summary>
        public void remove_WaitForFile(_ISaxCommEvents_WaitForFileEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Only helpers from add_WaitForFile have a non-null WaitForFile field, so
                        // others are passed over.
                        if ((helper.m_WaitForFileDelegate != null) && helper.m_WaitForFileDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The release runs only when this was the last helper of any kind,
                            // after which add_ accessors start again from Init.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a PrepareFile handler with its own sink helper and cookie on the shared
        /// connection point.
        /// </summary>
        public void add_PrepareFile(_ISaxCommEvents_PrepareFileEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // Because the list is added to only after Advise returns, a failed Advise leaves
                // no helper without a cookie.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The PrepareFile slot alone is set; remove_PrepareFile uses it to find this
                // helper.
                helper.m_PrepareFileDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first helper whose PrepareFile delegate equals the handler and ends its
        /// advise connection.
        /// </summary>
        public void remove_PrepareFile(_ISaxCommEvents_PrepareFileEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Stops at the first equal delegate, so a handler subscribed twice stays
                        // subscribed once after one call.
                        if ((helper.m_PrepareFileDelegate != null) && helper.m_PrepareFileDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The pre-removal count covers all event kinds, so an empty list, not
                            // an empty PrepareFile set, triggers the release.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a StartFile handler, calling Init when no connection point is held.
        /// </summary>
        public void add_StartFile(_ISaxCommEvents_StartFileEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // The returned cookie identifies this helper's advise connection for
                // remove_StartFile.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // This helper carries only the StartFile delegate; its other slots stay at their
                // defaults.
                helper.m_StartFileDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unsubscribes the first StartFile helper whose delegate equals the handler and unadvises
        /// it.
        /// </summary>
        public void remove_StartFile(_ISaxCommEvents_StartFileEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // A handler never added, or added for another event, matches nothing here.
                        if ((helper.m_StartFileDelegate != null) && helper.m_StartFileDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: removing the only StartFile helper while a Show helper
                            // exists sees count 2, so the connection point stays open.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes an AbortFile handler through a new helper and advise connection.
        /// </summary>
        public void add_AbortFile(_ISaxCommEvents_AbortFileEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // Advise runs under the provider lock, so the cookie and list entry are recorded
                // before any other accessor runs.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the AbortFile slot is filled, which keeps this helper separate from
                // AbortFileTransfer and the other events.
                helper.m_AbortFileDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one AbortFile subscription, unadvising the first helper with an equal AbortFile
        /// delegate.
        /// </summary>
        public void remove_AbortFile(_ISaxCommEvents_AbortFileEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Each delegate field is checked separately, so an AbortFile handler never
                        // matches a helper made for AbortFileTransfer.
                        if ((helper.m_AbortFileDelegate != null) && helper.m_AbortFileDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // A pre-removal count of one means the list is empty now, so the
                            // connection point is released and both fields are cleared.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a FinishFile handler, opening the connection point lazily before advising.
        /// </summary>
        public void add_FinishFile(_ISaxCommEvents_FinishFileEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // The cookie is written to the helper at once so remove_FinishFile can unadvise it
                // later.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The FinishFile slot is separate from FinishFileTransfer's, so each remover finds
                // only its own helpers.
                helper.m_FinishFileDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unsubscribes the first helper holding a FinishFile delegate equal to the handler and
        /// ends its advise connection.
        /// </summary>
        public void remove_FinishFile(_ISaxCommEvents_FinishFileEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Helpers from other events have a null FinishFile field and are skipped
                        // before Equals is called.
                        if ((helper.m_FinishFileDelegate != null) && helper.m_FinishFileDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Only the last helper of any kind triggers the release, because count
                            // spans the whole shared list.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a TransferBlock handler through its own helper and advise connection.
        /// </summary>
        public void add_TransferBlock(_ISaxCommEvents_TransferBlockEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // A failure in Advise leaves the list unchanged, while any connection point opened
                // by Init stays in place.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the TransferBlock slot is set, marking this helper for remove_TransferBlock
                // alone.
                helper.m_TransferBlockDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first helper whose TransferBlock delegate equals the handler and unadvises
        /// its cookie.
        /// </summary>
        public void remove_TransferBlock(_ISaxCommEvents_TransferBlockEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // The first equal delegate wins; any later duplicate of the same handler
                        // needs another call.
                        if ((helper.m_TransferBlockDelegate != null) && helper.m_TransferBlockDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: after every other handler is gone, removing this one sees
                            // count 1 and releases the connection point.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes an OnComm handler, running Init first if the provider holds no connection
        /// point.
        /// </summary>
        public void add_OnComm(_ISaxCommEvents_OnCommEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // Each OnComm subscription gets a separate advise connection and cookie, even for
                // an identical handler.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The OnComm slot alone is filled; remove_OnComm depends on that to find the
                // helper.
                helper.m_OnCommDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unsubscribes one OnComm handler by unadvising the first helper with an equal OnComm
        /// delegate.
        /// </summary>
        public void remove_OnComm(_ISaxCommEvents_OnCommEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Helpers for other events keep OnComm null and cannot match here.
                        if ((helper.m_OnCommDelegate != null) && helper.m_OnCommDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The wrapper is released only once no helper of any kind remains on
                            // the connection point.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a Command handler with a new helper advised on the shared connection point.
        /// </summary>
        public void add_Command(_ISaxCommEvents_CommandEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // The cookie from Advise is the key remove_Command passes to Unadvise.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Filling only the Command slot lets remove_Command pick out this helper in the
                // mixed list.
                helper.m_CommandDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first Command helper whose delegate equals the handler, ending its advise
        /// connection.
        /// </summary>
        public void remove_Command(_ISaxCommEvents_CommandEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // An unmatched handler leaves the list and connection point unchanged.
                        if ((helper.m_CommandDelegate != null) && helper.m_CommandDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Because the count was read before RemoveAt, the value one means this
                            // removal emptied the list.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a DblClick handler, opening the connection point first when none is held.
        /// </summary>
        public void add_DblClick(_ISaxCommEvents_DblClickEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // Advise gives the helper its own cookie, separate from any Click helper's cookie.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Storing into the DblClick slot keeps this helper apart from Click subscriptions.
                helper.m_DblClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unsubscribes the first helper whose DblClick delegate equals the handler and unadvises
        /// it.
        /// </summary>
        public void remove_DblClick(_ISaxCommEvents_DblClickEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // A Click helper holding the same handler does not match, since only the
                        // DblClick field is compared.
                        if ((helper.m_DblClickDelegate != null) && helper.m_DblClickDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Release happens only when this was the last helper of any kind left
                            // on the connection point.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a Hide handler through a new sink helper and advise connection.
        /// </summary>
        public void add_Hide(_ISaxCommEvents_HideEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // If Advise fails, no helper is listed, and a connection point opened by Init for
                // this call stays held.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the Hide slot is set on this helper.
                helper.m_HideDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one Hide subscription by unadvising the first helper with an equal Hide
        /// delegate.
        /// </summary>
        public void remove_Hide(_ISaxCommEvents_HideEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // The null test skips helpers made by every other add_ accessor.
                        if ((helper.m_HideDelegate != null) && helper.m_HideDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: one Hide helper and one Paint helper give count 2, so
                            // removing Hide keeps the connection for Paint.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a Paint handler, calling Init when the provider is unconnected.
        /// </summary>
        public void add_Paint(_ISaxCommEvents_PaintEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // The cookie returned here ends up on the helper for the later Unadvise.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The Paint slot is filled alone, marking this helper for remove_Paint.
                helper.m_PaintDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unsubscribes the first helper whose Paint delegate equals the handler and ends its
        /// advise connection.
        /// </summary>
        public void remove_Paint(_ISaxCommEvents_PaintEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Delegate equality lets a newly built delegate for the same method and
                        // target remove the subscription.
                        if ((helper.m_PaintDelegate != null) && helper.m_PaintDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // When this was the only helper, the connection point is released and
                            // both fields return to null.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a Show handler through its own helper on the shared connection point.
        /// </summary>
        public void add_Show(_ISaxCommEvents_ShowEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // Advise is made under the lock, so the list and the connection point stay
                // consistent with each other.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the Show slot is filled; the other delegate slots stay at their defaults.
                helper.m_ShowDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first helper holding a Show delegate equal to the handler and unadvises it.
        /// </summary>
        public void remove_Show(_ISaxCommEvents_ShowEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Helpers for other events fail the null test and keep their place in the
                        // list.
                        if ((helper.m_ShowDelegate != null) && helper.m_ShowDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // A pre-removal count above one leaves the connection point open for
                            // the remaining helpers.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a MouseMove handler, opening the connection point lazily first.
        /// </summary>
        public void add_MouseMove(_ISaxCommEvents_MouseMoveEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // Each MouseMove subscription adds one advise connection, so subscribing a handler
                // N times makes N callbacks per event.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the MouseMove slot is set, keeping this helper out of the other removers'
                // matches.
                helper.m_MouseMoveDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unsubscribes one MouseMove handler by ending the advise connection of the first equal
        /// helper.
        /// </summary>
        public void remove_MouseMove(_ISaxCommEvents_MouseMoveEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Only helpers from add_MouseMove carry a non-null MouseMove delegate.
                        if ((helper.m_MouseMoveDelegate != null) && helper.m_MouseMoveDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Release occurs only when the shared list held this helper alone
                            // before removal.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a MouseDown handler with a new helper and advise connection.
        /// </summary>
        public void add_MouseDown(_ISaxCommEvents_MouseDownEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // The cookie returned here pairs this helper with its connection for
                // remove_MouseDown.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Filling only MouseDown keeps this helper separate from MouseUp and MouseMove
                // helpers.
                helper.m_MouseDownDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first helper whose MouseDown delegate equals the handler and unadvises its
        /// cookie.
        /// </summary>
        public void remove_MouseDown(_ISaxCommEvents_MouseDownEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // A handler subscribed under MouseUp does not match here, because only the
                        // MouseDown field is compared.
                        if ((helper.m_MouseDownDelegate != null) && helper.m_MouseDownDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: count 1 before removal means this was the last helper, so
                            // the connection point is released.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a MouseUp handler, running Init first when no connection point is held.
        /// </summary>
        public void add_MouseUp(_ISaxCommEvents_MouseUpEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // Advise attaches the helper as a sink; failure leaves the list as it was.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the MouseUp slot is filled on this helper.
                helper.m_MouseUpDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unsubscribes the first MouseUp helper with an equal delegate and ends its advise
        /// connection.
        /// </summary>
        public void remove_MouseUp(_ISaxCommEvents_MouseUpEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Unmatched or null handlers leave the subscriptions unchanged.
                        if ((helper.m_MouseUpDelegate != null) && helper.m_MouseUpDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The release happens only if no helper of any kind remains after this
                            // removal.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a NewConnection handler through its own helper and cookie.
        /// </summary>
        public void add_NewConnection(_ISaxCommEvents_NewConnectionEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // The cookie returned here is what remove_NewConnection gives back to Unadvise.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the NewConnection slot is set, so only remove_NewConnection can match this
                // helper.
                helper.m_NewConnectionDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first helper whose NewConnection delegate equals the handler and unadvises
        /// it.
        /// </summary>
        public void remove_NewConnection(_ISaxCommEvents_NewConnectionEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Helpers for every other event have a null NewConnection field and are
                        // skipped.
                        if ((helper.m_NewConnectionDelegate != null) && helper.m_NewConnectionDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // When this removal empties the shared list, the connection point is
                            // released and the fields are cleared.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a LookUp handler, opening the connection point first when none is held.
        /// </summary>
        public void add_LookUp(_ISaxCommEvents_LookUpEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISaxCommEvents_SinkHelper helper = new _ISaxCommEvents_SinkHelper();
                int cookie = 0;
                // Advise gives this helper its own cookie on the shared connection point.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the LookUp slot is filled; remove_LookUp searches for it.
                helper.m_LookUpDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unsubscribes one LookUp handler by unadvising the first helper with an equal LookUp
        /// delegate.
        /// </summary>
        public void remove_LookUp(_ISaxCommEvents_LookUpEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        _ISaxCommEvents_SinkHelper helper = (_ISaxCommEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // A duplicate subscription of the same handler survives one call, because
                        // the loop stops at the first match.
                        if ((helper.m_LookUpDelegate != null) && helper.m_LookUpDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: if LookUp is the last subscription left, count is 1 and the
                            // connection point is released.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Stores the source object cast to IConnectionPointContainer. An object that does not
        /// support that interface makes the cast throw here. No connection point is looked up until
        /// the first add_ call.
        /// </summary>
        public _ISaxCommEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        /// <summary>
        /// Runs the class's finalization step directly, then stops the garbage collector from
        /// running it again.
        /// </summary>
        public void Dispose()
        {
            // Finalize is called on the calling thread, so its work happens at disposal, not on
            // the finalizer thread.
            this.Finalize();
            // After the explicit call above, suppressing finalization keeps that cleanup from
            // running a second time.
            GC.SuppressFinalize(this);
        }
    }
}
