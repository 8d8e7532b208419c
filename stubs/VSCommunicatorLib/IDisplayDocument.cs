// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    public interface IDisplayDocument
    {
        Application Application { get; set; }
        Display Display { get; set; }
        DisplayButton PressedButton { get; set; }
        MacroCollection MacroCollection { get; }
    }
}
