/*
 * Holds what was learned about the device on one port: identity strings, two timings, and the time
 * and outcome of the last probe. Every value is a plain field behind a get/set property with no
 * validation, and the class is marked serializable.
 */
using System;


namespace LanriNia.Communicator.GSM.Configure
{
    /// <summary>
    /// Serializable lets binary formatters save and restore every field, private ones included, so
    /// renaming a field changes the stored form.
    /// </summary>
    [Serializable()]
    public class ConnectedDeviceInformation
    {
        /// <summary>
        /// -1 is the starting value; ConnectedDevicesCollection.Add keys entries by Port, so Port
        /// must be set before the object is added.
        /// </summary>
        private int _port = -1;
        private string _manufaturer = "";
        private string _model = "";
        /// <summary>
        /// MinValue is the starting value for both timings and the probe date until real values are
        /// recorded.
        /// </summary>
        private TimeSpan _portOpenTime = TimeSpan.MinValue;
        DateTime _lastDateProbed = DateTime.MinValue;
        /// <summary>
        /// False until set; ConnectedDevicesCollection.FilterAvailableAtLastProbe selects entries
        /// on this flag.
        /// </summary>
        bool _availableAtLastProbe;
        string _imeiNumber = "";
        string _subsrcriberIdentity = "";
        TimeSpan _atResponseTime = TimeSpan.MinValue;

        #region Serialization Member Variables

        /// <summary>
        /// Tag names for the stored values, which differ from the property names in places, e.g.
        /// IMEINumber uses "IMEI" and SubscriberIdentity uses "SIMID".
        /// </summary>
        const string PortTag = "Port";
        const string ManufacturerTag = "Manufacturer";
        const string ModelTag = "Model";

        const string PortOpenTimeTag = "PortOpenTime";
        const string LastDateProbedTag = "LastDateProbed";
        const string AvailableAtLastProbeTag = "AvailableAtLastProbe";
        const string ImeiNumberTag = "IMEI";
        const string SubscriverIdentityTag = "SIMID";
        const string ATResponseTimeTag = "ATResponsTime";
        #endregion


        #region Properties

        public int Port
        {
            get
            {
                return _port;
            }
            set
            {

                _port = value;
            }
        }

        public string Manufacturer
        {
            get
            {

                return _manufaturer;
            }
            set
            {

                _manufaturer = value;
            }
        }

        public string Model
        {
            get
            {

                return _model;
            }
            set
            {

                _model = value;
            }
        }

        public TimeSpan PortOpenTime
        {
            get
            {

                return _portOpenTime;
            }
            set
            {

                _portOpenTime = value;
            }
        }

        public DateTime LastDateProbed
        {
            get
            {
                return _lastDateProbed;
            }
            set
            {
                _lastDateProbed = value;
            }
        }

        public bool AvailableAtLastProbe
        {
            get
            {
                return _availableAtLastProbe;
            }
            set
            {
                _availableAtLastProbe = value;
            }
        }

        public string IMEINumber
        {
            get
            {
                return _imeiNumber;
            }
            set
            {
                _imeiNumber = value;
            }
        }

        public string SubscriberIdentity
        {
            get
            {
                return _subsrcriberIdentity;
            }
            set
            {
                _subsrcriberIdentity = value;
            }
        }

        public TimeSpan ATResponseTime
        {
            get
            {
                return _atResponseTime;
            }
            set
            {
                _atResponseTime = value;
            }
        }

        #endregion
    }
}
