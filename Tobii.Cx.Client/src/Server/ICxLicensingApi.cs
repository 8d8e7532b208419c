using System.ServiceModel;
using Tobii.Cx.Common.Licenses;

namespace Tobii.Cx.Client.Server
{
    /// <summary>
    /// Service contract of the C-Series System Service's licensing API, as CxLicensingApiClient calls it.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(ICxLicensingApiCallback))]
    public interface ICxLicensingApi
    {
        [OperationContract] bool ApplicationEnabled(LicApplicationFlags which);
        [OperationContract] bool DeviceEnabled(LicHardwareFlags which);
        [OperationContract] LicApplicationFlags EnabledApplications();
        [OperationContract] LicHardwareFlags EnabledDevices();
        [OperationContract] bool HasTried();
        [OperationContract] bool IsTrying();
        [OperationContract] int TrialTimeLeft();
        [OperationContract] bool StartTrial();
        [OperationContract] LicenseListData[] GetLicenseData();
        [OperationContract] bool AddLicense(string license);
        [OperationContract] void Refresh();
        [OperationContract] void Subscribe();
        [OperationContract] void UnSubscribe();
    }

    /// <summary>
    /// Callback contract: the service tells the client that a license has changed.
    /// </summary>
    public interface ICxLicensingApiCallback
    {
        [OperationContract(IsOneWay = true)]
        void LicenseChanged(LicenseEventArgs eventToTransmitt);
    }
}
