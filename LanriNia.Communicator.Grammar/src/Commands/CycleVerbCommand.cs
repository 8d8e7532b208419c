/*
 * Provides a button-only command that counts each run and then asks the grammar document to cycle
 * the verb at the caret; the properties passed to Execute are ignored.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Grammar.Dialogs;
using LanriNia.Communicator.Grammar.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.Commands
{
    internal class CycleVerbCommand : PluginCommandClass<GrammarDocument>
    {
        private static String CommandID
        {
            get { return "{9C40716B-56CF-401f-AFCD-7A85BC4AEBCD}"; }
        }

        public CycleVerbCommand() : base(CommandID, GrammarRes.CycleVerbCommandName, GrammarRes.CycleVerbCommandInfo,
                                         GrammarRes.Grammar, GrammarRes.WriteVerb)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // The count is raised before the document call, so it grows even if cycling fails.
            ExecuteCount++;
            Document.CycleVerbAtCaret();
        }
    }
}
