using System.Collections.Generic;
using System.IO;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginBase
{
    // ReSharper disable RedundantBraces

    #region Class implementations

    /// <summary>
    /// Helper class to create a plugin definition of user settings.
    /// </summary>
    public class PluginUserSetting : IPluginUserSetting
    {
        /// <summary>
        /// Setup the user settings plugin definition. User settings are not activated by default 
        /// (Level is set to -1) but you can override this behaviour by changing Level.
        /// </summary>
        /// <param name="name">Name of the user settings rule.</param>
        /// <param name="description">Description of the user settings rule.</param>
        /// <param name="level">Tells to backup user settings when this level is used.</param>
        public PluginUserSetting(string name, string description, int level)
        {
            Name = name;
            Description = description;
            Level = level;
            // Starts with no paths, so GetUserSettingsCount returns 0 until AddUserSettingsPath is
            // called.
            Paths = new List<IPluginUserSettingPath>();
        }

        #region IPluginUserSettings Members

        public string Name { get; set; }

        public string Description { get; set; }

        public int Level { get; set; }

        public List<IPluginUserSettingPath> Paths { get; private set; }

        /// <summary>
        /// Add paths that will be backed up. You can either use a user settings folder or a docmuent in the user settings
        /// folder. 
        /// Don't backup folders containing plugins since each installation will have it's own plugin folder.
        /// </summary>
        /// <param name="path">Path to the folder or document.</param>
        /// <param name="isFolder">true if path is a folder; false if it's a document.</param>
        /// <param name="isInMyDocumentsFolder">true if the folder will be a subfolder to the user settings folder; 
        /// false it will be relative to an absolute folder.</param>
        public void AddUserSettingsPath(string path, bool isFolder, bool isInMyDocumentsFolder)
        {
            // Duplicates are not filtered. The same path added twice is stored twice.
            Paths.Add(new PluginUserSettingPath(path, isFolder, isInMyDocumentsFolder));
        }

        public int GetUserSettingsCount()
        {
            return Paths.Count;
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when index is outside 0..count-1.
        /// </summary>
        public IPluginUserSettingPath GetAt(int index)
        {
            return Paths[index];
        }

        #endregion
    }

    /// <summary>
    /// One backup entry. IsFolder tells whether Path names a folder or a single document.
    /// IsInMyDocumnetsFolder tells whether Path is relative to the user settings folder.
    /// </summary>
    public class PluginUserSettingPath : IPluginUserSettingPath
    {
        public PluginUserSettingPath(string path, bool isFolder, bool isInMyDocuments)
        {
            Path = path;
            IsFolder = isFolder;
            IsInMyDocumnetsFolder = isInMyDocuments;
        }

        public string Path { get; set; }

        public bool IsFolder { get; set; }

        public bool IsInMyDocumnetsFolder { get; set; }
    }

    #endregion
}
