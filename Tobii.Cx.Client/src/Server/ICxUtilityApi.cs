using System.ServiceModel;

namespace Tobii.Cx.Client.Server
{
    /// <summary>
    /// Service contract of the C-Series System Service's utility API.
    /// </summary>
    [ServiceContract]
    public interface ICxUtilityApi
    {
        [OperationContract] string ServerVersion();
    }
}
