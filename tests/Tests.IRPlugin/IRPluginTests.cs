using System;
using System.Collections.Generic;
using System.IO;
using LanriNia.Communicator.IRPlugin;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginHandler;
using LanriNia.Communicator.Utilities.TerminationHandler;
using VSCommunicatorLib;
using Xunit;

namespace Tests.IRPlugin
{
    public class IRPluginTests
    {
        private readonly DisplayDocument _document = new DisplayDocument();
        private readonly ScriptDialog _dialog = new ScriptDialog();
        private readonly string _remotesFolder;

        /// <summary>The host's part: a page, the ScriptDialog with the plug-ins in bin/, a user logged in.</summary>
        public IRPluginTests()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.IRPlugin", Guid.NewGuid().ToString());
            _document.Display.Pages.Add("Page 1");
            // A user with the ordinary folders, as every plug-in in bin/ reads its own at login.
            foreach (UserFolder userFolder in Enum.GetValues(typeof(UserFolder)))
            {
                _document.Application.ActiveUser.SetFolder(userFolder, Path.Combine(folder, userFolder.ToString()));
            }
            _document.Application.ActiveUser.UserInformation.Name = "User";
            _remotesFolder = Directory.CreateDirectory(Path.Combine(folder, UserFolder.vsUserFolderPublic.ToString(), "Remotes")).FullName;
            PluginFinder.DeleteAvailablePluginsCache();
            _dialog.Initialize(folder, folder);
            _dialog.SetSettingsFolder(folder);
            _dialog.SetDisplayDocument(_document);
            _dialog.UserLoggedIn("User", _document);
        }

        [Fact]
        public void ALearnedSignalKeptInARemoteIsReadBackAtLoginAndItsRemoteAndButtonAreDrawn()
        {
            var signal = new IRSignal("Tira");
            signal.AddValue("AQIDBA==");
            var remote = new RemoteControl { RemoteName = "TV" };
            remote.AddButton(new RemoteButton("Power", null, signal, 3));
            IRDocumentHolder.Document.Config.AddRemote(remote);
            // The remotes are kept when the user is switched, and the next login reads them back.
            _dialog.PrepareSwitchUser();
            _dialog.UserLoggedIn("User", _document);

            RemoteControl loaded = IRDocumentHolder.Document.Config.GetRemoteAtPos(0);
            Assert.NotSame(remote, loaded);
            Assert.Equal("AQIDBA==", loaded.GetButtonByName("Power").IRData.Values[0]);
            Assert.Equal("TV", Draw(RemoteControlButtonType.ButtonTypeID).TextObject.Text);
            Assert.Equal("Power", Draw(RemoteButtonButtonType.ButtonTypeID).TextObject.Text);
        }

        [Fact]
        public void ARemoteIsSavedUnderItsNameWithoutSymbolsAndNeverOverAnotherRemotesFile()
        {
            var first = new RemoteControl { RemoteName = "TV / Sat #1" };
            var second = new RemoteControl { RemoteName = "TV / Sat #1" };
            Assert.True(first.Save(_remotesFolder));
            Assert.True(second.Save(_remotesFolder));

            Assert.Equal("TV  Sat 1.xml", first.RemoteFileName);
            Assert.Equal("TV  Sat 1 1.xml", second.RemoteFileName);
        }

        [Fact]
        public void ASendThatFailsStillLetsTheProgramTerminate()
        {
            _document.Application.IsPremium = true;
            var properties = new List<IProperty>
            {
                new PropertyClass(SendSignalCommand.PROP_SENDINGSOURCE, ((int)SendSignalCommand.SendingSource.Button).ToString()),
                new PropertyClass(SendSignalCommand.PROP_MODELNAME, "Tira2"),
                new PropertyClass(SendSignalCommand.PROP_REPEATCOUNT, "three"),
            };

            Assert.ThrowsAny<FormatException>(() => _dialog.GetCommand(SendSignalCommand.CommandID).Execute(properties));
            Assert.True(TerminationHandlerSingleton.CanTerminate());
        }

        private DisplayButton Draw(string buttonTypeId)
        {
            var button = new DisplayButton { ID = 100 + _document.Display.ActivePage.DisplayObjects.Count() };
            button.ButtonType.ButtonTypeID = buttonTypeId;
            _document.Display.ActivePage.DisplayObjects.Add(button);
            _dialog.ClearParameters();
            _dialog.UpdateButtonType(buttonTypeId, button.ID);
            return button;
        }
    }
}
