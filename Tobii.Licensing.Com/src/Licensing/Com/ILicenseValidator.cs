using System;
using System.Runtime.InteropServices;

namespace Tobii.Licensing.Com
{
    /// <summary> Licensing interface for clients, usually instantiated via ILicenseFactory.CreateLicenseValidator().
    /// 1) Instantiate a ILicenseValidator with ILicenseFactory.CreateLicenseValidator(ILicenseLogger);
    /// 2) Call ILicenseValidator.ValidateStoredKeys(), which will check persistence for valid license info, and return a boolean indicating whether it is validated.
    /// </summary>
    [Guid("C167D7CD-3C8C-4F38-B037-286B930F5840")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILicenseValidator
    {
        /// <summary>
        /// Only activation key check (should be called when license is present, but new activation key is provided)
        /// </summary>
        /// <param name="activationKey">Key to activate, will attempt to activate if not empty</param>
        /// <returns>Flag indicating whether license was activated</returns>
        bool CheckKey(string activationKey);

        /// <summary>
        /// Check whether license(activation Key) is correctly tied to user's computer(computer Key)
        /// </summary>
        /// <param name="activationKey">Key to activate, will attempt to activate if not empty</param>
        /// <param name="computerKey">Computer key to check if license is activated on the supplied computer key</param>
        /// <returns>Flag indicating whether license key is correctly tied to user's computer</returns>
        bool CheckKeys(string activationKey, string computerKey);

        /// <summary>
        /// Check persistence for valid license info, and return a boolean indicating whether it is validated
        /// </summary>
        /// <returns>Flag indicating whether the stored license is valid</returns>
        bool ValidateStoredKeys();

        /// <summary>
        /// Checks whether a feature is activated for this license.
        /// </summary>
        /// <param name="featureSet">500 should be the first feature set.</param>
        /// <param name="featureId">The feature id within this feature set. This is what is checked.</param>
        /// <returns>True if feature is activated otherwise false.</returns>
        bool IsFeatureEnabled(int featureSet, int featureId);

        /// <summary>
        /// Releases license - if called from web service, requires that the activationKey validates
        /// </summary>
        void ReleaseLicense();

        /// <summary>
        /// Returns the Activation key, so that it can be used for validation purposes.
        /// </summary>
        /// <returns>Activation key, empty string if key has not yet been stored.</returns>
        string GetStoredKey();

        /// <summary>
        /// Loads the license dialog and shows it
        /// </summary>
        /// <param name="parentWindow">Licensing dialog window parent handle</param>
        /// <param name="productDescription">A description of the product for the user, shows in the licensing dialog window</param>
        /// <param name="dialogObserver">The licensing window can be a shared window at times, and needs to tell the application to shutdown</param>
        /// <param name="culture">Culture code, like 'en-US'. If no culture code is supplied then the current culture is kept.</param>
        void ShowLicenseDialog(IntPtr parentWindow, string productDescription, ILicenseDialogObserver dialogObserver, string culture = "");

        /// <summary>
        /// This and the client's Destructor are used by COM to tell a client to release.  This in turn signals dispose.
        /// </summary>
        void Dispose();
    }
}
