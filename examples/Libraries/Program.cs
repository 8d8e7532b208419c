// A short example of the libraries that no part calls, used as their callers use them: 048 + 042 AccessIt turn
// each text of the command line into keyboard events and look for AccessIt devices over Bluetooth LE; 050's
// eye-control wrapper is asked whether an eye tracker is connected.
using System;
using System.Linq;
using System.Threading;
using Briteza.AccessIt;
using Briteza.AccessIt.Windows.Common;
using Briteza.AccessIt.Windows.Net;
using ZalreRia.Redbox.FrameworkAbstraction;
using ZalreRia.Redbox.FrameworkAbstraction.Eyetracking;

namespace Libraries
{
    internal static class Program
    {
        private static void Main(string[] texts)
        {
            foreach (var text in texts)
            {
                Console.WriteLine($"\"{text}\" as AccessIt keyboard events (press/release, modifiers, keys: messages):");
                foreach (KeyboardEvent e in Converter.GetKeyboardEvents(text))
                {
                    var keys = string.Join(" ", e.Keys.Select(key => key.ToString("X2")));
                    var messages = AccessItMessage.CreateFromEvent(e).Select(message => BitConverter.ToString(message.Data));
                    Console.WriteLine($"  {(e.HasPress ? "P" : "-")}{(e.HasRelease ? "R" : "-")} {e.Modifiers:X2} [{keys}]: {string.Join(", ", messages)}");
                }
            }

            Console.WriteLine("Bluetooth LE available: " + new NativeBluetoothLeConnectionHelper().IsBleAvailableAsync().Result);
            try
            {
                var scanner = new WrtAccessItDeviceFactory(null, new NativeAccessItMainThreadDispatcher()).FactoryDeviceScannerAsync().Result;
                var devices = new AccessItDeviceCollection(scanner.Devices);
                scanner.Start();
                Thread.Sleep(5000);
                scanner.Stop();
                Console.WriteLine("AccessIt devices: " + string.Join(", ", devices.GetDevices().Select(device => device.DisplayName)));
            }
            catch (AggregateException e)
            {
                Console.WriteLine("AccessIt devices: " + e.InnerException.GetType().Name);
            }

            IEyeControlWrapper eyeControl = new TobiiEyeControlWrapper(0);
            Console.WriteLine("Eye tracker connected: " + eyeControl.IsEyeTrackerConnected);
            eyeControl.Destroy();
        }
    }
}
