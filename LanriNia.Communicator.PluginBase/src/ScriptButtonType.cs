using System.Collections.Generic;

namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// Button type container for scripts.
    /// </summary>
    public class ScriptButtonType : IScriptButtonType
    {
        /// <summary>
        /// Backing field for <see cref="ButtonTypeProperties"/>.
        /// </summary>
        private readonly List<IProperty> _buttonTypeProperties;

        /// <summary>
        /// Constructor for the <see cref="ScriptButtonType"/> class.
        /// </summary>
        public ScriptButtonType()
        {
            ID = string.Empty;
            // The backing list is created once and never replaced, so references callers already
            // hold stay valid.
            _buttonTypeProperties = new List<IProperty>();
        }

        /// <summary>
        /// Constructor for the <see cref="ScriptButtonType"/> class.
        /// </summary>
        /// <param name="id">Button type ID.</param>
        public ScriptButtonType(string id)
        {
            ID = id;
            _buttonTypeProperties = new List<IProperty>();
        }

        /// <summary>
        /// Gets the ID for the button type for the button this container is used on.
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// The button type properties that will be applied to the button.
        /// </summary>
        public List<IProperty> ButtonTypeProperties
        {
            get
            {
                return _buttonTypeProperties;
            }

            set
            {
                // The setter copies into the existing list instead of replacing it; assigning the
                // list's own getter result would empty it before copying.
                _buttonTypeProperties.Clear();
                foreach (IProperty property in value)
                {
                    // Each property is cloned, so later changes to the caller's objects do not
                    // reach this container; a null element or a null value list throws.
                    _buttonTypeProperties.Add((IProperty)property.Clone());
                }
            }
        }
    }
}
