using System.Collections.Generic;
using Tobii.Cx.Client.ClientUtilities;
using Tobii.Cx.Common.Licenses;

namespace Tobii.Cx.Client
{
    /// <summary>
    /// Implementations may cache results and refetch lazily; failures disconnect and rethrow.
    /// </summary>
    public interface ILicensingApi
    {
        #region Functions

        /// <summary>
        /// ApplicationEnabled
        /// The given application is enabled.
        /// </summary>
        bool ApplicationEnabled(LicApplicationFlags which);

        /// <summary>
        /// DeviceEnabled
        /// The given device is enabled.
        /// </summary>
        bool DeviceEnabled(LicHardwareFlags which);

        /// <summary>
        /// Returns true if any device is enabled (that is, not just the required HID).
        /// </summary>
        bool AnyDeviceEnabled { get; }

        /// <summary>
        /// Returns true if all devices are enabled (HID, headphones, audio, tira, gsm, wlan, gps, bt)
        /// </summary>
        bool AllDevicesEnabled { get; }

        /// <summary>
        /// GetLicenseData
        /// </summary>
        List<LicenseListData> GetLicenseData();

        /// <summary>
        /// AddLicense
        /// </summary>
        bool AddLicense(string license);

        #region LicTrials

        /// <summary>
        /// HasTried
        /// </summary>
        bool HasTried { get; }

        /// <summary>
        /// IsTrying
        /// </summary>
        bool IsTrying { get; }

        /// <summary>
        /// TrialTimeLeft
        /// </summary>
        int TrialTimeLeft { get; }

        /// <summary>
        /// StartTrial
        /// </summary>
        bool StartTrial();

        #endregion

        /// <summary>
        /// Asks the service to refresh; the local caches are not invalidated by this call.
        /// </summary>
        void Refresh();

        #endregion

    }
}
