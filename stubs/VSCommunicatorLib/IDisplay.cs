// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    public interface IDisplay
    {
        Page ActivePage { get; set; }
        PageCollection Pages { get; }
        DisplayButton GetButtonFromID(int id);
        string GetPluginPropertyValue(string pluginPropertyId, string pageName, string defaultValue);
    }
}
