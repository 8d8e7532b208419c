namespace Tobii.Cx.Client.Server {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class CxUtilityApiClient : Tobii.Cx.Client.ClientUtilities.ClientBase<ICxUtilityApi>, ICxUtilityApi {
        
        public CxUtilityApiClient() {
        }
        
        public CxUtilityApiClient(System.Configuration.Configuration configuration) : 
                base(configuration) {
        }
        
        public string ServerVersion() {
            return base.Channel.ServerVersion();
        }
    }
}
