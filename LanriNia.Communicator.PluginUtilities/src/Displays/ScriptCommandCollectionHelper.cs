/*
 * Converts script commands in both directions between a VSCommunicatorLib collection and
 * PluginBase IScriptCommand objects. Each command's ID maps to CommandID, and each property maps
 * to a name/value parameter, in collection order.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginUtilities.Displays
{
    public static class ScriptCommandCollectionHelper
    {
        public static void ApplyToScriptCommandCollection(IScriptCommandCollection scriptCommandCollection, IEnumerable<PluginBase.IScriptCommand> scriptCommands)
        {
            // The target is emptied first, so afterwards it holds exactly the given commands; an
            // empty sequence leaves it empty.
            scriptCommandCollection.RemoveAll();
            foreach (var scriptCommand in scriptCommands)
            {
                VSCommunicatorLib.ScriptCommand VSScriptCommand = scriptCommandCollection.CreateAndAdd();
                VSScriptCommand.CommandID = scriptCommand.ID;
                foreach (var parameter in scriptCommand.CommandProperties)
                {
                    // Each property becomes one parameter, added in the property list's order.
                    VSScriptCommand.Parameters.Add(parameter.Name, parameter.Value);
                }
            }
        }


        public static IEnumerable<PluginBase.IScriptCommand> ConvertToScriptCommands(IScriptCommandCollection scriptCommands)
        {
            // Built eagerly as a new list of new objects, so later changes to the source
            // collection do not reach it.
            var ScriptCommands = new List<PluginBase.IScriptCommand>();
            for (int i = 0; i < scriptCommands.Count; i++)
            {
                ScriptCommands.Add(ConvertToScriptCommand(scriptCommands.GetAt(i)));
            }
            return ScriptCommands;
        }


        private static PluginBase.IScriptCommand ConvertToScriptCommand(VSCommunicatorLib.IScriptCommand VSScriptCommand)
        {
            var scriptCommand = new PluginBase.ScriptCommand { ID = VSScriptCommand.CommandID };
            ParameterCollection VSParameters = VSScriptCommand.Parameters;
            for (int i = 0; i < VSParameters.Count; i++)
            {
                Parameter VSParameter = VSParameters.GetAt(i);
                // Each parameter is copied into a new PropertyClass with the same name and value.
                scriptCommand.CommandProperties.Add(new PropertyClass(VSParameter.Name, VSParameter.Value));
            }
            return scriptCommand;
        }
    }
}
