/*
 * Supplies the copy-to-variable settings with nothing added to the base, using "WordClass" as the
 * default variable name.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.CustomProperties
{
    internal class CopyWordClassToVariableCommandProperties : CopyWordInfoToVariableCommandProperties
    {
        internal CopyWordClassToVariableCommandProperties(List<IProperty> properties, GrammarHandler grammarHandler) : base(properties, grammarHandler, "WordClass")
        {
        }
    }
}
