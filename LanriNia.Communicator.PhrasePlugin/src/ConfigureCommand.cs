/*
 * A toolbar command that hands phrase list setup to the active user's phrase list collection. It
 * changes no selection and redraws no buttons itself.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PhrasePlugin.Properties;

namespace LanriNia.Communicator.PhrasePlugin
{
    class ConfigureCommand : PluginCommandClass<PhrasePlugin>
    {
        public const string CommandID = "{2D221B0B-33F7-44df-A723-F9A5AC526D22}";

        public ConfigureCommand()
            : base(CommandID, PhraseRes.CONFIGURE, PhraseRes.OPEN_CONFIG_DLG, PhraseRes.PHRASES, PhraseRes.Other)
        {
            ButtonOnlyCommand = true;
        }

        /// <summary>
        /// The properties list is ignored. Configure is called on whatever collection the active
        /// user has when the command runs.
        /// </summary>
        public override void Execute(List<LanriNia.Communicator.PluginBase.IProperty> properties)
        {
            IPhraseListCollection collection = Document.DisplayDocument.Application.ActiveUser.UserTools.PhraseListCollection;

            collection.Configure();
        }
    }
}
