/*
 * Holds the state of the text file being edited and reads and writes it on disk. It keeps three
 * strings: the path, the text as last opened or saved, and the text to be saved. Comparing the
 * last two gives HasBeenModified. OpenDocument loads a file and sets all three. SaveDocument
 * checks the short name, picks a free numbered path when not overwriting, writes the file, records
 * the new baseline and notifies the view handler. NextCommand stores the command the save-as and
 * discard commands run after they finish.
 */
using System;
using System.IO;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.TextFiles.Properties;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.TextFiles
{
    public class EditTextFilesHandler
    {
        public enum Command { Nothing, New, Open, Quit, OpenLastUsed };

        private string _fileName = string.Empty;
        private string _textOnOpen = string.Empty;
        private string _textToSave = string.Empty;
        private Command _command;

        /// <summary>
        /// This is set only through the write-only TextFilesHandler property. While it is null,
        /// SaveDocument still writes the file but does not notify the view handler.
        /// </summary>
        private TextFilesHandler _textFilesHandler;

        public TextFilesHandler TextFilesHandler
        { set { this._textFilesHandler = value; } }

        public string TextOnOpen { get { return this._textOnOpen; } set { this._textOnOpen = value; } }

        public string TextToSave { get { return this._textToSave; } set { this._textToSave = value; } }

        public string FileName { get { return this._fileName; } set { this._fileName = value; } }

        public bool HasFileName { get { return !this._fileName.Equals(string.Empty); } }

        /// <summary>
        /// True whenever TextToSave differs from the text last opened or saved. Right after
        /// OpenDocument both hold the file's text, so it is false.
        /// </summary>
        public bool HasBeenModified { get { return !this._textOnOpen.Equals(this._textToSave); } }

        public Command NextCommand { get { return this._command; } set { this._command = value; } }

        public EditTextFilesHandler()
        { }

        public bool OpenDocument(string fileName)
        {
            // A missing file returns false with no message and no change of state. Read errors are
            // shown and also return false.
            if (!File.Exists(fileName))
            { return false; }

            try
            {
                string textOnOpen = File.ReadAllText(fileName);

                // State changes only after the read has succeeded, so a failed open keeps the
                // previous file and texts.
                this.FileName = fileName;
                this.TextOnOpen = textOnOpen;
                this.TextToSave = textOnOpen;

                return true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.ShowException(ex);
                return false;
            }
        }

        public bool SaveDocument(string fileNameShort, string fileName, string fileContent, bool overwrite)
        {
            // Each character of the short name is compared with the platform's invalid file name
            // characters, and an empty short name skips this check. Any match shows a message and
            // returns false before the path is split.
            if (!fileNameShort.Equals(string.Empty))
            {
                char[] invalidFileNameChars = System.IO.Path.GetInvalidFileNameChars();
                foreach (char fileNameChar in invalidFileNameChars)
                {
                    for (int i = 0; i < fileNameShort.Length; i++)
                    {
                        if (fileNameChar.CompareTo(fileNameShort[i]) == 0)
                        {
                            CommunicatorMessageBox.Show(TextFilesResource.TextFilesPluginName,
                                TextFilesResource.InvalideFileName);
                            return false;
                        }
                    }
                }
            }

            string directory;
            // Each of the three Path calls can throw on a malformed path. Any failure shows the
            // same invalid-name message and returns false.
            try
            { directory = System.IO.Path.GetDirectoryName(fileName); }
            catch (Exception)
            {
                CommunicatorMessageBox.Show(TextFilesResource.TextFilesPluginName,
                                TextFilesResource.InvalideFileName);
                return false;
            }

            string fileNameWithoutExtension;
            try
            { fileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(fileName); }
            catch (Exception)
            {
                CommunicatorMessageBox.Show(TextFilesResource.TextFilesPluginName,
                                TextFilesResource.InvalideFileName);
                return false;
            }

            string extension;
            try
            { extension = System.IO.Path.GetExtension(fileName); }
            catch (Exception)
            {
                CommunicatorMessageBox.Show(TextFilesResource.TextFilesPluginName,
                                TextFilesResource.InvalideFileName);
                return false;
            }

            // When the file exists and overwriting is off, numbered names are tried in order. For
            // notes.txt these are "notes 1.txt", "notes 2.txt" and so on up to "notes 999.txt",
            // joined to the folder with a backslash. If all of them exist, the save returns false
            // without a message.
            if (!overwrite && File.Exists(fileName))
            {
                int i;
                for (i = 1; i < 1000; i++)
                {
                    string newFileName = directory + @"\" + fileNameWithoutExtension + " " + i.ToString() + extension;
                    if (!File.Exists(newFileName))
                    {
                        fileName = newFileName;
                        break;
                    }
                    else
                    {
                        if (i == 999)
                        { return false; }
                    }
                }
            }

            bool success = SaveTextFile(fileName, fileContent);
            if (!success)
            { return false; }

            // FileName and TextOnOpen change only after a successful write. FileName may now be
            // the numbered path instead of the one passed in. TextOnOpen becomes the saved
            // content, so HasBeenModified is false if TextToSave equals it.
            this.FileName = fileName;
            this.TextOnOpen = fileContent;

            if (_textFilesHandler != null)
            { _textFilesHandler.ViewTextFilesHandler.OnTextFileChange(fileName, fileContent); }
            

            return true;
        }

        private bool SaveTextFile(string fileName, string fileContent)
        {
            // An empty path fails without a message. Write errors are shown and reported as false.
            if (fileName.Equals(string.Empty))
            { return false; }

            try
            {
                File.WriteAllText(fileName, fileContent);
                return true;
            }
            catch (Exception e)
            {
                ExceptionHandler.ShowException(e);
                return false;
            }
            
        }
    }
}
