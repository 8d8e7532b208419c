/*
 * Describes a button template: an optional script button type plus script commands, each carrying
 * its own list of properties.
 */
using System.Collections.Generic;

namespace LanriNia.Communicator.PluginBase
{
    public interface IPluginButtonTemplate
    {
        List<IScriptCommand> Commands { get; }

        IScriptButtonType ButtonType { get; set; }

        string Description { get; }

        string GroupName { get; }

        string Name { get; }

        bool HasCommands { get; }

        bool HasButtonType { get; }

        void AddScriptCommand( IScriptCommand commandWithProperties );
    }
}
