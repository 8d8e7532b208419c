/*
 * Creates licensing service connections that deliver service notifications to the supplied
 * callback.
 */
using ZalreRia.HardwareLicensing.Client.Contracts;

namespace Briteza.HardwareLicensing.Client.Wpf
{
    public interface ILicensingServiceConnectionFactory
    {
        ILicensingServiceConnection CreateConnection(ILicensingServiceCallback callback);
    }
}
