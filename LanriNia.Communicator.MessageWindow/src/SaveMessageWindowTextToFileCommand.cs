using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LanriNia.Communicator.MessageWindow.Dialogs;
using LanriNia.Communicator.MessageWindow.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;


namespace LanriNia.Communicator.MessageWindow
{
    /// <summary>
    /// Command that saves the text of the active message window to a file.
    /// </summary>
    internal class SaveMessageWindowTextToFileCommand : PluginCommandClass<MessageWindowPlugin>
    {
        public new const string CommandID = "{F6814DC6-2EB1-4117-84FD-20839862F218}";
        public const string FileNameProperty = "fileName";


        public SaveMessageWindowTextToFileCommand()
            : base(CommandID, MessageWindowResource.SaveMessageWindowContentCommandName, MessageWindowResource.SaveMessageWindowContentCommandInfo
            , MessageWindowResource.MessageWindowGroupName, MessageWindowResource.FileSubGroupe)
        {
            this.HasDialog = true;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="properties"> 
        /// Properties to be used in executing the command.
        /// To make it easier to get typed values of the properties IPropertyList.GetProperty and IProperty.ConvertValue can be used. 
        /// </param>
        public override void Execute(List<IProperty> properties)
        {
            string fileName = GetPropertyValue(properties, FileNameProperty, string.Empty);
            // An empty or missing file name makes the command do nothing.
            if (!string.IsNullOrEmpty(fileName))
            {
                if (File.Exists(fileName))
                    try
                    {
                        // The old file is removed first; if deleting fails the error is shown and
                        // writing is still tried.
                        File.Delete(fileName);
                    }
                    catch (Exception exception)
                    {
                        ExceptionHandler.ShowException(exception);
                    }

                try
                {
                    string text = ((VSCommunicatorLib.IMessageWindow)Document.ActiveMessageWindow).Text;
                    // Lines are split on '\n' alone; a '\r' already in the text stays at the end
                    // of its piece, so "\r\n" input becomes "\r\r\n".
                    string[] strings = text.Split('\n');
                    StringBuilder builder = new StringBuilder();
                    foreach (var t in strings)
                    {
                        builder.Append(t);
                        builder.Append("\r\n");
                    }
                    // Each piece gets "\r\n" appended, so the last two characters are dropped to
                    // avoid a trailing line break. Split always returns at least one piece, so the
                    // builder holds at least two characters here. For "a\nb" the pieces give
                    // "a\r\nb\r\n", saved as "a\r\nb".
                    builder.Remove(builder.Length - 2, 2);
                    text = builder.ToString();
                    // Encoding.Unicode writes UTF-16 little-endian with a byte order mark.
                    File.WriteAllText(fileName, text, Encoding.Unicode);
                }
                catch (Exception exception)
                {
                    ExceptionHandler.ShowException(exception);
                }
            }
        }

        /// <summary>
        /// Gets the parameters for the command if any.
        /// </summary>
        /// <param name="properties">Properties to be show in a dialogbox. </param>
        /// <returns>True if OK otherwise false.</returns>
        public override bool ShowDialog(List<IProperty> properties)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            // Overwrite is not asked here because Execute deletes and rewrites the file each time
            // it runs.
            dialog.OverwritePrompt = false;
            dialog.Filter = MessageWindowResource.TextFiles + " (*.txt)|*.txt|" + MessageWindowResource.Allfiles + "(*.*)|*.*";
            dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            dialog.FileName = GetPropertyValue(properties, FileNameProperty, string.Empty);
            if (dialog.ShowDialog() != DialogResult.OK)
                return false;

            // Only the chosen file name is kept; a cancelled dialog leaves the stored name
            // unchanged.
            properties.Clear();

            properties.Add(new PropertyClass(FileNameProperty, dialog.FileName));

            return true;
        }

        /// <summary>
        /// Gets a text displayed under the command name in the command list.
        /// </summary>
        /// <param name="properties"> Properties to be used in getting the text. </param>
        /// <returns>The text to be displayed</returns>
        public override string GetDetails(List<IProperty> properties)
        {
            // The detail line shows the stored path, or nothing when none is set.
            return GetPropertyValue(properties, FileNameProperty, string.Empty);
        }
    }
}
