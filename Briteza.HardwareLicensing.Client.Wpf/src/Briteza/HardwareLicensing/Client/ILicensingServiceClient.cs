using System;
using Tobii.ISeries.Client.DataTypes;

namespace Briteza.HardwareLicensing.Client
{
    /// <summary>
    /// A client of the hardware licensing service: connect first, then read the licence.
    /// </summary>
    public interface ILicensingServiceClient
    {
        bool ServiceIsInstalled { get; }

        event EventHandler<EventArgs> LicenseChanged;

        LicensingServiceState TryConnect();

        string LicenseKey { get; }

        LicensedOptions LicensedOptions { get; }

        LanguagePack LanguagePack { get; }

        string ProductSerialNumber { get; }

        bool AddLicenseKey(string key);

        void Close();
    }
}
