/*
 * Describes a named user setting with a description, a level and paths. AddUserSettingsPath takes
 * the same three values that IPluginUserSettingPath exposes.
 */
using System.Collections.Generic;

namespace LanriNia.Communicator.PluginBase
{
    public interface IPluginUserSetting
    {
        string Name { get; set; }

        string Description { get; set; }

        int Level { get; set; }

        List<IPluginUserSettingPath> Paths { get; }

        void AddUserSettingsPath(string path, bool isFolder, bool isInMyDocumentsFolder);

        int GetUserSettingsCount();

        IPluginUserSettingPath GetAt(int index);
    }
}
