using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Thread = System.Threading.Thread;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.GSM.BetulaEngine;
using LanriNia.Communicator.GSMContracts;
using VSCommunicatorLib;
using Xunit;

namespace Tests.GSMPlugin
{
    public class GSMPluginTests
    {
        private const string CreateNewMessageId = "{53AFB1B6-F721-477d-AD0E-D3B498B6EE23}";
        private const string SendNewMessageId = "{B1E0D194-3350-4a39-96E4-81FC06B62978}";
        private const string NewMessageTextVariableId = "{848FB257-3CA7-420b-8237-C83221EE8DA9}";
        private const string NewMessageRecipientVariableId = "{C46A75E5-1B41-406b-AAD3-3924C52D3A49}";
        private const string SelectFolderId = "{FFAA803A-290F-4269-BC19-1FAA2AA5A2F1}";
        private const string SelectedMessageButtonTypeId = "{F249361F-7F0D-4905-A3EE-FD1D88CC04FC}";
        private const string FolderSizeButtonTypeId = "{0689FED3-A70A-4fef-9461-A7B767C920BE}";
        private const string ConfigureCommandId = "{78A096FC-1FB9-426e-BC44-122FCF0C6D4F}";

        // A premium user logs in; a new text message is written (its text and receiver come from the
        // message windows attached to the plug-in's variables) and sent with no phone connected: it is
        // kept in the outbox, which the folder size button then counts and the selected message shows.
        [Fact]
        public void NewMessageSentWithoutPhoneIsKeptInTheOutbox()
        {
            string folder;
            var host = LogIn(out folder);
            DisplayDocument document = host.Document;

            MessageWindowCollection windows = document.Application.Tools.MessageWindowCollection;
            windows.ContentToVariable = host.ScriptDialog.PutContentIntoVariable;
            MessageWindow text = windows.CreateAndAddMessageWindow();
            text.AttachedVariable = NewMessageTextVariableId;
            MessageWindow recipient = windows.CreateAndAddMessageWindow();
            recipient.AttachedVariable = NewMessageRecipientVariableId;

            DisplayButton outboxSize = host.AddButton(FolderSizeButtonTypeId);
            Action drawOutboxSize = () =>
            {
                host.ScriptDialog.ClearParameters();
                host.ScriptDialog.AddParameter("FolderSizeProperty", "3");
                host.ScriptDialog.UpdateButtonType(FolderSizeButtonTypeId, outboxSize.ID);
            };
            drawOutboxSize();
            Assert.Equal("0", outboxSize.TextObject.Text);

            DisplayButton send = host.AddButton("");
            host.Press(send, CreateNewMessageId);
            text.Text = "See you at eight";
            recipient.Text = "+4712345678";
            host.Press(send, SendNewMessageId);

            drawOutboxSize();
            Assert.Equal("1", outboxSize.TextObject.Text);

            host.ScriptDialog.ClearExecuteScript();
            host.ScriptDialog.AddCommand(SelectFolderId);
            host.ScriptDialog.AddCommandProperty("Folder", "1");
            host.ScriptDialog.ExcecuteScript();
            DisplayButton selected = host.AddButton(SelectedMessageButtonTypeId);
            host.ScriptDialog.ClearParameters();
            host.ScriptDialog.AddParameter("SelectedMessageProperty", "2");
            host.ScriptDialog.UpdateButtonType(SelectedMessageButtonTypeId, selected.ID);
            Assert.Equal("See you at eight", selected.TextObject.Text);
            host.ScriptDialog.ClearParameters();
            host.ScriptDialog.AddParameter("SelectedMessageProperty", "0");
            host.ScriptDialog.UpdateButtonType(SelectedMessageButtonTypeId, selected.ID);
            Assert.Equal("+4712345678", selected.TextObject.Text);
            host.ScriptDialog.PrepareSwitchUser();
            Directory.Delete(folder, true);
        }

        // On a Bluetooth device the settings dialog follows the radio; closed by its close box (not OK or
        // Cancel), it stops following it, as after OK or Cancel.
        [Fact]
        public void SettingsDialogClosedByItsCloseBoxStopsFollowingTheBluetoothRadio()
        {
            var device = new Tests.RadioDevice(DeviceType.ISeries);
            Tests.RadioDevice.Use(device);
            try
            {
                string folder;
                var host = LogIn(out folder);
                int listeners = device.AvailabilityListeners;

                // The host's timer closes the dialog as its close box does.
                host.Press(host.AddButton(""), ConfigureCommandId);

                Assert.Single(host.Dialogs);
                Assert.Equal(listeners, device.AvailabilityListeners);
                host.ScriptDialog.PrepareSwitchUser();
                Directory.Delete(folder, true);
            }
            finally
            {
                Tests.RadioDevice.Use(null);
            }
        }

        // On a Bluetooth device a call that rings in opens the incoming-call popup; answered, it closes.
        [Fact]
        public void IncomingCallPopupClosesOnceTheCallIsAnswered()
        {
            Tests.RadioDevice.Use(new Tests.RadioDevice(DeviceType.ISeries));
            try
            {
                string folder;
                var host = LogIn(out folder);
                NavigationHandler navigation = host.Document.Application.Tools.NavigationHandler;
                // The stand-in closes a popup only while a popup page is open.
                navigation.OpenPopupPage("Page 1");
                object command = host.ScriptDialog.GetCommand(ConfigureCommandId);
                object document = command.GetType().GetProperty("Document").GetValue(command);
                var phone = (BetulaApplication)document.GetType().GetProperty("GsmApplication", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(document);
                var call = new DialerInfo();
                call.SetDirection(DialDirection.InBound);
                call.SetPhoneNumber("+4712345678");
                Func<DialState, int> openPopupsAfter = state =>
                {
                    call.SetState(state);
                    phone.UpdateDialerInfoChanged(new DialerInfo(call));
                    for (DateTime end = DateTime.Now.AddMilliseconds(1000); DateTime.Now < end; Thread.Sleep(10))
                    {
                        Application.DoEvents();
                    }
                    return Enumerable.Range(1, 10).Count(navigation.IsGlobalPopupOpen);
                };

                Assert.Equal(1, openPopupsAfter(DialState.Initializing));
                Assert.Equal(0, openPopupsAfter(DialState.InProgress));
                host.ScriptDialog.PrepareSwitchUser();
                Directory.Delete(folder, true);
            }
            finally
            {
                Tests.RadioDevice.Use(null);
            }
        }

        /// <summary>A premium user, new each run (the message store and settings start empty), logs in.</summary>
        private static Tests.PluginHost LogIn(out string folder)
        {
            folder = Path.Combine(Path.GetTempPath(), "Tests.GSMPlugin", Guid.NewGuid().ToString("N"));
            var host = new Tests.PluginHost("Page 1");
            DisplayDocument document = host.Document;
            foreach (UserFolder userFolder in Enum.GetValues(typeof(UserFolder)))
            {
                document.Application.ActiveUser.SetFolder(userFolder, Path.Combine(folder, userFolder.ToString()));
            }
            document.Application.ActiveUser.UserInformation.Name = "Test";
            document.Application.IsPremium = true;
            // Logging in with ordinary values opens no window (one would be closed and counted here).
            int opened = 0;
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (sender, e) =>
                {
                    if (Application.OpenForms.Count == 0) return;
                    opened++;
                    Application.OpenForms[Application.OpenForms.Count - 1].Dispose();
                };
                timer.Start();
                host.ScriptDialog.UserLoggedIn("Test", document);
            }
            Assert.Equal(0, opened);
            return host;
        }
    }
}
