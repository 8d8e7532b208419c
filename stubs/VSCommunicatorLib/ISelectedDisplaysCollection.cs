// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    public interface ISelectedDisplaysCollection
    {
        int Count { get; }
        string GetAt(int index);
        void SetAt(string path, int index);
        void Remove(int index);
        void Add(string path);
        int GetIndex(string path);
        bool IsAdded(string path);
    }
}
