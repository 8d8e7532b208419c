using System.Collections.Generic;

namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// Command container for scripts.
    /// </summary>
    public class ScriptCommand : IScriptCommand
    {
        /// <summary>
        /// Backing field for <see cref="CommandProperties"/>.
        /// </summary>
        private readonly List<IProperty> _commandProperties; 

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptCommand"/> class.
        /// </summary>
        public ScriptCommand() : this(string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptCommand"/> class.
        /// </summary>
        /// <param name="id">Command ID.</param>
        public ScriptCommand(string id)
        {
            ID = id;
            // The list is readonly and never replaced; the setter fills it in place.
            _commandProperties = new List<IProperty>();
        }

        /// <summary>
        /// The command ID.
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// The command properties that will be applied to the command.
        /// </summary>
        public List<IProperty> CommandProperties
        {
            get
            {
                return _commandProperties;
            }

            set 
            {
                // Clearing first means passing this container's own list back in leaves it empty.
                _commandProperties.Clear();
                foreach (IProperty property in value)
                {
                    // Entries are cloned copies of the caller's objects, so later changes on
                    // either side do not affect the other.
                    _commandProperties.Add((IProperty)property.Clone());
                }
            }
        }
    }
}
