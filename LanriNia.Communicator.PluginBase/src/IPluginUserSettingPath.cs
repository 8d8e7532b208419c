/*
 * One path of a user setting, flagged as a folder and as being under My Documents.
 */
namespace LanriNia.Communicator.PluginBase
{
    public interface IPluginUserSettingPath
    {
        string Path { get; set; }

        bool IsFolder { get; set; }

        bool IsInMyDocumnetsFolder { get; set; }
    }
}
