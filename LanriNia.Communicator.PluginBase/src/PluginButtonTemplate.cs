/*
 * Holds a named, grouped button template made of a list of script commands, added one at a time,
 * plus an optional button type. The Has flags let callers check for either without touching the
 * list or testing for null.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginBase
{
    #region Interface

    public interface IPluginButtonTemplate
    {
        string Name { get; }
        string GroupName { get; }
        string Description { get; }
        List<IScriptCommand> Commands { get; }
        IScriptButtonType ButtonType { get; }
        bool HasCommands { get; }
        bool HasButtonType { get; }
    }

    #endregion

    public class PluginButtonTemplate : IPluginButtonTemplate
    {
        public PluginButtonTemplate(string name, string description, string groupName)
        {
            Name = name;
            GroupName = groupName;
            Description = description;
            // The list is created here and its setter is private, so Commands is never null and
            // HasCommands can read Count directly.
            Commands = new List<IScriptCommand>();
        }

        #region IPluginButtonTemplate Members

        public string Name { get; private set; }

        public string GroupName { get; private set; }

        public string Description { get; private set; }

        public List<IScriptCommand> Commands { get; private set; }

        /// <summary>
        /// Publicly settable, unlike the other members; leaving it null makes HasButtonType false.
        /// </summary>
        public IScriptButtonType ButtonType { get; set; }

        public bool HasCommands
        {
            get
            {
                return Commands.Count > 0;
            }
        }

        public bool HasButtonType
        {
            get
            {
                return ButtonType != null;
            }
        }

        #endregion

        /// <summary>
        /// Appends without checking for duplicates or null, so the same command may appear twice.
        /// </summary>
        public void AddScriptCommand(IScriptCommand commandWithProperties)
        {
            Commands.Add(commandWithProperties);
        }
    }
}
