/*
 * Declares a plugin variable with a fixed ID and a resource display name, starting with an empty
 * string value. The second SetValue argument is passed as false.
 */
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.PhrasePlugin.Properties;


namespace LanriNia.Communicator.PhrasePlugin
{
    class EditPhraseVariable : PluginVariableClass
    {
        public static string VariableID
        {
            get
            {
                return "{DD5CCE49-B4EA-4a6f-9830-72EE61EC8173}";
            }
        }

        public EditPhraseVariable()
            : base(VariableID, PhraseRes.EditPhraseVariable)
        {
            SetValue("", false);
        }
    }
}
