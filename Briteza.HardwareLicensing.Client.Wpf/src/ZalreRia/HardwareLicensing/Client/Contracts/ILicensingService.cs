using System.ServiceModel;
using Tobii.ISeries.Client.DataTypes;

namespace ZalreRia.HardwareLicensing.Client.Contracts
{
    /// <summary>
    /// Public Interface for the Hardware Licensing Service.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(ILicensingServiceCallback))]
    public interface ILicensingService
    {
        /// <summary>
        /// Returns the device serial number.
        /// </summary>
        [OperationContract]
        string GetProductSerialNumber();

        /// <summary>
        /// Retrieves the licensed options.
        /// </summary>
        /// <returns>Licensed Options instance.</returns>
        [OperationContract]
        LicensedOptions GetLicensedOptions();

        /// <summary>
        /// Retrieves the language pack.
        /// </summary>
        /// <returns>Language Pack instance</returns>
        [OperationContract]
        LanguagePack GetLanguagePack();

        /// <summary>
        /// Add a license key.
        /// </summary>
        /// <param name="key">The key to add.</param>
        /// <returns>True if successful.</returns>
        [OperationContract]
        bool AddLicenseKey(string key);

        /// <summary>
        /// Retrieves the current license key.
        /// </summary>
        /// <returns>License Key String.</returns>
        [OperationContract]
        string GetLicenseKey();

        /// <summary>
        /// Retrieves the license key alphabet.
        /// </summary>
        /// <returns>License Key Alphabet String.</returns>
        [OperationContract]
        string GetLicenseKeyAlphabet();

        /// <summary>
        /// Retrieves the regular expression for the license key pattern.
        /// </summary>
        /// <returns>Regular expression string.</returns>
        [OperationContract]
        string GetLicenseKeyPattern();

        /// <summary>
        /// Validates a license key against the license key pattern.
        /// </summary>
        /// <param name="key">License Key to validate.</param>
        /// <returns>True if a proper license key.</returns>
        [OperationContract]
        bool ValidateLicenseKey(string key);

        /// <summary>
        /// Pings the service..
        /// </summary>
        [OperationContract]
        void Ping();
    }

    /// <summary>
    /// Callback interface for when license changes.
    /// </summary>
    [ServiceContract]
    public interface ILicensingServiceCallback
    {
        /// <summary>
        /// One way, so the service does not wait for the client's handler to finish.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void OnLicenseChanged();
    }
}
