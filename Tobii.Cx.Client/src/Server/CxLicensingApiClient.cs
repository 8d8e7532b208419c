namespace Tobii.Cx.Client.Server {
    using Tobii.Cx.Common.Licenses;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class CxLicensingApiClient : Tobii.Cx.Client.ClientUtilities.DuplexClientBase<ICxLicensingApi>, ICxLicensingApi {
        
        public CxLicensingApiClient(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance) {
        }
        
        public CxLicensingApiClient(System.ServiceModel.InstanceContext callbackInstance, System.Configuration.Configuration configuration) : 
                base(callbackInstance, configuration) {
        }
        
        public bool ApplicationEnabled(LicApplicationFlags which) {
            return base.Channel.ApplicationEnabled(which);
        }
        
        public bool DeviceEnabled(LicHardwareFlags which) {
            return base.Channel.DeviceEnabled(which);
        }
        
        public LicApplicationFlags EnabledApplications() {
            return base.Channel.EnabledApplications();
        }
        
        public LicHardwareFlags EnabledDevices() {
            return base.Channel.EnabledDevices();
        }

        public bool HasTried() {
            return base.Channel.HasTried();
        }
        
        public bool IsTrying() {
            return base.Channel.IsTrying();
        }
        
        public int TrialTimeLeft() {
            return base.Channel.TrialTimeLeft();
        }
        
        public bool StartTrial() {
            return base.Channel.StartTrial();
        }

        public LicenseListData[] GetLicenseData() {
            return base.Channel.GetLicenseData();
        }

        public bool AddLicense(string license) {
            return base.Channel.AddLicense(license);
        }

        public void Refresh() {
            base.Channel.Refresh();
        }
        
        public void Subscribe() {
            base.Channel.Subscribe();
        }
        
        public void UnSubscribe() {
            base.Channel.UnSubscribe();
        }
    }
}
