// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    public interface IContentContextCollection
    {
        int Count { get; }
        ContentContext Default { get; }
        ContentContext GetAt(int index);
        ContentContext GetByName(string name);
        ContentContext GetOrAddByName(string name);
        bool HasByName(string name);
        bool IsNameDefault(string name);
        bool IsNameReserved(string name);
        bool IsNameValid(string name);
        void SaveContentContextByName(string name);
    }
}
