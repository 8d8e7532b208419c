/*
 * Plugin variable for the selected text file's name, registered under a fixed ID and starting with
 * an empty value.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.Properties;

namespace LanriNia.Communicator.TextFiles
{
    class TextFileNameVariable : PluginVariableClass
    {
        public static string VariableID
        {
            get
            {
                return "{CBBEAC93-AF2D-44d1-8919-DD931F6B8083}";
            }
        }

        public TextFileNameVariable()
            : base(VariableID, TextFilesResource.TextFileNameVariable)
        {
            SetValue(string.Empty, false);
        }
    }
}
