/*
 * A command that looks for a named file in a list of folders, starts the first match, and writes
 * whether the start worked into a named global variable. The folder list is stored as a single
 * property joined with "|" and split back when read. Each folder has its environment variables
 * expanded before the file is checked. ShowDialog loads the three stored values into
 * RunProgramWithVariableDialog and, on OK, replaces the property list with the edited ones. When
 * no file is found, the variable is still set, to false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.Desktop.Forms;
using LanriNia.Communicator.Utilities.Logger;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Desktop.Properties;
using Path = System.IO.Path;
using File = System.IO.File;

namespace LanriNia.Communicator.Desktop.Commands
{
    public class RunProgramWithVariableCommand : PluginCommandClass<DesktopPlugin>
    {
        private const string TargetFileNameProperty = "TargetFileName";
        private const string TargetFoldersProperty = "TargetFolders";
        private const string VariableNameProperty = "VariableName";
        /// <summary>
        /// Folders are joined with this separator for storage. Empty pieces are dropped when the
        /// list is read back, so an empty folder entry does not survive a save.
        /// </summary>
        private const string FoldersSplitCharacter = "|";
        public const string CommandID = "{EABF4D17-09A1-4C07-8DB6-1819CAB99247}";

        public RunProgramWithVariableCommand()
            : base(
                CommandID,
                DesktopResources.RunProgramWithVariable,
                DesktopResources.RunProgramWithVariableDescription,
                DesktopResources.DesktopGroupName,
                DesktopResources.ProgramsAndFiles
            )
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            string targetFileName = GetPropertyValue(properties, TargetFileNameProperty, String.Empty);
            string variableName = GetPropertyValue(properties, VariableNameProperty, String.Empty);
            IEnumerable<string> targetFolders = GetTargetFolders(properties);

            // The result is empty when there are no folders or no file name, and null when no
            // folder holds the file.
            string targetApplicationPath = GetTargetApplicationPath(targetFolders.ToList(), targetFileName);
            // IsNullOrEmpty handles both the early empty result and the null from a search with no
            // match.
            if (!String.IsNullOrEmpty(targetApplicationPath))
            {
                bool executeResult = RunApplication(targetApplicationPath);
                // True only means that starting the process did not throw. It does not wait for
                // the program or check how it ends.
                SetGlobalVariable(variableName, executeResult);
            }
            else
            {
                Logger.Global.Warning(String.Format("Attempt to run an application failed. File name or path is incorrect. File name: {0}", targetFileName));
                // The failure path still overwrites the variable, so a True left by an earlier run
                // does not persist.
                SetGlobalVariable(variableName, false);
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            bool returnValue = false;
            // The dialog is disposed when the block ends, whether or not the user pressed OK.
            using (var dialog = new RunProgramWithVariableDialog())
            {
                dialog.DialogText = Name;
                dialog.TargetFileName = GetPropertyValue(properties, TargetFileNameProperty, string.Empty);
                dialog.VariableName = GetPropertyValue(properties, VariableNameProperty, String.Empty);
                dialog.TargetFolders = GetTargetFolders(properties);

                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // On OK, all three properties are rebuilt from the dialog. Any other entries
                    // in the list are discarded.
                    properties.Clear();
                    properties.Add(new PropertyClass(TargetFileNameProperty, dialog.TargetFileName));
                    properties.Add(new PropertyClass(VariableNameProperty, dialog.VariableName));
                    properties.Add(new PropertyClass(TargetFoldersProperty, GetTargetFoldersProperty(dialog.TargetFolders)));
                    returnValue = true;
                }
            }
            return returnValue;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            // The summary shows only the file name, not the folders or the variable.
            return GetPropertyValue(properties, TargetFileNameProperty, string.Empty);
        }

        #region Target folders

        private IEnumerable<string> GetTargetFolders(List<IProperty> properties)
        {
            // For example, "C:\Tools||%WINDIR%" gives two folders, "C:\Tools" and "%WINDIR%". A
            // missing property gives an empty sequence.
            return GetPropertyValue(properties, TargetFoldersProperty, string.Empty).Split(new string[] { FoldersSplitCharacter }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static string GetTargetFoldersProperty(IEnumerable<string> targetFolders)
        {
            // This is the inverse of GetTargetFolders, producing the single stored string.
            return String.Join(FoldersSplitCharacter, targetFolders);
        }
        #endregion

        #region Execute

        /// <summary>
        /// Gets full path of the application to execute.
        /// </summary>
        /// <param name="targetFolders">List of folders in which the specified file can be found.</param>
        /// <param name="targetFileName">Name of the file to find.</param>
        /// <returns>The path of the file that will be executed.</returns>
        private string GetTargetApplicationPath(List<string> targetFolders, string targetFileName)
        {
            // Folders are tried in list order, and the first one whose expanded path plus file
            // name exists wins. With folders "%WINDIR%" and "D:\Bin" and the name "notepad.exe",
            // the Windows folder is checked first. The combined path is built twice, once for the
            // test and once for the result.
            return !targetFolders.Any() || String.IsNullOrEmpty(targetFileName)
                ? string.Empty
                : targetFolders
                    .Where(path => File.Exists(Path.Combine(AdjustPath(path), targetFileName)))
                    .Select(path => Path.Combine(AdjustPath(path), targetFileName))
                    .FirstOrDefault();
        }

        /// <summary>
        /// Sets the global variable value.
        /// </summary>
        /// <param name="variableName">Name of the global variable.</param>
        /// <param name="value">Global variable value.</param>
        private void SetGlobalVariable(string variableName, bool value)
        {
            // An empty name logs a warning and leaves every variable untouched.
            if (String.IsNullOrEmpty(variableName))
            {
                Logger.Global.Warning("RunProgramWithVariableCommand: Cannot set the global variable. Variable name is empty.");
                return;
            }

            // If the plugin handler returns no variable, a warning is logged and nothing is
            // written.
            IGlobalVariable globalVariable = Plugin.PluginHandler.GetOrCreateGlobalVariable(variableName);
            if (globalVariable == null)
            {
                Logger.Global.Warning(String.Format("RunProgramWithVariableCommand: Cannot access the global variable. Variable name: {0}", variableName));
                return;
            }

            // The bool is stored as its text form, "True" or "False".
            globalVariable.Value = value.ToString();
        }

        /// <summary>
        /// Runs the application with specified file name.
        /// </summary>
        /// <param name="applicationPath">Path to the program to run.</param>
        /// <returns>true if execute has finished with success, false otherwise</returns>
        private static bool RunApplication(string applicationPath)
        {
            // Any exception from starting the process is logged with the path and reported as
            // false instead of propagating.
            try
            {
                System.Diagnostics.Process.Start(applicationPath);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Global.Error(String.Format("Cannot start an application: {0}", applicationPath), ex);
                return false;
            }

        }

        private string AdjustPath(string path)
        {
            // Replaces %NAME% tokens with environment values. Tokens naming unknown variables are
            // left as they are.
            return Environment.ExpandEnvironmentVariables(path);
        }
        #endregion
    }
}
