using LanriNia.Communicator.DeviceAccess;
using Xunit;
using ComDevice = LanriNia.Communicator.DeviceAccess.Interop.Device;

namespace Tests.DeviceAccess
{
    public class DeviceTests
    {
        [Fact]
        public void ComDeviceAnswersForTheGenericPc()
        {
            // As the host does: create the COM start and ask it what it runs on.
            var device = new ComDevice();

            Assert.Equal(DeviceType.GenericPc, device.Type);
            Assert.False(device.IsFeatureEnabled(Feature.Communicator));
            Assert.False(device.IsFeatureEnabled(Feature.Bluetooth));
            Assert.Null(device.BlueTooth);
            Assert.NotNull(device.SwitchHandler);
        }

        [Fact]
        public void HandlerWaitingForTheDeviceFiresOnceWhenItIsReady()
        {
            Device.Uninitialize();
            var calls = 0;
            Device.FireWhenDeviceIsReady((s, e) => calls++);
            Assert.Equal(0, calls);

            Device.Initialize();
            Device.Initialize();

            Assert.Equal(1, calls);
        }
    }
}
