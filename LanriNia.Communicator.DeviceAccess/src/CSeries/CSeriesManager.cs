/*
 * Holds the single process-wide Cx service connection and hands the CxApi instance to the C-Series
 * feature classes. GetApi connects lazily on first use and records the outcome in a three-value
 * State. Failed is sticky: Disconnect only resets a Connected state, so once a connection attempt
 * fails, every later call returns null. CxApi PropertyChanged notifications are turned into the
 * static BackLightLevelChanged and WLanEnabledChanged events. The class also holds the registry
 * test used to identify the hardware.
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;
using LanriNia.Communicator.DeviceAccess.Util;
using LanriNia.Communicator.Utilities.DotNet;

namespace LanriNia.Communicator.DeviceAccess.CSeries
{
    internal static class CSeriesManager
    {
        /// <summary>
        /// _api is non-null exactly while _state is Connected, because GetApi and Disconnect always
        /// set the two together.
        /// </summary>
        private static Tobii.Cx.Client.CxApi _api;
        private static State _state = State.Disconnected;

        internal static event EventHandler BackLightLevelChanged;

        internal static event EventHandler WLanEnabledChanged;

        internal static bool Connected
        {
            get { return _state == State.Connected; }
        }

        internal static Tobii.Cx.Client.CxApi GetApi()
        {
            // Unless UseServerDummy is set, each call rereads the registry and returns null on a
            // non-C-Series machine before the connection state is looked at.
            if (Tobii.Cx.Client.UtilityApi.UseServerDummy == false)
            {
                if (!RegistryKeyContainsCseries())
                {
                    return null;
                }
            }

            // Nothing ever clears Failed, so a single failed attempt disables the API for the rest
            // of the process.
            if (_state == State.Failed)
            {
                return null;
            }

            // A connection is attempted at most once per Disconnect cycle; when already connected,
            // the code falls through and returns the cached _api.
            if (_state == State.Disconnected && _api == null)
            {
                if (EnsureCxServiceConnection())
                {
                    _state = State.Connected;
                    _api = Tobii.Cx.Client.CxApi.Instance;
                    // Disconnect removes this handler before clearing _api, so a later reconnect
                    // does not attach it a second time.
                    _api.PropertyChanged += OnPropertyChanged;
                }
                else
                {
                    _state = State.Failed;
                }
            }

            return _api;
        }

        internal static bool HasCorrectRegistryValues(ICSeriesRegistryInformation registryInformation)
        {
            if (registryInformation == null)
            {
                return false;
            }
            // A null argument returns false. Otherwise all three checks must hold: for example,
            // ProductType C-Series, Manufacturer Tobii Technology and ProductModel C15 gives true,
            // while any other model gives false.
            return registryInformation.ProductTypeIsCseries() && registryInformation.ManufaturerIsTobii() &&
                   (registryInformation.ProductModelIsC12() || registryInformation.ProductModelIsC15() ||
                    registryInformation.ProductModelIsC18());
        }

        /// <summary>
        /// Success means GetApi produced an API, and that call also performs the lazy connection
        /// the first time.
        /// </summary>
        internal static bool Connect()
        {
            Tobii.Cx.Client.CxApi cxApi = GetApi();
            return cxApi != null;
        }

        internal static void Disconnect()
        {
            if (Connected)
            {
                _api.PropertyChanged -= OnPropertyChanged;
                _api.Disconnect();
                _api = null;
                _state = State.Disconnected;
            }
        }

        private static bool RegistryKeyContainsCseries()
        {
            var information = new CSeriesRegistryInformation();
            return information.ProductTypeIsCseries();
        }

        /// <summary>
        /// The checks run in order: the service must be installed, then running, and only then is a
        /// connection opened, and only if the shared instance is not already connected. Each
        /// failure is logged and reported as false.
        /// </summary>
        private static bool EnsureCxServiceConnection()
        {
            if (!Tobii.Cx.Client.CxApi.Instance.CxServiceInstalled)
            {
                Logger.Instance.Debug("Cx service is not installed.");
                return false;
            }

            if (Tobii.Cx.Client.CxApi.CxServiceStatus != ServiceControllerStatus.Running)
            {
                Logger.Instance.Debug("Cx service is not running.");
                return false;
            }

            if (!Tobii.Cx.Client.CxApi.Instance.IsConnected)
            {
                if (!ConnectToCxService())
                {
                    Logger.Instance.Warning("Could not connect to the Cx service.");
                    return false;
                }
            }

            return true;
        }

        private static bool ConnectToCxService()
        {
            // The utility connection is opened first because the server version it reports decides
            // how CxApi connects.
            Tobii.Cx.Client.UtilityApi.Instance.Connect();
            var serverVersion = new Version(Tobii.Cx.Client.UtilityApi.Instance.ServerVersion());
            // For example, version 1.1 passes because its minor part is above 0, and so does 2.0
            // because its major part is above 1; both connect with the Prewarm setting. Version
            // 1.0 uses the plain Connect.
            if (serverVersion.Major > 1 || serverVersion.Minor > 0)
            {
                var settingToPrewarm = new List<Tobii.Cx.Common.PowerBoardSetting>
                                           {
                                               Tobii.Cx.Common.PowerBoardSetting.Prewarm
                                           };
                Tobii.Cx.Client.CxApi.Instance.Connect(settingToPrewarm);
            }
            else
            {
                Tobii.Cx.Client.CxApi.Instance.Connect();
            }

            // Success is judged by the instance's own IsConnected flag, not by the Connect calls.
            return Tobii.Cx.Client.CxApi.Instance.IsConnected;
        }

        private static void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            // Only these two property names are forwarded, each with sender set to the CxApi
            // object and empty arguments; all other property changes are ignored.
            switch (args.PropertyName)
            {
                case "LcdBacklightLevel":
                    InvokeHelper.InvokeIfRequired(() => EventHelper.Fire(BackLightLevelChanged, sender, EventArgs.Empty));
                    break;

                case "WLanRfEnabled":
                    InvokeHelper.InvokeIfRequired(() => EventHelper.Fire(WLanEnabledChanged, sender, EventArgs.Empty));
                    break;
            }
        }

        /// <summary>
        /// Disconnected allows a connection attempt, Connected means _api is set, and Failed blocks
        /// any further attempt.
        /// </summary>
        private enum State
        {
            Disconnected,
            Failed,
            Connected
        }
    }
}
