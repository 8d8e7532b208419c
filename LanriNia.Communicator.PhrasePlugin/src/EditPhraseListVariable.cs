/*
 * Declares a plugin variable with a fixed ID and a resource display name, starting with an empty
 * string value. The second SetValue argument is passed as false.
 */
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.PhrasePlugin.Properties;

namespace LanriNia.Communicator.PhrasePlugin
{
    class EditPhraseListVariable : PluginVariableClass
    {
        public static string VariableID
        {
            get
            {
                return "{09F5C8F5-592C-4f84-82DD-5364E96C7FBC}";
            }
        }

        public EditPhraseListVariable()
            : base(VariableID, PhraseRes.EditPhraseListVariable)
        {
            SetValue("", false);
        }
    }
}
