/*
 * Plugin variable for the selected text file's content, registered under a fixed ID and starting
 * with an empty value.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.Properties;

namespace LanriNia.Communicator.TextFiles
{
    class TextFileContentVariable : PluginVariableClass
    {
        public static string VariableID
        {
            get
            {
                return "{104BCA40-1DEF-4cfa-A3BB-6CCA9189E4E3}";
            }
        }

        public TextFileContentVariable()
            : base(VariableID, TextFilesResource.TextFileContentVariable)
        {
            SetValue(string.Empty, false);
        }
    }
}
