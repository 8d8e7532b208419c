/*
 * Wraps a power-board service so callers can use it without managing the connection. The client
 * behind it is either a WCF client or a dummy, chosen by UtilityApi.UseServerDummy each time
 * Connect runs. Connect builds and opens a client and re-requests server events. Disconnect
 * releases those events, disposes the client and clears both the client reference and the
 * subscription counter. Every operation first calls TestConnection to connect lazily, then
 * forwards to the client. The callback object is made once in the constructor and keeps the local
 * event handlers across any number of reconnects.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.ServiceModel;
using System.Threading;
using log4net;
using Tobii.Cx.Client.ClientUtilities;
using Tobii.Cx.Client.Server;
using Tobii.Cx.Common;
using Tobii.Cx.Common.Events;

namespace Tobii.Cx.Client
{
    /// <summary>
    /// Implementation of IPowerBoardApi.
    /// </summary>
    public class PowerBoardApi : IPowerBoardApi, IDisposable
    {
        /// <summary>
        /// Held by Connect and Disconnect while they replace or clear the client and reset the
        /// subscription counter.
        /// </summary>
        private readonly object _lockObj = new object();
        /// <summary>
        /// One logger is shared by every instance of the class.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(PowerBoardApi));

        /// <summary>
        /// A null value is the only sign of being disconnected. Connect, Disconnect, the
        /// IOException handlers and Dispose are the only places that set it.
        /// </summary>
        private ICxPowerBoardApi _powerboardService;
        /// <summary>
        /// Created once and never replaced, so handlers added through Subscribe stay registered
        /// after Disconnect and are reached again by the next client that Connect creates.
        /// </summary>
        private readonly CxPowerBoardApiCallback _callBack;
        /// <summary>
        /// Stays null when the dummy is in use. Otherwise each WCF client that Connect creates
        /// reuses this same context, which wraps the one callback object.
        /// </summary>
        private readonly InstanceContext _callBackContext;
        /// <summary>
        /// This counts server-side subscriptions; the service's Subscribe is called only on the
        /// change from 0 to 1, and Disconnect resets it to 0.
        /// </summary>
        private int _serverEventSubscriptions = 0;

        /// <summary>
        /// The constructor does not connect. The first call to Connect or to any public operation
        /// opens the connection.
        /// </summary>
        public PowerBoardApi()
        {
            try
            {
                _powerboardService = null;
                // The callback is created first because the instance context below wraps it.
                _callBack = new CxPowerBoardApiCallback();
                // The dummy client takes the callback object directly, so the WCF instance context
                // is only needed for the real service.
                if (!UtilityApi.UseServerDummy)
                {
                    _callBackContext = new InstanceContext(_callBack);
                }
            }
            catch (IOException e)
            {
                _powerboardService = null;
                // If the IOException happened before _callBack was assigned, FireInfoMessageEvent
                // finds it null and sends no event, so the failure appears only in the log.
                FireInfoMessageEvent("Cx_Client_powerBoardApi_NoConnection", "No connection to hardware service.", InfoSeverity.Error);
                Log.Fatal("Hardware service failure", e);
            }
        }

        /// <summary>
        /// Each call makes a new client, even when one already exists. Callers that only need a
        /// connection should use TestConnection, which connects only when none exists.
        /// </summary>
        public bool Connect()
        {
            try
            {
                // The lock serialises connect and disconnect, but the public calls below read
                // _powerboardService outside it.
                lock (_lockObj)
                {
                    // Disconnect takes _lockObj again while this thread already holds it. C# lock
                    // statements are reentrant for the owning thread, so this does not deadlock.
                    if (_powerboardService != null)
                    {
                        // Any earlier client is dropped, and its server subscription released,
                        // before a new one is made.
                        Disconnect();
                    }
                    

                    // The flag is read on every connect, not once in the constructor.
                    if (UtilityApi.UseServerDummy)
                    {
                        Log.Info("Connect: new CxPowerBoardApiClientDummy");
                        // The dummy is given the callback object directly and raises events on it
                        // without WCF.
                        _powerboardService = new CxPowerBoardApiClientDummy(_callBack);
                    }
                    else
                    {
                        // The service configuration is read from its file on every connect, not
                        // cached. The channel is set up inside the lock and the try, so failures
                        // from either step reach the catch blocks below.
                        _powerboardService = new CxPowerBoardApiClient(_callBackContext, AppConfigHelper.GetAppConfigFromFile(
                            CxApi.CxServiceConfigFilename));
                        ((CxPowerBoardApiClient)_powerboardService).EnsureChannel();
                    }

                    // Local handlers registered earlier survive a reconnect; this re-subscribes on
                    // the new server connection when any exist.
                    if (_callBack.AnySubscriptions() && Interlocked.Increment(ref _serverEventSubscriptions) == 1)
                    {
                        // Worked case: after a Disconnect the counter is 0, and if a handler was
                        // registered earlier the increment gives 1, so the server subscription is
                        // renewed once. With no local handlers the counter stays 0, and the first
                        // later Subscribe call makes the server subscription instead.
                        Log.Debug("Connect: _powerboardService.Subscribe: ServerEventSubscriptions: " + _serverEventSubscriptions);
                        _powerboardService.Subscribe();
                    }
                }
            }
            catch (IOException e)
            {
                // Only IOException is handled; any other exception from creating or opening the
                // channel reaches the caller.
                _powerboardService = null;
                // On this path Connect does not throw. It sends an error info event to local
                // handlers, logs a fatal entry and returns false.
                FireInfoMessageEvent("Cx_Client_powerBoardApi_NoConnection", "No connection to hardware service.", InfoSeverity.Error);
                Log.Fatal("Connect to hardware service failure", e);
            }
            catch (Exception)
            {
                // Disconnect removes and disposes any half-built client and zeroes the counter
                // before the exception is rethrown. Using throw with no operand keeps the original
                // stack trace.
                Disconnect();
                throw;
            }

            // After the IOException path this is false; otherwise it is true because a client was
            // just assigned.
            return IsConnected;
        }

        /// <summary>
        /// This can be called when not connected. In that case it only resets the counter to 0 and
        /// returns false.
        /// </summary>
        public bool Disconnect()
        {
            // This is read without the lock, so the logged count may be stale.
            Log.Debug("Disconnect: ServerEventSubscriptions: " + _serverEventSubscriptions);
            // The result reports whether a connection existed before this call.
            bool ret = IsConnected;
            
            lock (_lockObj)
            {
                // A positive counter means the server subscription was made on this client, so
                // UnSubscribe is only sent when there is something to release.
                if ((_powerboardService != null) && (_serverEventSubscriptions > 0))
                {
                    try
                    {
                        // UnSubscribe failures are ignored, because the client is discarded in
                        // either case.
                        _powerboardService.UnSubscribe();
                    }
                    catch (Exception e)
                    {
                        Log.Debug("Disconnect: Exception: ", e);
                    }
                }
                // The as cast gives null for a client type that does not implement IDisposable,
                // and then the dispose step is skipped.
                IDisposable client = _powerboardService as IDisposable;
                if (client != null)
                {
                    client.Dispose();
                }
                _powerboardService = null;
                // Zeroing the counter lets the next Connect or Subscribe call request server
                // events again on the new client.
                _serverEventSubscriptions = 0;
            }

            return ret;
        }


        /// <summary>
        /// Every public call routes through here, so an unconnected API reconnects lazily on first
        /// use.
        /// </summary>
        public bool TestConnection()
        {
            // Connect's return value is ignored and IsConnected is read again. Exceptions from
            // Connect other than IOException propagate to whichever public method called this.
            if (!IsConnected)
            {
                Connect();
            }
            return IsConnected;
        }

        public bool IsConnected
        {
            // This checks only that a client object exists, not that its channel still works. A
            // broken channel is noticed only when a call throws and its catch block calls
            // Disconnect.
            get { return _powerboardService != null; }
        }

        /// <summary>
        /// The counter goes up once for each Subscribe made while connected, but only the first
        /// call per connection reaches the server. A value above 0 therefore means "server
        /// subscribed", not a count of handlers.
        /// </summary>
        public void Subscribe<TEventArgs>(PowerBoardEvent id, EventHandler<TEventArgs> sink)
            where TEventArgs : PowerBoardEventArgs
        {
            // The counter is bumped only when the connection succeeds; a second subscriber finds
            // it above 1, so the server subscription is not repeated.
            if (TestConnection() && Interlocked.Increment(ref _serverEventSubscriptions) == 1)
            {
                Log.DebugFormat("Subscribe<TEventArgs>:{0} _powerboardService.Subscribe: ServerEventSubscriptions: {1}", id, _serverEventSubscriptions);
                _powerboardService.Subscribe();
            }
            // The handler is registered locally even when no connection exists, so Connect can
            // later subscribe it on the server.
            _callBack.Subscribe<TEventArgs>(id, sink);
        }

        /// <summary>
        /// Only local handlers are removed. UnSubscribe is not called and the counter is unchanged,
        /// so the server subscription stays until Disconnect releases it.
        /// </summary>
        public void ClearAllSubscriptions()
        {
            // This tries to connect first, and when that fails the local handlers are left in
            // place.
            if (TestConnection())
            {
                Log.Debug("ClearAllSubscriptions: ServerEventSubscriptions: " + _serverEventSubscriptions);
                _callBack.ClearAllSubscriptions();
            }
        }

        private void FireInfoMessageEvent(string messageKey, string text, InfoSeverity severity)
        {
            // Every message from here is tagged with the source name PowerBoardApi.
            InfoMessageEventArgs args = new InfoMessageEventArgs(messageKey, text, severity, "PowerBoardApi", "");
            // The callback is null only when the constructor failed before it was assigned.
            if (_callBack != null)
            {
                // Messages go out through the local callback, so only handlers subscribed to this
                // instance see them.
                _callBack.TransmittEvent(args);
            }
        }
  

        /// <summary>
        /// Every service call below follows one pattern: reconnect if needed, and on any failure
        /// log, drop the connection and rethrow, so the next call starts with a fresh connection.
        /// When no connection can be made, the call does nothing silently.
        /// </summary>
        public HwModules GetAvailableModules()
        {
            // This is assigned only inside the try. The no-connection branch returns straight
            // away, and a failed call rethrows, so ret is always set when it is returned.
            HwModules ret;
            if (TestConnection())
            {
                try
                {
                    ret = _powerboardService.GetAvailableModules();
                }
                catch (Exception e)
                {
                    Log.Error("GetAvailableModules: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
            else
            {
                // With no connection, this reports no modules instead of throwing.
                return HwModules.None;
            }

            return ret;
        }

        /// <summary>
        /// Like every void operation below, this returns normally when no connection can be made,
        /// so the caller cannot tell whether the request reached the board.
        /// </summary>
        public void RefreshSetting(PowerBoardSetting setting)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.RefreshSetting(setting);
                }
                catch (Exception e)
                {
                    Log.Error("RefreshSetting: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        public void RefreshAllSettings(bool fromEEProm)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.RefreshAllSettings(fromEEProm);
                }
                catch (Exception e)
                {
                    Log.Error("RefreshAllSettings: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// The list is forwarded as given, without a null or empty check here. fromEEProm is passed
        /// along unchanged with it.
        /// </summary>
        public void RefreshSettings(bool fromEEProm, IList<PowerBoardSetting> settings)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.RefreshSettings(fromEEProm, settings);
                }
                catch (Exception e)
                {
                    Log.Error("RefreshSettings: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// The LED id and state are forwarded unchanged, with no validation here.
        /// </summary>
        public void SetRgbLedValue(RgbLedId led, RgbLedState value)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetRgbLedValue(led, value);
                }
                catch (Exception e)
                {
                    Log.Error("SetRgbLedValue: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        public void SetLcdBacklight(LcdBacklightLevel level)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetLcdBacklight(level);
                }
                catch (Exception e)
                {
                    Log.Error("SetLcdBacklight: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        public void SetLcdBacklightLevelParameters(LcdBacklightLevelParameters parameters)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetLcdBacklightLevelParameters(parameters);
                }
                catch (Exception e)
                {
                    Log.Error("SetLcdBacklightLevelParameters: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// The mode is forwarded unchanged.
        /// </summary>
        public void SetLcdMode(LcdMode mode)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetLcdMode(mode);
                }
                catch (Exception e)
                {
                    Log.Error("SetLcdMode: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        public void SetLcdSuspendAllowed(bool allowed)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetLcdSuspendAllowed(allowed);
                }
                catch (Exception e)
                {
                    Log.Error("SetLcdSuspendAllowed: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        public void SetAudioChannel(AudioChannel channel)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetAudioChannel(channel);
                }
                catch (Exception e)
                {
                    Log.Error("SetAudioChannel: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        public void SetHeadPhoneOutputEnabled(bool enabled)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetHeadPhoneOutputEnabled(enabled);
                }
                catch (Exception e)
                {
                    Log.Error("SetHeadPhoneOutputEnabled: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        public void SetFlightModeEnabled(bool enabled)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetFlightModeEnabled(enabled);
                }
                catch (Exception e)
                {
                    Log.Error("SetFlightModeEnabled: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// The same wrapper is used for each switch-style call from here on. None of them reads
        /// back state, so success means only that the service call did not throw.
        /// </summary>
        public void SetGsmEnabled(bool enabled)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetGsmEnabled(enabled);
                }
                catch (Exception e)
                {
                    Log.Error("SetGsmEnabled: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// This takes no arguments and is forwarded the same way as the setters.
        /// </summary>
        public void GsmIgnite()
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.GsmIgnite();
                }
                catch (Exception e)
                {
                    Log.Error("GsmIgnite: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        public void SetBlueToothEnabled(bool enabled)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetBlueToothEnabled(enabled);
                }
                catch (Exception e)
                {
                    Log.Error("SetBlueToothEnabled: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        public void SetGpsEnabled(bool enabled)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetGpsEnabled(enabled);
                }
                catch (Exception e)
                {
                    Log.Error("SetGpsEnabled: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        public void SetTiraEnabled(bool enabled)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetTiraEnabled(enabled);
                }
                catch (Exception e)
                {
                    Log.Error("SetTiraEnabled: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        public void SetJoystickEnabled(bool enabled)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetJoystickEnabled(enabled);
                }
                catch (Exception e)
                {
                    Log.Error("SetJoystickEnabled: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        public void SetWLanRfEnabled(bool enabled)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetWLanRfEnabled(enabled);
                }
                catch (Exception e)
                {
                    Log.Error("SetWLanRfEnabled: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        public void SetPowerSwitchRoute(PowerSwitchRouting routing)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetPowerSwitchRoute(routing);
                }
                catch (Exception e)
                {
                    Log.Error("SetPowerSwitchRoute: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        public void SetFanMode(FanMode mode)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetFanMode(mode);
                }
                catch (Exception e)
                {
                    Log.Error("SetFanMode: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        public void SetButtonBacklight(bool enabled)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetButtonBacklight(enabled);
                }
                catch (Exception e)
                {
                    Log.Error("SetButtonBacklight: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        public void SetTouchScreenEnabled(bool enabled)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetTouchScreenEnabled(enabled);
                }
                catch (Exception e)
                {
                    Log.Error("SetTouchScreenEnabled: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// StoreSettings and RecallSettings are separate calls with no ordering enforced here, and
        /// each can reconnect on its own.
        /// </summary>
        public void StoreSettings()
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.StoreSettings();
                }
                catch (Exception e)
                {
                    Log.Error("StoreSettings: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        public void RecallSettings()
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.RecallSettings();
                }
                catch (Exception e)
                {
                    Log.Error("RecallSettings: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// The address is passed to the service unchanged, with no range check in this class.
        /// </summary>
        public void ReadEEProm(int address)
        {
            if (TestConnection())
            {
                try
                {
                    // Nothing is returned to the caller here, so any result presumably arrives
                    // through the callback events.
                    _powerboardService.ReadEEProm(address);
                }
                catch (Exception e)
                {
                    Log.Error("ReadEEProm: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// Address and data are both forwarded as ints without range checks here.
        /// </summary>
        public void WriteEEProm(int address, int data)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.WriteEEProm(address, data);
                }
                catch (Exception e)
                {
                    Log.Error("WriteEEProm: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// This forwards the request and returns nothing to the caller.
        /// </summary>
        public void ReadAndClearPowerMeter()
        {
            if (TestConnection())
            {
                try
                {
                    // As with ReadEEProm, no value is returned here.
                    _powerboardService.ReadAndClearPowerMeter();
                }
                catch (Exception e)
                {
                    Log.Error("ReadAndClearPowerMeter: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// The short mode value goes to the service unchanged.
        /// </summary>
        public void SetExternalPowerEnabled(short mode)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetExternalPowerEnabled(mode);
                }
                catch (Exception e)
                {
                    Log.Error("SetExternalPowerEnabled: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// Like the other calls, this reconnects first if needed, so a disconnected API may open a
        /// connection just to send this request.
        /// </summary>
        public void PushResetButton()
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.PushResetButton();
                }
                catch (Exception e)
                {
                    Log.Error("PushResetButton: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// The four temperatures are passed in the order portable on, portable off, mounted on,
        /// mounted off. This class does not check how the on and off values relate.
        /// </summary>
        public void SetFanControlTemperature(int fanOnTemperaturePortable, int fanOffTemperaturePortable, int fanOnTemperatureMounted, int fanOffTemperatureMounted)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetFanControlTemperature(fanOnTemperaturePortable, fanOffTemperaturePortable, fanOnTemperatureMounted, fanOffTemperatureMounted);
                }
                catch (Exception e)
                {
                    Log.Error("SetFanControlTemperature: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        public bool AudioLoopbackActive
        {
            get
            {
                // This starts as false so the no-connection path returns false without calling the
                // service.
                bool active = false;
                if (TestConnection())
                {
                    try
                    {
                        // The log entries for this property use the GetGsmCallActive and
                        // SetGsmCallActive names, so its traces are found under those names.
                        Log.Info("PowerBoardApi.GetGsmCallActive");
                        active = _powerboardService.AudioLoopbackActive;
                    }
                    catch (Exception e)
                    {
                        Log.Error("GetGsmCallActive: Exception:", e);
                        Disconnect();
                        throw;
                    }
                }
                // This returns false both when loopback is inactive and when there is no
                // connection.
                return active;
            }
            // With no connection the new value is dropped without error.
            set
            {
                if (TestConnection())
                {
                    try
                    {
                        Log.Info("PowerBoardApi.SetGsmCallActive");
                        _powerboardService.AudioLoopbackActive = value;
                    }
                    catch (Exception e)
                    {
                        Log.Error("SetGsmCallActive: Exception:", e);
                        Disconnect();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// The int value and the permanent flag are forwarded together unchanged.
        /// </summary>
        public void SetMountedModeAllow(int value, bool permanent)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetMountedModeAllow(value, permanent);
                }
                catch (Exception e)
                {
                    Log.Error("SetMountedModeAllow: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// Same forwarding as SetMountedModeAllow, with an int value and a permanent flag.
        /// </summary>
        public void SetSpeakerOperationAllow(int value, bool permanent)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetSpeakerOperationAllow(value, permanent);
                }
                catch (Exception e)
                {
                    Log.Error("SetSpeakerOperationAllow: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }
        
        /// <summary>
        /// The thermal mode is forwarded unchanged.
        /// </summary>
        public void SetThermalManagementMode(ThermalManagementMode mode)
        {
            if (TestConnection())
            {
                try
                {
                    _powerboardService.SetThermalManagementMode(mode);
                }
                catch (Exception e)
                {
                    Log.Error("SetThermalManagementMode: Exception:", e);
                    Disconnect();
                    throw;
                }
            }
        }

        /// <summary>
        /// Dispose does not call Disconnect. It sends UnSubscribe whenever a client exists,
        /// whatever the counter holds, and it neither disposes the client object nor resets the
        /// counter.
        /// </summary>
        public void Dispose()
        {
            // This may connect just to clear the handlers when no connection exists.
            ClearAllSubscriptions();
            // The client is checked again after ClearAllSubscriptions, because that call may have
            // just created one through TestConnection.
            if (_powerboardService != null)
            {
                // This UnSubscribe is not guarded, so an exception from a broken channel escapes
                // Dispose and leaves the client reference set.
                _powerboardService.UnSubscribe();
            }
            // Once this is cleared, IsConnected is false. Nothing marks the instance as disposed,
            // so a later public call would connect again through TestConnection.
            _powerboardService = null;
        }
    }
}
