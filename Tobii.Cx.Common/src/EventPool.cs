using System;
using System.Collections.Generic;
using log4net;

namespace Tobii.Cx.Common
{
    /// <summary>
    /// Event pool.
    /// </summary>
    /// <typeparam name="TEventTag">Event tag. Type must be an enum.</typeparam>
    public sealed class EventPool<TEventTag>
    {
        /// <summary>
        /// Handlers are wrapped in this private delegate type so HasSubscribers and Subscribe can
        /// cast the stored entry back by its event-args type.
        /// </summary>
        private delegate void MulticastDelegate<T>(object sender, T e) where T : EventArgs;
        /// <summary>
        /// The logger is kept per closed generic type, so each tag type logs under its own name.
        /// </summary>
        readonly ILog Log = LogManager.GetLogger(typeof(EventPool<TEventTag>));

        /// <summary>
        /// A published event with no subscribers is stored as a null value; the key alone marks it
        /// as published.
        /// </summary>
        readonly Dictionary<TEventTag, MulticastDelegate> _map;

        /// <summary>
        /// Initializes a new instance of the EventPool class.
        /// </summary>
        public EventPool()
            : this(4)
        {
        }

        /// <summary>
        /// Initializes a new instance of the EventPool class with the specified capacity.
        /// </summary>
        /// <param name="capacity">The number of elements that the new EventPool class.</param>
        public EventPool(int capacity)
        {
            // The capacity is only an initial size hint; the dictionary grows as more tags are
            // added.
            _map = new Dictionary<TEventTag, MulticastDelegate>(capacity);
        }

        /// <summary>
        /// Clears the EventPool.
        /// </summary>
        public void Clear()
        {
            // Clearing removes published tags as well as subscribers, so a strict pool must
            // publish them again before anyone can subscribe.
            _map.Clear();
        }

        /// <summary>
        /// Gets whether the EventPool is empty.
        /// </summary>
        public bool IsEmpty
        {
            // A published tag with no subscribers still counts, so the pool is not empty.
            get { return _map.Keys.Count == 0; }
        }

        /// <summary>
        /// Switch for strict event publication.
        /// </summary>
        public bool StrictPublish { get; set; }

        /// <summary>
        /// Returns whether the event has any subscribers.
        /// </summary>
        /// <typeparam name="TEventArgs">Type of event args.</typeparam>
        /// <param name="tag">Event tag.</param>
        public bool HasSubscribers<TEventArgs>(TEventTag tag)
            where TEventArgs : EventArgs
        {
            // An unpublished tag reports no subscribers instead of throwing.
            if (!_map.ContainsKey(tag))
            {
                // Missing tag: nothing can be subscribed.
                return false;
            }
            // Cast has subscribers to Multicastdelegate
            MulticastDelegate<TEventArgs> hasSubscribers = _map[tag] as MulticastDelegate<TEventArgs>;

            // Failed casting, cast has no type
            if (hasSubscribers == null)
            {
                // The stored value is null, or it was subscribed with another event-args type;
                // both cases report false.
                return false;
            }

            // A delegate that is not null always has at least one target, so this is true whenever
            // the cast succeeds.
            return hasSubscribers.GetInvocationList().Length > 0;
        }

        /// <summary>
        /// Returns whether the event is published.
        /// </summary>
        /// <param name="tag">Event tag.</param>
        public bool IsPublished(TEventTag tag)
        {
            // Publishing alone makes this true, even when no handler is subscribed.
            return _map.ContainsKey(tag);
        }

        /// <summary>
        /// Publish an event
        /// </summary>
        /// <param name="tags">Tags of the events to be published</param>
        public void Publish(params TEventTag[] tags)
        {
            // Duplicate tags, and tags already published, are skipped, so existing subscribers are
            // kept.
            foreach (TEventTag tag in tags)
            {
                if (!_map.ContainsKey(tag))
                {
                    // Null marks the tag as published with no subscribers yet.
                    _map.Add(tag, null);
                }
            }
        }

        /// <summary>
        /// Subscribes a given event handler to the specified event.
        /// </summary>
        /// <typeparam name="TEventArgs">Type of event args.</typeparam>
        /// <param name="tag">Event tag.</param>
        /// <param name="handler">Event handler.</param>
        public void Subscribe<TEventArgs>(TEventTag tag, EventHandler<TEventArgs> handler) where TEventArgs : EventArgs
        {
            // A null handler throws here, before the map is touched.
            MulticastDelegate<TEventArgs> subscriber = new MulticastDelegate<TEventArgs>(handler.Invoke);

            // Check if event is already registered
            if (_map.ContainsKey(tag))
            {
                // Update delegate callback by adding the subscriber to the list of delegates
                MulticastDelegate<TEventArgs> target = (MulticastDelegate<TEventArgs>) _map[tag];
                if (target != null)
                {
                    // Delegates cannot be changed in place; += builds a new delegate, so it must
                    // be written back to the map.
                    target += subscriber;
                    _map[tag] = target;
                    return;
                }
                // The tag was published with no handlers, so this subscriber becomes the first.
                _map[tag] = subscriber;
                return;
            }

            //Throw exception if we are working with a strict event pool and attempt to subscribe to an unpublished event
            if (StrictPublish)
            {
                // Only reached for a tag that is not in the map; in a pool that is not strict,
                // subscribing publishes the tag instead.
                throw new EventNotPublishedException("StrictPublish enabled - Event not published by event pool");
            }

            // Register new event for specified event tag
            _map.Add(tag, subscriber);
        }

        /// <summary>
        /// Posts a given event to all subscribers synchronously/asynchronusly.
        /// </summary>
        /// <typeparam name="TEventArgs">Type of event args.</typeparam>
        /// <param name="tag">Event tag.</param>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event args.</param>
        /// <param name="async">Whether or not event should be fired async or sync.</param>
        public void PostEvent<TEventArgs>(TEventTag tag, Object sender, TEventArgs e, bool async)
            where TEventArgs : EventArgs
        {
            // Posting to an unknown tag is silently ignored, whatever StrictPublish is set to.
            if (_map.ContainsKey(tag))
            {
                if (async)
                {
                    // Returns before the handlers run, and their exceptions are not logged.
                    EventHelper.FireAsync(_map[tag], sender, e);
                }
                else
                {
                    // Runs the handlers on the caller's thread; each handler's exception is logged
                    // and swallowed.
                    EventHelper.Fire(_map[tag], sender, e);
                }
            }
        }
    }
}
