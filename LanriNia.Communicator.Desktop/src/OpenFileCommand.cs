using System;
using System.Collections.Generic;

using System.Diagnostics;
using System.IO;

using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Files;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Desktop.Properties;

using VSCommunicatorLib;

namespace LanriNia.Communicator.Desktop
{
    /// <summary>
    ///     This command allows us to open a specific file on the desktop.
    /// </summary>
    class OpenFileCommand :
        PluginCommandClass<DesktopPlugin>
    {
        /// <summary>
        /// This is the file name that is going to be opened.
        /// </summary>
        public const string FileNameProperty = "FileName";

        /// <summary>
        /// This is the id that uniquely targets the type of command on the client side.
        /// </summary>
        public static string CommandID
        {
            get { return "{383AFB1A-E810-43a0-A73D-87891F0EB997}"; }
        }

        /// <summary>
        /// Do the normal constructor initializations.
        /// </summary>
        public OpenFileCommand()
            : base(CommandID,
                   DesktopResources.OpenFile,
                   DesktopResources.OpenFileDescription,
                   DesktopResources.DesktopGroupName,
                   DesktopResources.ProgramsAndFiles)
        {
            HasDialog = true;
        }

        /// <summary>
        /// Execute the command.
        /// </summary>
        /// <param name="properties">the overwritten properties list</param>
        public override void Execute(List<IProperty> properties)
        {
            string fileName = GetPropertyValue(properties, FileNameProperty, string.Empty);

            // Strip one leading backslash so the name is treated as relative. Path.Combine returns
            // a rooted second path unchanged, so "\docs\a.txt" would ignore the page folder, while
            // "docs\a.txt" becomes "<page folder>\docs\a.txt".
            if (fileName.StartsWith(@"\") && !fileName.StartsWith(@"\\"))
            {
                fileName = fileName.Substring(1, fileName.Length - 1);
            }

            if (fileName != string.Empty)
            {
                // Check to see if this file is a  relative path.
                if (fileName.Contains (":\\") == false)
                {
                    // This is not a full file name so give the directory of the current 
                    // page being displayed combined with the FileName to get the full file
                    // path.
                    FileString file = new FileString(Document.DisplayDocument.FileName);

                    // Wrap this in a try catch as a precaution since it could throw for 
                    // some exception.
                    try
                    {
                        // If this fails, fileName keeps its relative form, and File.Exists then
                        // resolves it against the process's current directory.
                        fileName = Path.Combine(file.GetDirectory(), fileName);
                    }
                    catch (Exception e)
                    {
                        ExceptionHandler.ShowException(e);
                    }
                }

                // Wrap this in a try catch so that the program does not crash if it fails.
                try
                {
                    // A missing file, or a name that is a folder, is skipped with no message.
                    // Process.Start opens the file with its associated program.
                    if (File.Exists(fileName))
                    {
                        Process.Start(fileName);
                    }
                }
                catch (Exception e)
                {

                    ExceptionHandler.ShowException(e);
                }
            }
        }

        /// <summary>
        /// Overwrote the details class so that the overwrite file name is give
        /// as the details
        /// </summary>
        /// <param name="properties">the properties for this particular overwrite</param>
        /// <returns>the file name for the open file command.</returns>
        public override string GetDetails(List<IProperty> properties)
        {
            // This shows the stored name as entered, not the path resolved in Execute.
            return GetPropertyValue(properties , FileNameProperty , string.Empty);
        }

        /// <summary>
        /// Overwrite the normal properties dialog and show our custom one 
        /// </summary>
        /// <param name="properties">the to be overwritten values</param>
        /// <returns>weather of not the OK button was pressed.</returns>
        public override bool ShowDialog(List<IProperty> properties)
        {
            //Create the dialog box with the file name.
            OpenFileCommandDialog dlg = new OpenFileCommandDialog();
            dlg.DialogText = Name;
            dlg.FileName = GetPropertyValue(properties, FileNameProperty, string.Empty);

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // On OK the list ends up holding only the file name; on Cancel it is left
                // untouched.
                properties.Clear();
                properties.Add(new PropertyClass(FileNameProperty, dlg.FileName));
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
