// Earlier copies of IPluginUserSetting and IPluginUserSettingPath, moved out of PluginUserSetting.cs; left out of the build (IPluginUserSetting.cs and IPluginUserSettingPath.cs hold the ones in use).
namespace LanriNia.Communicator.PluginBase
{
    #region Interfaces

    public interface IPluginUserSetting
    {
        string Name { get; }
        string Description { get; }
        IPluginUserSettingPath GetAt(int index);
        int GetUserSettingsCount();
        int Level { get; }
    }

    public interface IPluginUserSettingPath
    {
        string Path { get; set; }
        bool IsFolder { get; set; }
        bool IsInMyDocumnetsFolder { get; set; }
    }

    #endregion
}
