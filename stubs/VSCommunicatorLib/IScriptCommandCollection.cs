// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    public interface IScriptCommandCollection
    {
        int Count { get; }
        ScriptCommand GetAt(int index);
        ScriptCommand CreateAndAdd();
        void RemoveAll();
    }
}
