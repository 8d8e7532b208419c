/*
 * Creates the settings host that matches a given engine type, taking the engine objects from the
 * Engines holder supplied to the base class. EngineType.None, an unsupported type, or any
 * exception thrown while building the host all produce null, and the last two are written to the
 * console. For TecSdk, the engine is first initialized with the application name and client
 * password from the constructor, and then the host is obtained from TecSettingsHostCreator rather
 * than built here.
 */
using System;
using System.Globalization;
using ZalreRia.Redbox.FrameworkAbstraction.SettingsHost;
using ZalreRia.FrameworkAbstraction.Client;
using ZalreRia.FrameworkAbstraction.Client.Interfaces;
using ZalreRia.FrameworkAbstraction.Client.Proxies;

namespace ZalreRia.Redbox.FrameworkAbstraction.SettingsHost
{
    public class SettingsHostFactory : HostFactory, ISettingsHostFactory
    {
        public SettingsHostFactory(string applicationName, string clientPassword, ILazyEngineHost engines) : base(applicationName, clientPassword, engines)
        {
        }

        public IHost CreateSettingsHost(EngineType engine)
        {
            // Don't create host for this engine type:
            if (engine == EngineType.None)
            {
                return null;
            }

            // Reading an engine's Value, initializing TecSdk and running a host constructor all
            // happen inside this try, so a failure in any of them is logged and returns null
            // instead of reaching the caller.
            try
            {
                switch (engine)
                {
                    // EyeAssist:
                    case EngineType.EyeAssist:
                        return new EyeAssistSettingsHost(Engines.EyeAssistEngine.Value);

                    // TecSdk:
                    case EngineType.TecSdk:
                        // The initialization check means a second request for a TecSdk host does
                        // not initialize the engine again.
                        if (!Engines.TecSdkEngine.Value.IsInitialized)
                        {
                            Engines.TecSdkEngine.Value.Initialize(ApplicationName, ClientPassword);
                        }
                        return TecSettingsHostCreator.GetTecSettingsHost();

                    // Grid:
                    case EngineType.Grid:
                        return new StreamEngineSettingsHost(Engines.GridEngine.Value);

                    // Unknown:
                    default:
                        // InvariantCulture keeps the logged text the same whatever the machine's
                        // culture is.
                        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} engine is not supported.", engine));
                        return null;
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Error creating settings host ({0}): {1}", engine, exception));
                return null;
            }
        }
    }
}
