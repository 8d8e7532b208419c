using System.IO;
using System.Resources;
using LanriNia.Communicator.Email;
using LanriNia.Communicator.PluginHandler;
using VSCommunicatorLib;
using Xunit;

namespace Tests.Email
{
    public class EmailTests
    {
        /// <summary>
        /// Old (version 4) e-mail script lines become the plug-in's commands with the values those
        /// commands read: the details the script editor shows name the same folder, recipient kind
        /// or removal the old line named.
        /// </summary>
        [Fact]
        public void OldScriptLinesBecomeCommandsThatReadTheSameFolderRecipientAndRemoval()
        {
            var document = new DisplayDocument();
            var dialog = new ScriptDialog();
            string folder = Path.Combine(Path.GetTempPath(), "Tests.Email");
            PluginFinder.DeleteAvailablePluginsCache();
            dialog.Initialize(folder, folder);
            dialog.SetDisplayDocument(document);
            var converter = document.Application.Tools.CommandConverter;
            converter.Source = CommandConverterSource.vsScriptConvFromVersion4Command;
            var resources = new ResourceManager("LanriNia.Communicator.Email.Properties.Resources", typeof(EmailPlugin).Assembly);

            System.Func<string, string> details = line =>
            {
                converter.Clear();
                Assert.True(dialog.ConvertCommand(line));
                ScriptCommand command = converter.GetAt(0);
                dialog.ClearEditCommands();
                dialog.AddEditCommand(command.CommandID);
                for (int i = 0; i < command.Parameters.Count; i++)
                    dialog.AddEditParameter(command.Parameters.GetAt(i).Name, command.Parameters.GetAt(i).Value);
                return dialog.GetCommandDetails();
            };

            Assert.Equal(resources.GetString("FOLDER_SENT"), details("Email.SelectSentItems"));
            Assert.Equal(resources.GetString("FOLDER_DELETED"), details("Email.SelectDeletedItems"));
            Assert.Equal(resources.GetString("RecipientCC"), details("Email.AddCCReceiverFromContacts"));
            Assert.Equal(resources.GetString("RemoveRecipientActionRemoveLastBCC"), details("Email.ClearLastBCCReceiver"));
            Assert.Equal(resources.GetString("RemoveRecipientActionClearReceivers"), details("Email.ClearReceivers"));
        }
    }
}
