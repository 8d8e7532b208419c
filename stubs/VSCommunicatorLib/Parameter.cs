// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    public interface IParameter
    {
        string Name { get; set; }
        string Value { get; set; }
    }

    /// <summary>A named value of a command or a button type.</summary>
    public class Parameter : IParameter
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
