/*
 * Reports headphone state through a service client taken from ISeriesManager.Instance. The
 * constructor forwards the client's headphone-attached change as AudioJackConnectedChanged,
 * marshalled through InvokeHelper. The properties read and write the client directly. When there
 * is no client or a call throws, they log the error and return false, and the setter has no
 * effect.
 */
using System;
using Tobii.ISeries.Client;
using Tobii.ISeries.Client.DataTypes;
using LanriNia.Communicator.DeviceAccess.Util;
using LanriNia.Communicator.Utilities.DotNet;

namespace LanriNia.Communicator.DeviceAccess.ISeries
{
    internal class ISeriesAudioJack : IAudioJack
    {
        private readonly IServiceClient _service;

        /// <summary>
        /// If fetching the client throws, _service stays null and the object does nothing; no
        /// exception leaves the constructor.
        /// </summary>
        internal ISeriesAudioJack()
        {
            try
            {
                _service = ISeriesManager.Instance;
                if (_service != null)
                {
                    // Each change copies the event's IsHeadphoneAttached into a new
                    // AudioJackConnectedChangedEventArgs.
                    _service.IsHeadphoneAttachedChanged += (s, e) =>
                                                InvokeHelper.InvokeIfRequired
                                                    (
                                                     () => EventHelper.Fire(AudioJackConnectedChanged, this, new AudioJackConnectedChangedEventArgs { IsConnected = e.IsHeadphoneAttached })
                                                    );
                }
            }
            catch (Exception e)
            {
                Util.Logger.Instance.Error("Exception caught while creating the I-Series AudioJack: " + e.Message);
            }
        }

        public event EventHandler<AudioJackConnectedChangedEventArgs> AudioJackConnectedChanged;

        public bool AudioJackInserted
        {
            get
            {
                try
                {
                    // Returns false both when there is no client and when the client reports no
                    // headphone, so these cases look the same to callers.
                    return _service != null && _service.IsHeadphoneAttached;
                }
                catch (Exception e)
                {
                    Logger.Instance.Error("Exception caught while getting AudioJackInserted: " + e.Message);
                }
                return false;

            }
        }


        public bool AudioJackDetectEnabled
        {
            get
            {
                try
                {
                    return _service != null && _service.IsJackDetectEnabled;
                }
                catch (Exception e)
                {
                    Logger.Instance.Error("Exception caught while getting AudioJackDetectEnabled: " + e.Message);
                }
                return false;

            }
            set
            {
                try
                {
                    // With no client the assignment is dropped without logging.
                    if (_service != null)
                    {
                        _service.IsJackDetectEnabled = value;
                    }
                }
                catch (Exception e)
                {
                    Logger.Instance.Error("Exception caught while setting AudioJackDetectEnabled: " + e.Message);
                }
            }
        }
    }
}
