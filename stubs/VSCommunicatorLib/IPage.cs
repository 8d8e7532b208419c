// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    public interface IPage
    {
        string Name { get; set; }
        int GetHighestListIndexByType(string buttonTypeId);
        int GetButtonCountByType(string buttonTypeId);
    }

    public interface DisplayPage : IPage
    {
    }
}
