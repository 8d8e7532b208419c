using System;
using System.Reflection;
using Briteza.HardwareLicensing.Client;
using Briteza.HardwareLicensing.Client.Wpf;
using Tobii.ISeries.Client.DataTypes;
using Xunit;
using ZalreRia.HardwareLicensing.Service;

namespace Tests.Licensing
{
    public class LicensingTests
    {
        // The licensing service's entry points (internal to BritezaLicensingService), called as the host calls them.
        static object CallService(string method, params object[] args)
        {
            Type service = Assembly.Load("BritezaLicensingService").GetType("BritezaLicensingService.LicensingService", true);
            return service.GetMethod(method, BindingFlags.Public | BindingFlags.Static).Invoke(null, args);
        }

        [Fact]
        public void NoOptionIsLicensedAndNoKeyIsAccepted()
        {
            Assert.Equal(LicensedOptions.None, CallService("GetLicensedOptions"));
            Assert.False((bool)CallService("HasLicensedOption", LicensedOptions.Communicator5));

            var service = new LicensingServiceStandIn();
            using (var client = new LicensingServiceClient(service, service))
            {
                Assert.Throws<InvalidOperationException>(() => client.LicensedOptions);
                Assert.Equal(LicensingServiceState.Connected, client.TryConnect());
                Assert.False(client.AddLicenseKey("ABCDE-FGHIJ-KLMNO-PQRST"));
                Assert.Equal(LicensedOptions.None, client.LicensedOptions);
            }
        }
    }
}
