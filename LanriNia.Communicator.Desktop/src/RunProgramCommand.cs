/*
 * A plugin command that starts a program or opens a file, using three stored properties: file
 * name, parameters and start folder. ShowDialog loads these into RunProgramDialog and, when the
 * user clicks OK, replaces the property list with the edited values. Execute reads the same keys
 * and resolves a relative start folder against the displayed document's directory. It then starts
 * the process. When WindowsVersionRecognizer.IsWow64 returns true, the launch goes through
 * Run64Bit.exe in the application's program path, and the original values are packed into that
 * program's arguments. GetDetails shows just the file name.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using System.Windows.Forms;
using VSCommunicatorLib;
using LanriNia.Communicator.Utilities;
using System.Diagnostics;
using LanriNia.Communicator.Desktop.Properties;
using LanriNia.Communicator.Utilities.Files;
using System.IO;
using LanriNia.Communicator.Utilities.WindowsVersion;

namespace LanriNia.Communicator.Desktop
{
    public class RunProgramCommand : PluginCommandClass<DesktopPlugin>
    {
        #region Fields

        /// <summary>
        /// Keys for the three properties that Execute, ShowDialog and GetDetails read, and that
        /// ShowDialog writes back; they must stay in step across all three methods.
        /// </summary>
        public const string FileNameProperty = "FileName";
        public const string ParametersProperty = "Parameters";
        public const string FolderProperty = "StartInFolder";

        #endregion

        #region Properties

        /// <summary>
        /// A fixed identifier string, passed to the base constructor as the command's ID.
        /// </summary>
        public static String CommandID
        {
            get { return "{E1A90ACA-79AE-48e3-BAF1-4CBA31145976}"; }
        }

        #endregion

        #region Constructors

        public RunProgramCommand()
            :base(CommandID, 
                  DesktopResources.RunProgram, 
                  DesktopResources.RunProgramDescription, 
                  DesktopResources.DesktopGroupName, 
                  DesktopResources.ProgramsAndFiles)
        {
            HasDialog = true;
        }

        #endregion

        #region Public Methods

        public override void Execute(List<IProperty> properties)
        {
            // The property values do not get changed when the call to GetPropertyValue() is
            // made, they are simply retrieved from the collection of properties.
            string fileName = GetPropertyValue(properties, FileNameProperty, String.Empty);
            string parameters = GetPropertyValue(properties, ParametersProperty, String.Empty);
            string startInFolder = GetPropertyValue(properties, FolderProperty, String.Empty);

            if (startInFolder != String.Empty)
            {
                // A single leading backslash is dropped so that "\Tools" becomes the relative
                // "Tools" and is combined below, while a UNC path such as "\\server\share" is left
                // whole.
                if (startInFolder.StartsWith("\\") && !startInFolder.StartsWith("\\\\"))
                {
                    startInFolder = startInFolder.Substring(1, startInFolder.Length - 1);
                }

                // The user can specify a relative path. If there's no ":\" then the 
                // string is relative so combine it with the dir of the document.
                if (!startInFolder.Contains(":\\"))
                {
                    FileString documentFilename = new FileString(Document.DisplayDocument.FileName);
                    try
                    {
                        startInFolder = Path.Combine(
                            documentFilename.GetDirectory(),
                            startInFolder);
                    }
                    catch (Exception ex)
                    {
                        // If the combine throws, the error is shown and the folder is cleared, so
                        // the process still starts with no working directory set.
                        ExceptionHandler.ShowException(ex);
                        startInFolder = string.Empty;
                    }
                }
            }

            // This runs before the empty check, so under WOW64 the file name may already be the
            // helper's path when it is tested.
            AdjustFileNameAndParametersToSystem(ref fileName, ref parameters, ref startInFolder);

            if (fileName != String.Empty)
            {
                ProcessStartInfo processStartInfo = new ProcessStartInfo(fileName, parameters);
                processStartInfo.WorkingDirectory = startInFolder;
                try
                {
                    // This uses the shell to run the files i.e.
                    // Notepad will run with the .txt, Word with the .doc, etc.
                    // It's basically equivalent to opening
                    // files with Explorer.
                    Process.Start(processStartInfo);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.ShowException(ex);
                }
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            RunProgramDialog runProgramDialog = new RunProgramDialog();
            runProgramDialog.DialogText = Name;
            runProgramDialog.FileName = GetPropertyValue(properties, FileNameProperty, String.Empty);
            runProgramDialog.Parameters = GetPropertyValue(properties, ParametersProperty, String.Empty);
            runProgramDialog.StartInFolder = GetPropertyValue(properties, FolderProperty, String.Empty);
            if (runProgramDialog.ShowDialog() == DialogResult.OK)
            {
                // The list is cleared and rebuilt, so any other properties it held are lost; on
                // Cancel the list is left untouched and false is returned.
                properties.Clear();
                properties.Add(new PropertyClass(FileNameProperty, runProgramDialog.FileName));
                properties.Add(new PropertyClass(ParametersProperty, runProgramDialog.Parameters));
                properties.Add(new PropertyClass(FolderProperty, runProgramDialog.StartInFolder));
                return true;
            }
            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            return GetPropertyValue(properties, FileNameProperty, String.Empty);
        }
        #endregion

        #region Private Methods

        private void AdjustFileNameAndParametersToSystem(ref string fileName, ref string parameters, ref string startInFolder)
        {
            if (WindowsVersionRecognizer.IsWow64())
            {
                // If either the parameters or the folder is set, all three values travel as
                // separate quoted arguments; otherwise the helper gets the bare file name alone.
                if ((parameters != string.Empty) ||
                    (startInFolder != string.Empty))
                {
                    // Trailing backslashes are trimmed from the parameters because a backslash
                    // just before the closing quote would escape it and merge the next argument.
                    if (parameters.EndsWith("\\"))
                    {
                        parameters = parameters.TrimEnd('\\');
                    }
                    // The folder keeps its trailing backslashes, doubled so that "C:\" stays the root.
                    startInFolder += new string('\\', startInFolder.Length - startInFolder.TrimEnd('\\').Length);
                    // Example: "notepad.exe", "a.txt" and "C:\" give "notepad.exe" "a.txt" "C:\\";
                    // under command-line parsing, two backslashes before a quote yield one, so the
                    // helper sees C:\.
                    parameters = "\"" + fileName + "\" \"" + parameters + "\" \"" + startInFolder + "\"";
                    // The folder now travels inside the arguments, so the helper itself gets no
                    // working directory.
                    startInFolder = string.Empty;
                }
                else
                {
                    parameters = fileName;
                }

                fileName = Document.DisplayDocument.Application.ApplicationPaths.ProgramPath + "\\Run64Bit.exe";
            }
        }

        #endregion
    }
}
