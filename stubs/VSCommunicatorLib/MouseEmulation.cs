// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>The host's mouse emulation program; it is not started here.</summary>
    public class MouseEmulation
    {
        public void Start() { }
        public void StartAndMinimize() { }
    }
}
