// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    public interface IButtonType
    {
        string ButtonTypeID { get; set; }
        int ListIndex { get; set; }
        int ParameterCount { get; }
        Parameter GetAt(int index);
        Parameter GetByName(string name);
    }
}
