/*
 * Loads a text file into the active message window, with the file name kept as the command's
 * single fileName property. ShowDialog lets the user pick the name and replaces the property list,
 * and GetDetails shows the name back. Execute resolves a relative name against the display
 * document's folder, guesses the encoding from a byte order mark, and puts the text into the
 * window without carriage returns. Missing files and read errors are ignored.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MessageWindow.Dialogs;
using LanriNia.Communicator.MessageWindow.Properties;
using System.IO;
using System.Xml.Serialization;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Files;

namespace LanriNia.Communicator.MessageWindow
{
    internal class OpenTextFileCommand
        : PluginCommandClass<MessageWindowPlugin>
    {
        public const string CommandID =
            @"{C5834B3B-1B46-489f-820D-1B16F2F578AB}";

        /// <summary>
        /// Property key shared by ShowDialog, Execute and GetDetails; a missing value reads as an
        /// empty string.
        /// </summary>
        public const string FileNameProperty = @"fileName";
        
        public OpenTextFileCommand()
            : base(CommandID,
				   MessageWindowResource.OpenTextFileCommandName,
				   MessageWindowResource.OpenTextFileCommandInfo,
            MessageWindowResource.MessageWindowGroupName, MessageWindowResource.FileSubGroupe)
		{
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            string filename =
                GetPropertyValue(properties, FileNameProperty, string.Empty);
            // A leading backslash is dropped so the name can be combined as a relative path; a
            // network share name keeps its double backslash.
            if (filename.StartsWith(@"\") && !filename.StartsWith(@"\\"))
                filename = filename.Substring(1, filename.Length - 1);
            // An empty name does nothing, and that includes a name that was a lone backslash
            // before trimming.
            if (filename.Length > 0)
            {
                // Any name without a drive separator ":\" counts as relative. For a document in
                // C:\Docs, "notes\a.txt" becomes C:\Docs\notes\a.txt. A share path like
                // \\server\x.txt is kept, because Path.Combine returns a rooted second part
                // unchanged.
                if (filename.Contains(@":\") == false)
                {
                    // filename is relative to source file
                    FileString docFileString = new FileString(Document.DisplayDocument.FileName);
                    try
                    {
                        filename = Path.Combine(docFileString.GetDirectory(),
                                                filename);
                    }
                    catch (Exception ex)
                    {
                        // On failure the name stays uncombined and is still tested by File.Exists
                        // below.
                        ExceptionHandler.ShowException(ex);
                    }
                }
                if (File.Exists(filename))
                {
                    try
                    {
                        System.Text.Encoding enc = detectEncoding(filename);
                        string msg = File.ReadAllText(filename, enc);
                        // Splitting on '\r' and joining the parts drops every carriage return, so
                        // "a\r\nb" becomes "a\nb".
                        string[] lines = msg.Split('\r');
                        StringBuilder buffer = new StringBuilder();
                        foreach (string s in lines)
                        {
                            buffer.Append(s);
                        }
                        msg = buffer.ToString();
                        Document.ActiveMessageWindow.Clear();
                        Document.ActiveMessageWindow.Text = msg;
                    }
                    catch (Exception)
                    {
                        // don't do anything
                    }
                }
            }
        }

        /// <summary>
        /// Reads the first three bytes and matches them against byte order marks; the two-byte
        /// marks ignore the third byte. In a file shorter than three bytes, the unread slots stay
        /// zero. Anything unmatched falls back to the system default encoding.
        /// </summary>
        private System.Text.Encoding detectEncoding(string filename)
        {
            byte[] BOM = new byte[3];
            StreamReader reader = new StreamReader(filename);
            reader.BaseStream.Read(BOM, 0, BOM.Length);
            reader.Close();
            if (BOM[0] == 0xef &&
                BOM[1] == 0xbb &&
                BOM[2] == 0xbf)
            {
                // encoding is utf-8
                return System.Text.Encoding.UTF8;
            }
            else if (BOM[0] == 0xfe &&
                     BOM[1] == 0xff)
            {
                // encoding is BigEndianUnicode
                return System.Text.Encoding.BigEndianUnicode;
            }
            else if (BOM[0] == 0xff &&
                     BOM[1] == 0xfe)
            {
                // encoding is Unicode
                return System.Text.Encoding.Unicode;
            }
            // encoding seems to be utf-7
            else if (BOM[0] == 0x2b &&
                     BOM[1] == 0x2f &&
                     BOM[2] == 0x76)
            {
                return System.Text.Encoding.UTF7;
            }
            // default to the system's default encoding
            return System.Text.Encoding.Default;
        }


        public override bool ShowDialog(List<IProperty> properties)
        {
            OpenTextFileCommandDialog dlg = new OpenTextFileCommandDialog();
            dlg.DialogText = Name;
            try
            {
                dlg.FileName = GetPropertyValue(properties, FileNameProperty, string.Empty);
            }
            catch (Exception)
            {
                // don't do anything
            }
            // Cancelling returns false and leaves the properties as they were; OK replaces the
            // whole list with the chosen name.
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            properties.Clear();
            properties.Add(new PropertyClass(FileNameProperty, dlg.FileName));
            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            string filename = GetPropertyValue(properties, FileNameProperty, string.Empty);
            return filename;
        }
    }
}
