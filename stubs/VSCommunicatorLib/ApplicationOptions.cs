// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    public interface IApplicationOptions
    {
        bool ShouldStartOnLogon { get; set; }
    }

    /// <summary>The program's own options, as set.</summary>
    public class ApplicationOptions : IApplicationOptions
    {
        public bool ShouldStartOnLogon { get; set; }
    }
}
