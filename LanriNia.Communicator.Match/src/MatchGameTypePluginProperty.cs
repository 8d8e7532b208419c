/*
 * Declares the game-type flag as a Boolean plugin property defaulting to "False". Converting a
 * Memory.Initialize line sets it to "True".
 */
using System;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Match
{
    class MatchGameTypePluginProperty : PluginPropertyClass<MatchDocument>
    {
        public const string PluginPropertyID = "{058B7331-BCD9-4954-BB6D-CBC1B0C39078}";
        public MatchGameTypePluginProperty()
            : base(PluginPropertyID, PluginPropertyType.Boolean, bool.FalseString)
        {
        }
    }
}
