using System;
using System.Runtime.InteropServices;

namespace Tobii.Licensing.Com
{
	/// <summary>
	/// This factory COM interface will create a license validator COM interface, using a LicenseBlob wrapper because the
	/// COM project references on 64 bit platforms do not like interfaces being specified in method signatures.  The
	/// LicenseBlob is filled out either by reading a license file, from explicitly supplied values, or internally.
	/// </summary>
	[Guid("877184B0-B895-4323-9DF8-A953ED4A6775")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILicenseFactory
    {
        /// <summary>
        /// Create a LicenseValidator by letting the factory attempt to load an existing file from the licenseFilePath.
        /// </summary>
        /// <param name="licenseFilePath">Where to find an existing license blob file</param>
        /// <param name="licenseLogger">The licensing interface's hook to their own logger</param>
        /// <returns>For simple license checking, an implementation of ILicenseValidator</returns>
        ILicenseValidator CreateLicenseValidator(string licenseFilePath, ILicenseLogger licenseLogger);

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
        ILicenseValidator CreateLicenseValidator(int productId, string productName, string persistenceKey, string publicKey, string encryptionKey, string version, string vendor, bool live, string storage, ILicenseLogger licenseLogger);

        /// <summary>
        ///  Create a LicenseValidator with a given ILicenseLogger, but create a new LicenseBlob to be accessed internally.
        /// </summary>
        /// <param name="licenseLogger">The licensing interface's hook to their own logger</param>
        /// <returns>With this parameterless constructor, the ILicenseValidator will take care of filling the LicenseBlob for the caller.</returns>
        ILicenseValidator CreateLicenseValidator(ILicenseLogger licenseLogger);
    }
}
