/*
 * Answers licensing queries (whether the service is installed, language pack, licensed options,
 * license key, serial number) through a static facade that lazily builds one private instance and
 * forwards each call to it. The private class owns one licensing client and calls TryConnect
 * before every query. When connecting fails, each query returns false or zero instead of throwing.
 * String values are copied as ANSI bytes into unmanaged buffers supplied by the caller, cut to
 * their maximum length.
 */
using System;
using System.Runtime.InteropServices;
using Briteza.HardwareLicensing.Client;
using Briteza.HardwareLicensing.Client.Wpf;
using Tobii.ISeries.Client.DataTypes;
using ZalreRia.HardwareLicensing.Service;

namespace BritezaLicensingService
{
    internal sealed partial class LicensingService_private
    {
        /// <summary>
        /// Written only through the Client property, so any client replaced there is disposed.
        /// </summary>
        private LicensingServiceClient client;

        public LicensingService_private()
        {
            // The licensing service can't be had here: the client is handed its stand-in, which refuses.
            var service = new LicensingServiceStandIn();
            Client = new LicensingServiceClient(service, service);
        }

        private LicensingServiceClient Client
        {
            get { return client; }
            set
            {
                // Assigning the same client again does nothing, so a live client is never
                // disposed; a different value disposes the previous one before storing it.
                if (client != value)
                {
                    IDisposable previous = client;
                    if (previous != null)
                        previous.Dispose();
                    client = value;
                }
            }
        }

        public bool IsServiceInstalled()
        {
            // Every query first reconnects, and on failure it returns without reading from the
            // client.
            if (TryConnect())
                return Client.ServiceIsInstalled;
            return false;
        }

        public LanguagePack GetLanguagePack()
        {
            if (TryConnect())
                return (LanguagePack)Client.LanguagePack;
            return (LanguagePack)0;
        }

        public LicensedOptions GetLicensedOptions()
        {
            if (TryConnect())
                return (LicensedOptions)Client.LicensedOptions;
            return (LicensedOptions)0;
        }

        public bool HasLicensedOption(LicensedOptions options)
        {
            // The licensed set must equal options exactly, not merely contain it: with licensed
            // options 0x3 and options 0x1 the result is false. A zero value is always false.
            // GetLicensedOptions connects a second time.
            if (TryConnect())
                return (ushort)options != 0 && GetLicensedOptions() == options;
            return false;
        }

        /// <summary>
        /// Returns the number of bytes written, or 0 when not connected; no terminating zero is
        /// written, so callers rely on the returned count.
        /// </summary>
        public unsafe ushort GetLicenseKey(sbyte* pszDestination, ushort maxLength)
        {
            if (TryConnect())
            {
                string licenseKey = Client.LicenseKey;
                return CopyString(licenseKey, pszDestination, maxLength);
            }
            return 0;
        }

        public unsafe ushort GetProductSerialNumber(sbyte* pszDestination, ushort maxLength)
        {
            if (TryConnect())
            {
                string serialNumber = Client.ProductSerialNumber;
                return CopyString(serialNumber, pszDestination, maxLength);
            }
            return 0;
        }

        private unsafe ushort CopyString(string src, sbyte* pszDestination, ushort maxLength)
        {
            // The native ANSI copy is freed after the loop. The count comes from src.Length capped
            // at maxLength: a 20-character key with maxLength 16 writes 16 bytes and returns 16.
            sbyte* ansi = (sbyte*)Marshal.StringToHGlobalAnsi(src).ToPointer();
            ushort length = (ushort)src.Length;
            if (length > maxLength)
                length = maxLength;
            for (int i = 0; i < length; i++)
                pszDestination[i] = ansi[i];
            Marshal.FreeHGlobal((IntPtr)ansi);
            return length;
        }

        private void HandleException(Exception ex)
        {
        }

        private bool TryConnect()
        {
            try
            {
                LicensingServiceState state = Client.TryConnect();
                // Connected gives true, while Unavailable and any unlisted state give false.
                // NotInstalled throws, and the catch below turns that into false as well.
                switch (state)
                {
                    case LicensingServiceState.Unavailable:
                        return false;
                    case LicensingServiceState.NotInstalled:
                        throw new InvalidOperationException("Licensing service is not installed.");
                    case LicensingServiceState.Connected:
                        return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // The exception is disposed if it implements IDisposable, then failure is
                // reported, so no exception leaves this method.
                IDisposable disposable = ex as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
                return false;
            }
        }
    }

    internal static class LicensingService
    {
        private static LicensingService_private instance;
        /// <summary>
        /// Tracks creation separately from instance; if the constructor throws, the flag stays
        /// false and the next call tries again.
        /// </summary>
        private static bool instanceCreated;

        private static void EnsureInstance()
        {
            if (!instanceCreated)
            {
                instance = new LicensingService_private();
                instanceCreated = true;
            }
        }

        public static bool IsServiceInstalled()
        {
            EnsureInstance();
            // Falls back to the same defaults the private class returns when it cannot connect.
            if (instance != null)
                return instance.IsServiceInstalled();
            return false;
        }

        public static LanguagePack GetLanguagePack()
        {
            EnsureInstance();
            if (instance != null)
                return instance.GetLanguagePack();
            return (LanguagePack)0;
        }

        public static LicensedOptions GetLicensedOptions()
        {
            EnsureInstance();
            if (instance != null)
                return instance.GetLicensedOptions();
            return (LicensedOptions)0;
        }

        public static bool HasLicensedOption(LicensedOptions options)
        {
            EnsureInstance();
            if (instance != null)
                return instance.HasLicensedOption(options);
            return false;
        }

        public static unsafe ushort GetLicenseKey(sbyte* pszDestination, ushort maxLength)
        {
            EnsureInstance();
            if (instance != null)
                return instance.GetLicenseKey(pszDestination, maxLength);
            return 0;
        }

        /// <summary>
        /// Same pattern as GetLicenseKey: 0 bytes written unless the instance exists and connects.
        /// </summary>
        public static unsafe ushort GetProductSerialNumber(sbyte* pszDestination, ushort maxLength)
        {
            EnsureInstance();
            if (instance != null)
                return instance.GetProductSerialNumber(pszDestination, maxLength);
            return 0;
        }
    }
}
