/*
 * Ties the application's connection to Bluetooth availability. After Initialize subscribes, the
 * handler activates and connects when Bluetooth becomes available. When it goes away, the handler
 * disconnects and deactivates, but only if IsAvailableForDisconnect is true. Uninitialize removes
 * the same subscription.
 */
#region

using LanriNia.Communicator.DeviceAccess;

#endregion

namespace LanriNia.Communicator.GSM.BetulaEngine
{
    internal class BtHardwareEnabledHandler
    {
        private readonly IBetulaApplication _betulaApplication;
        private readonly IBlueTooth _blueTooth;

        public BtHardwareEnabledHandler(IBetulaApplication betulaApplication, IBlueTooth bluetooth)
        {
            _betulaApplication = betulaApplication;
            _blueTooth = bluetooth;
        }

        public void Initialize()
        {
            _blueTooth.IsAvailableChanged += OnIsAvailableChanged;
        }

        public void Uninitialize()
        {
            _blueTooth.IsAvailableChanged -= OnIsAvailableChanged;
        }

        private void OnIsAvailableChanged(bool isAvailable)
        {
            
            if (isAvailable)
            {
                _betulaApplication.Activate();
                _betulaApplication.Connect();
                LogItem("BT enabled");                
            }
            else
            {
                if (_blueTooth.IsAvailableForDisconnect)
                {
                    // Set before Disconnect so the flag is already true while the disconnect runs.
                    _betulaApplication.DisconnectedOnPurpose = true;
                    _betulaApplication.Disconnect();
                    _betulaApplication.Deactivate();    
                    LogItem("BT disabled");
                }                                
            }            
        }

        private void LogItem(string text)
        {
            _betulaApplication.UpdateLogHandler("BtHardwareEnabledHandler.OnIsAvailableChanged", text);
        }
    }
}
