using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BetulaWrapperLib;
using LanriNia.Communicator.Audio;
using LanriNia.Communicator.GSM.BetulaEngine;
using LanriNia.Communicator.GSM.BetulaEngine.GsmProvider;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.Utilities.DotNet;
using Xunit;

namespace Tests.GsmBetulaEngine
{
    public class EngineTests
    {
        private static T Private<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Runs the message loop, as the host's window thread does, until the condition holds.</summary>
        private static bool PumpUntil(ManualResetEventSlim condition, int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition.IsSet && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition.IsSet;
        }

        [Fact]
        public void EngineConnectsToThePairedPhoneAndSendsTheOutbox()
        {
            // As the plug-in handler does on the host's window thread.
            InvokeHelper.Initialize();
            RadioDevice.Use(new RadioDevice());
            string settings = Path.Combine(Path.GetTempPath(), "Tests.GsmBetulaEngine." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(settings);
            var app = new BetulaApplication { SettingsFilePath = settings };
            try
            {
                var connected = new ManualResetEventSlim();
                var inboxRead = new ManualResetEventSlim();
                var sent = new ManualResetEventSlim();
                ISMSMessage[] sentMessages = null;
                bool[] results = null;
                var phone = Private<Betula>(Private<object>(app, "_gsmProvider"), "_betula");
                var foldersRead = new System.Collections.Generic.List<string>();
                // The plug-in listens to all of these.
                app.StateChange += s => { if (s == GSMApplicationStateType.Connected) connected.Set(); };
                app.MessageFolderChanged += f => { foldersRead.Add(phone.MessageHandler.CurrentFolder); inboxRead.Set(); };
                app.SendOutboxResult += (m, r) => { sentMessages = m; results = r; sent.Set(); };
                app.DeviceStateChanged += (s, t, i, d) => { };
                app.DialerInfoChanged += d => { };
                app.UserNotification += (m, d) => { };

                // The call sound's output device, as the host sets the sound settings.
                new AudioHandler().SetSoundOutputDevice((int)SoundType.CallsSound, (int)OutputDeviceType.Default, string.Empty, (int)OutputDeviceBalance.Center);
                // A phone paired in an earlier session.
                phone.DeviceSearchHandler.FoundDevices.Add(new BetulaSearchableDevice { DeviceName = "Phone", SupportedProfile = ProfileSupport.HFPandMAP, IsValideDevice = true });
                phone.ConnectionHandler.BondWithDevice(0);

                app.Activate();
                app.Connect();
                Assert.True(PumpUntil(connected, 20000), "not connected");
                Assert.True(PumpUntil(inboxRead, 10000), "inbox not read after connecting");

                app.MessageStore.MoveNewMessageToOutbox(new SMSMessage { ID = "1", PhoneNumber = "+4712345678", Text = "Hello" });
                foldersRead.Clear();
                app.SendOutbox();
                // The phone tells of a new message while it is switched to its outbox for the send:
                // no download starts in the middle of the send.
                ((Delegate)typeof(Betula).GetField("OnMapNewMessageArrived", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(phone)).DynamicInvoke();
                Thread.Sleep(2500);

                Assert.True(PumpUntil(sent, 10000), "no send result");
                Assert.DoesNotContain("outbox", foldersRead);
                Assert.Equal(new[] { true }, results);
                Assert.Equal("Hello", sentMessages[0].Text);
                Assert.Equal(0, app.MessageStore.Count(FolderType.Outbox));
                Assert.Equal(1, app.MessageStore.Count(FolderType.Sent));
                BetulaMessage onPhone = Assert.Single(phone.MessageHandler.GetFolder("sent"));
                Assert.Equal("+4712345678", onPhone.PhoneNumber);
                Assert.Equal("Hello", onPhone.Body);
            }
            finally
            {
                app.Deactivate();
                app.Dispose();
                RadioDevice.Use(null);
                ((IDisposable)SynchronizationContext.Current).Dispose();
                SynchronizationContext.SetSynchronizationContext(null);
                Directory.Delete(settings, true);
            }
        }

        [Fact]
        public void ConnectionStatusFollowsTheControlAndBothProfiles()
        {
            ConnectionState Status(BetulaControlState control, HfpConStatus hfp, MapConStatus map)
            {
                var handler = new ConnectionStatusHandler();
                handler.UpdateCtrlConnectionStatus(control);
                handler.UpdateHfpConnectionStatus(hfp);
                handler.UpdateMapConnectionStatus(map);
                return handler.GetConnectionStatus();
            }

            // Only an idle engine looks at the profiles.
            Assert.Equal(ConnectionState.Searching, Status(BetulaControlState.SEARCHING, HfpConStatus.CONNECTED, MapConStatus.MAPCONNECTED));
            Assert.Equal(ConnectionState.Connected, Status(BetulaControlState.IDLE, HfpConStatus.CONNECTED, MapConStatus.MAPDOWNLOADING));
            Assert.Equal(ConnectionState.ConnectedHfpOnly, Status(BetulaControlState.IDLE, HfpConStatus.CONNECTED, MapConStatus.MAPCONNECTING));
            // A message link going down wins over a connected hands-free link.
            Assert.Equal(ConnectionState.Disconnecting, Status(BetulaControlState.IDLE, HfpConStatus.CONNECTED, MapConStatus.MAPDISCONNECTING));
            Assert.Equal(ConnectionState.Disconnected, Status(BetulaControlState.IDLE, HfpConStatus.DISCONNECTED, MapConStatus.MAPDISCONNECTED));
            Assert.Equal(ConnectionState.Unknown, Status(BetulaControlState.IDLE, HfpConStatus.DISCONNECTEDTRYINGTOCONNECT, MapConStatus.MAPDISCONNECTED));
        }
    }
}
