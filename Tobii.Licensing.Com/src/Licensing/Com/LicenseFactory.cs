using System.Runtime.InteropServices;
using Tobii.Licensing.Com.Implementation;
using Tobii.Licensing.UI;

namespace Tobii.Licensing.Com
{
    /// <summary>
    /// Interface to allow creation of a LicenseValidator to perform checks for license validity
    /// </summary>
    [Guid("24ACE09A-517F-4B17-AE85-06C823D55184")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class LicenseFactory : ILicenseFactory
    {
        /// <summary>
        /// Create a LicenseValidator by letting the factory attempt to load an existing file from the licenseFilePath.
        /// </summary>
        /// <param name="licenseFilePath">Where to find an existing license blob file</param>
        /// <param name="licenseLogger">The licensing interface's hook to their own logger</param>
        /// <returns>For simple license checking, an implementation of ILicenseValidator</returns>
        public ILicenseValidator CreateLicenseValidator(string licenseFilePath, ILicenseLogger licenseLogger)
        {
            // Loading happens inside the LicenseBlob constructor, so a missing or unreadable file
            // shows up here, before any validator exists.
            var licenseBlob = new LicenseBlob(licenseFilePath);
            return CreateLicenseValidator(licenseBlob, licenseLogger);
        }

        /// <summary>
        /// Create a LicenseValidator by encapsulating a LicenseBlob and a Logger, using LicenseBlob's constructor that takes multiple parameters.
        /// </summary>
        /// <param name="productId">Product ID to validate against</param>
        /// <param name="productName">Corresponding Product Name to validate against</param>
        /// <param name="persistenceKey">Persistence Key to use for serializing data</param>
        /// <param name="publicKey">RSA Public Key</param>
        /// <param name="encryptionKey">RSA Ecnryption Key</param>
        /// <param name="version">Product Version</param>
        /// <param name="vendor">Product Vendor</param>
        /// <param name="live">Indicate whether this is a live product or not</param>
        /// <param name="storage">Indicate where to store data for this product(HKEY_CURRENT_USER or HKEY_LOCAL_MACHINE)</param>
        /// <param name="licenseLogger">The licensing interface's hook to their own logger</param>
        /// <returns>For simple license checking, an implementation of ILicenseValidator</returns>
        public ILicenseValidator CreateLicenseValidator(int productId, string productName, string persistenceKey, string publicKey, string encryptionKey,
                                                    string version, string vendor, bool live, string storage, ILicenseLogger licenseLogger)
        {
            var licenseBlob = new LicenseBlob(productId, productName, persistenceKey, publicKey, encryptionKey, version, vendor, live, storage);
            return CreateLicenseValidator(licenseBlob, licenseLogger);
        }

        /// <summary>
        ///  Create a LicenseValidator with a given ILicenseLogger, but create a new LicenseBlob to be accessed internally.
        /// </summary>
        /// <param name="licenseLogger">The licensing interface's hook to their own logger</param>
        /// <returns>With this parameterless constructor, the ILicenseValidator will take care of filling the LicenseBlob for the caller.</returns>
        public ILicenseValidator CreateLicenseValidator(ILicenseLogger licenseLogger)
        {
            // The blob starts empty; the core validator is left to fill it.
            var licenseBlob = new LicenseBlob();
            return CreateLicenseValidator(licenseBlob, licenseLogger);
        }

        /// <summary>
        /// Translate our LicenseBlob COM interface * ILicenseLogger COM interface -> Core interfaces so that we can use the
        /// Licensing library's business logic to create a Core ILicenseValidator, then return it wrapped in a COM ILicenseValidator.
        /// </summary>
        /// <param name="licenseBlob">The COM LicenseBlob for this instance</param>
        /// <param name="licenseLogger">The COM ILicenseLogger for logging in this instance</param>
        private ILicenseValidator CreateLicenseValidator(LicenseBlob licenseBlob, ILicenseLogger licenseLogger)
        {
            // The core factory takes the blob as its license object, so all three public overloads
            // meet here and differ only in how the blob was filled.
            var licenseObjectWrapper = Licensing.LicenseFactory.CreateLicenseObjectWrapper(licenseBlob);
            // The core validator needs the core logger interface, so the caller's COM logger is
            // wrapped before being handed over.
            var logger = new Implementation.LicenseLogger(licenseLogger);
            var validator = Licensing.LicenseFactory.CreateLicenseValidator(licenseObjectWrapper, logger);
            // The COM wrapper gets the raw COM logger, not the adapter, because its own warnings
            // go straight to the caller.
            return new Implementation.LicenseValidator(validator, licenseLogger);
        }
    }
}
