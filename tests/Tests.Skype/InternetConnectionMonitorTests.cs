using System.Net.NetworkInformation;
using System.Threading;
using LanriNia.Communicator.SkypePlugin.Utilities;
using Xunit;

namespace Tests.Skype
{
    public class InternetConnectionMonitorTests
    {
        // The monitor that a saved account's log-in starts polls on a timer thread; where wininet is missing
        // it asks the network interfaces instead of ending the program.
        [Fact]
        public void TheMonitorTakesTheNetworkInterfacesStateWhereWininetIsMissing()
        {
            var monitor = new InternetConnectionMonitor();
            monitor.StartMonitor();
            Thread.Sleep(500);
            monitor.StopMonitor();

            Assert.Equal(NetworkInterface.GetIsNetworkAvailable() ? ConnectionState.Connected : ConnectionState.Disconnected, monitor.State);
        }
    }
}
