/*
 * Holds local subscriptions to power-board events in an EventPool and delivers each event given to
 * TransmittEvent to them. The SynchronizationContext current at construction is captured; if there
 * is one, delivery is posted to it asynchronously, otherwise subscribers run on the calling
 * thread. Subscribe, ClearAllSubscriptions, AnySubscriptions and TransmittEvent lock the instance
 * itself around pool access, and Dispose just clears every subscription.
 */
using log4net;
using System.ServiceModel;
using System.Threading;
using Tobii.Cx.Client.Server;
using Tobii.Cx.Common;

namespace Tobii.Cx.Client
{
    [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class CxPowerBoardApiCallback : ICxPowerBoardApiCallback, System.IDisposable
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(CxPowerBoardApiCallback));
        /// <summary>
        /// Null when constructed on a thread without a context, such as a plain worker thread;
        /// TransmittEvent then delivers synchronously.
        /// </summary>
        private readonly SynchronizationContext _context = null;

        //EventPool that can be subscribed to locally, as well as keep track of remote subscriptions to the remote server (cx) service
        private EventPool<PowerBoardEvent> _eventListnerPool = new EventPool<PowerBoardEvent>();

        public CxPowerBoardApiCallback()
        {
            _context = SynchronizationContext.Current;
        }

        public EventPool<PowerBoardEvent> EventListnerPool
        {
            get { return _eventListnerPool; }
            // Assigning a new pool drops every subscription held by the old one.
            set { _eventListnerPool = value; }
        }

        /// <summary>
        /// Subscribe
        /// </summary>
        public void Subscribe<TEventArgs>(PowerBoardEvent id, System.EventHandler<TEventArgs> sink) where TEventArgs : PowerBoardEventArgs
        {
            Log.Debug("Subscribe: add subscription:" + id);
            lock (this)
            {
                EventListnerPool.Subscribe(id, sink);
            }
        }

        /// <summary>
        /// ClearAllSubscriptions
        /// Cancel all event subscriptions
        /// </summary>
        public void ClearAllSubscriptions()
        {
            Log.Info("ClearAllSubscriptions.");
            lock (this)
            {
                EventListnerPool.Clear();
            }
        }


        /// <summary>
        /// AnySubscriptions
        /// </summary>
        public bool AnySubscriptions()
        {
            bool anySubscription;
            lock (this)
            {
                // Read under the same lock as Subscribe and Clear so the answer reflects a
                // completed change.
                anySubscription = !EventListnerPool.IsEmpty;
            }

            return anySubscription;
        }


        /// <summary>
        /// TransmittEvent
        /// Transmitt an event to subscribers.
        /// </summary>
        /// <param name="eventToTransmitt"></param>
        public void TransmittEvent(PowerBoardEventArgs eventToTransmitt)
        {
            lock (this)
            {
                if (_context != null)
                    _context.Post(state => EventListnerPool.PostEvent(eventToTransmitt.ID, this, eventToTransmitt, false), null);
                else
                {
                    Log.Debug("CxPowerBoardApiCallback: No marshalling to UI thread");
                    EventListnerPool.PostEvent(eventToTransmitt.ID, this, eventToTransmitt, true);
                }
            }
        }


        #region IDisposable Members

        public void Dispose()
        {
            ClearAllSubscriptions();
        }

        #endregion

    }
}
