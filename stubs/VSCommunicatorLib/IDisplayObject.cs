// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    public interface IDisplayObject
    {
        int ID { get; set; }
        string Name { get; set; }
        bool Visible { get; set; }
        Page Page { get; set; }
        int Left { get; set; }
        int Top { get; set; }
        int Width { get; set; }
        int Height { get; set; }
    }
}
