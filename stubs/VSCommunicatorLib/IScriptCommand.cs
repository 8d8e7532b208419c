// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    public interface IScriptCommand
    {
        string CommandID { get; set; }
        ParameterCollection Parameters { get; }
    }

    public interface ScriptCommand : IScriptCommand
    {
    }

    public class ScriptCommandClass : ScriptCommand
    {
        private readonly ParameterCollection _parameters = new ParameterCollection();

        public string CommandID { get; set; }
        public ParameterCollection Parameters { get { return _parameters; } }
    }
}
