/*
 * Defines a plugin command that, when executed, tells the shared phrase handler to remember the
 * currently selected phrase; Execute ignores the properties list it is given.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using PhrasePlugin_Properties = LanriNia.Communicator.PhrasePlugin.Properties;

namespace LanriNia.Communicator.PhrasePlugin
{
    class RememberSelectedPhraseCommand : PluginCommandClass<PhrasePlugin>
    {
        /// <summary>
        /// Constant ID passed to the base class to register this command.
        /// </summary>
        public const string CommandID = "{330E1640-D93B-4a0a-897B-5294A7CED40F}";
        public RememberSelectedPhraseCommand()
            : base 
            (
                CommandID,  
                PhrasePlugin_Properties.PhraseRes.REMEMBER_SELECTED_PHRASE,
                PhrasePlugin_Properties.PhraseRes.REMEMBER_SELECTED_PHRASE_DESCRIPTION , 
                PhrasePlugin_Properties.PhraseRes.PHRASES , 
                PhrasePlugin_Properties.PhraseRes.PhraseListCategory
            )
        {
        }

        public override void Execute(List<IProperty> properties)
        {                                         
            Document.Handler.RememberSelectedPhrase();
        }      
    }
} // namespace LanriNia.Communicator.PhrasePlugin
