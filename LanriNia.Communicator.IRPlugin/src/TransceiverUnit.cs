/*
 * Wraps one transceiver model together with its unit ID, COM port and enabled flag, and decides
 * when the model is connected or disconnected. Changing the port or the model, or disabling the
 * unit, disconnects the current model first. TryToConnect only connects once a model is set, the
 * unit is enabled and any port the model needs is known. FriendlyName and State derive display
 * text and status from these fields.
 */
using LanriNia.Communicator.IRPlugin.Properties;
using LanriNia.Communicator.Metrics;

namespace LanriNia.Communicator.IRPlugin
{
    public class TransceiverUnit
    {

        private string _unitID;
        private ITransceiverModel _model;
        private int _comPort;
        private bool _isBuiltin;
        private bool _enabled;
        public int ComPort
        {
            get { return _comPort; }
            set
            {
                // Setting the same port keeps the connection; a new port disconnects first so the
                // model is not left on the old one.
                if (_comPort != value)
                {
                    Disconnect();
                    _comPort = value;
                }
            }
        }
        public ITransceiverModel Model
        {
            get { return _model; }
            set
            {
                // Disconnects the outgoing model before replacing it, even when the same instance
                // is assigned again.
                Disconnect();
                _model = value;
            }
        }

        public string UnitID
        {
            get { return _unitID; }
            set { _unitID = value; }
        }
        public bool IsBuiltin
        {
            get { return _isBuiltin; }
            set { _isBuiltin = value; }
        }

        public string FriendlyName
        {
            get
            {
                // The built-in unit ID takes precedence over any model; otherwise a COM-based
                // model shows its port, so a ModelID with port 3 gives "<ModelID> (COM3)".
                if (_unitID == "ISeriesGewa")
                {
                    return string.Format("I-Series ({0})", IRResources.BuiltIn);
                }
                if (_model == null)
                {
                    return _unitID;
                }
                if (_model.ModelInformation.UsesComPort)
                {
                    return string.Format("{0} (COM{1})", _model.ModelInformation.ModelID, _comPort);
                }
                return _model.ModelInformation.ModelID;
            }
        }
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                // Enabling only sets the flag; connecting is left to TryToConnect.
                if (value)
                {
                    _enabled = true;
                }
                else
                {
                    Disconnect();
                    _enabled = false;
                }
            }
        }
        public TransceiverState State
        {
            get
            {
                if (!_enabled)
                {
                    return TransceiverState.Disabled;
                }
                if (_model != null && _model.IsConnected())
                {
                    return TransceiverState.EnabledAndConnected;
                }
                return TransceiverState.EnabledButDisconnected;
            }
        }


        public TransceiverUnit()
        {
            _unitID = IRResources.UnnamedUnit;
            _enabled = true;
        }

        public TransceiverUnit(string unitID, ITransceiverModel model)
        {
            _unitID = unitID;
            _model = model;
            _enabled = true;
        }

        public TransceiverUnit(TransceiverUnit oldUnit)
        {
            _unitID = oldUnit._unitID;
            // Copies the model reference, so both units drive the same model instance.
            _model = oldUnit._model;
            _comPort = oldUnit._comPort;
            _isBuiltin = oldUnit._isBuiltin;
            _enabled = oldUnit._enabled;
        }

        public void ConfigureDevice()
        {
            // Configuration runs only after a successful connection attempt.
            if (TryToConnect())
            {
                _model.ConfigureDevice();
            }
        }
        public bool TryToConnect()
        {
            // Port 0 counts as not configured for models that use a COM port.
            if (_model == null || !_enabled || (_model.ModelInformation.UsesComPort && _comPort == 0)) return false;
            var watch = new System.Diagnostics.Stopwatch();
            watch.Restart();
            bool success = _model.ConnectAtPort(_comPort);
            // After a successful connect, a model with on-board storage starts a memory download
            // without waiting for it to finish.
            if (success && _model.ModelInformation.SupportsOnBoardStorage)
            {
                _model.DownloadMemory(false);
            }
            if (!success)
                MetricsManager.LogIRConnectionFailures();
            return success;
        }

        public void Disconnect()
        {
            if (_model != null)
            {
                _model.Disconnect();
            }
        }

        public override string ToString()
        {
            return FriendlyName;
        }
    }
}
