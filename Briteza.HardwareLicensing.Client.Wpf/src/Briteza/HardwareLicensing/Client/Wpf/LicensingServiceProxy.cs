/*
 * Forwards each licensing contract call to the service over a duplex WCF channel, with the
 * callback object passed in through the instance context. LicensingServiceConnection builds a new
 * proxy for each connect attempt and calls Ping to test it. The callback behavior keeps service
 * notifications off any captured synchronization context and lets several run at once, so
 * LicensingServiceClient raises LicenseChanged on a non-UI thread.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using ZalreRia.HardwareLicensing.Client.Contracts;
using Tobii.ISeries.Client.DataTypes;

namespace Briteza.HardwareLicensing.Client.Wpf
{
    /// <summary>
    /// Connection proxy class between the client software and the hardware licensing service.
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal class LicensingServiceProxy : DuplexClientBase<ILicensingService>, ILicensingService
    {
        /// <summary>
        /// Each method forwards straight to the channel; channel faults and timeouts reach the
        /// caller as exceptions.
        /// </summary>
        public LicensingServiceProxy(InstanceContext callbackInstance, Binding binding, EndpointAddress endPointAddress)
            : base(callbackInstance, binding, endPointAddress)
        {
        }

        public LicensedOptions GetLicensedOptions()
        {
            return Channel.GetLicensedOptions();
        }

        public LanguagePack GetLanguagePack()
        {
            return Channel.GetLanguagePack();
        }

        /// <summary>
        /// Returns the service's answer unchanged; LicensingServiceClient.AddLicenseKey passes it
        /// straight to its caller.
        /// </summary>
        public bool AddLicenseKey(string key)
        {
            return Channel.AddLicenseKey(key);
        }

        public string GetLicenseKey()
        {
            return Channel.GetLicenseKey();
        }

        public string GetLicenseKeyAlphabet()
        {
            return Channel.GetLicenseKeyAlphabet();
        }

        public string GetLicenseKeyPattern()
        {
            return Channel.GetLicenseKeyPattern();
        }

        public bool ValidateLicenseKey(string key)
        {
            return Channel.ValidateLicenseKey(key);
        }

        public string GetProductSerialNumber()
        {
            return Channel.GetProductSerialNumber();
        }

        /// <summary>
        /// Ping is a two-way operation that returns nothing, so it comes back only after the
        /// service replies, and a service that never replies shows up as a timeout exception.
        /// </summary>
        public void Ping()
        {
            Channel.Ping();
        }
    }
}
