/*
 * Abstracts checking and starting the licensing Windows service for the client.
 */
using System.ServiceProcess;

namespace Briteza.HardwareLicensing.Client.Wpf
{
    public interface IServiceController
    {
        bool IsRunning { get; }
        void Start();
    }
}
