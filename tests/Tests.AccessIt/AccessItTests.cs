using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Briteza.AccessIt;
using Briteza.AccessIt.Windows.Net;
using Xunit;

namespace Tests.AccessIt
{
    // 048's protocol messages for the events a caller sends, and 042's device list over a scanner's devices.
    public class AccessItTests
    {
        [Fact]
        public void PressOfSevenKeysGoesOutAsTwoReports()
        {
            var press = KeyboardEvent.A + KeyboardEvent.B + KeyboardEvent.C + KeyboardEvent.D + KeyboardEvent.E
                + KeyboardEvent.F + KeyboardEvent.G + KeyboardEvent.Press;

            var messages = AccessItMessage.CreateFromEvent(press);

            Assert.Equal(2, messages.Length);
            Assert.Equal(new byte[] { 0x00, 8, 0, 6, 0x0a, 0, 0, 0, 0, 0 }, messages[1].Data);
        }

        [Fact]
        public void DragSendsTheButtonAndTheMove()
        {
            var messages = AccessItMessage.CreateFromEvent(MouseEvent.LeftPress + MouseEvent.WithMove(5, -3));

            Assert.Equal(new[] { "21-01-01", "22-04-05-00-FD-FF" }, messages.Select(m => BitConverter.ToString(m.Data)));
        }

        [Fact]
        public void DevicesFoundBeforeTheListWasMadeAreListed()
        {
            var device = new Device();
            var source = new ObservableCollection<IAccessItDevice> { device };

            var devices = new AccessItDeviceCollection(new ReadOnlyObservableCollection<IAccessItDevice>(source));

            Assert.Equal(new IAccessItDevice[] { device }, devices.GetDevices());
        }

        class Device : IAccessItDevice
        {
            public event PropertyChangedEventHandler PropertyChanged;
            public event EventHandler<KeyboardLed> HostDeviceKeyboardLedChanged;
            public string Identifier => "AccessIt 1";
            public string DisplayName => "AccessIt";
            public bool IsConnected => false;
            public Task<string> GetSerialNumberAsync() => Task.FromResult<string>(null);
            public Task<string> GetFirmwareVersionAsync() => Task.FromResult<string>(null);
            public Task<bool> ConnectAsync() => Task.FromResult(false);
            public Task<bool> DisconnectAsync() => Task.FromResult(true);
            public Task<bool> SendEventAsync(AccessItEvent aevent, bool waitForResponse) => Task.FromResult(false);
            public void Dispose() { }
        }
    }
}
