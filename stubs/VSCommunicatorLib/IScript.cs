// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>The script lines of a page's dynamic buttons.</summary>
    public interface IScript
    {
        int Add(string line, int index);
        void ReplaceWithPartialCommandString(string index, string commandString);
    }
}
