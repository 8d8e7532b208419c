using System;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// Variable that is shared with the message window. The stored value starts as an empty string,
    /// never null.
    /// </summary>
    public class PluginVariableClass : IPluginVariable
    {
        #region Class-implementation

        private string _value;

        /// <summary>
        /// Constructor
        /// </summary>
        public PluginVariableClass()
            : this(string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PluginVariableClass(string id, string name)
        {
            ID = id;
            Name = name;
            _value = string.Empty;
        }

        /// <summary>
        /// Event triggered when the variable value has changed.
        /// </summary>
        public event EventHandler ValueChanged;

        #region IPluginVariable Members
        /// <summary>
        /// Unique ID of variable
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// Name of variable
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Which plugin is accosiated with the variable
        /// </summary>
        public IPlugin Plugin { get; set; }

        /// <summary>
        /// Prefered keyboard context. (Ie simple variable should be single line).
        /// Default is MultiLine.
        /// </summary>
        public virtual KeyboardContextType PreferedKeyboardContext
        {
            get
            {
                return KeyboardContextType.MultiLine;
            }
        }
        #endregion

        /// <summary>
        /// Parse the ExtraInformation provided as input in OnVariableChangedNotify
        /// </summary>
        /// <param name="extraInformation">The extraInformation argument that's provided as input to OnVariableChangedNotify</param>
        /// <param name="variableId">The variable id.</param>
        /// <param name="value">The variable value</param>
        public static void ParseVariableChangedNotify(string extraInformation, out string variableId, out string value)
        {
            // Expects "id@value" and splits at the first '@', so the value may itself contain '@'.
            // Example: "v1@a@b" gives id "v1" and value "a@b". Input with no '@' makes IndexOf
            // return -1, and Substring then throws.
            int separatorIndex = extraInformation.IndexOf('@');
            variableId = extraInformation.Substring(0, separatorIndex);
            value = extraInformation.Substring(separatorIndex+1); // The first character after the separator
        }

        /// <summary>
        /// Gets the variable value
        /// </summary>
        /// <param name="updateFromMessageWindow">True if the variable value should be updated from the Communicator Message Window.
        /// False if it should only return the stored value. The variable must be in the
        /// message window for this parameter to have any effect.</param>
        /// <returns>Variable value</returns>
        public string GetValue(bool updateFromMessageWindow)
        {
            if (updateFromMessageWindow)
            {
                // Asks the host to push the message window content into this variable. Plugin must
                // be set, or this throws NullReferenceException.
                Plugin.DisplayDocument.Application.Tools.MessageWindowCollection.PutContentIntoVariable(ID);
                OnValueFromMessageWindow();
            }
            // The updated value comes back only if the host reports it through
            // OnVariableChangedNotify during the call above.
            return _value;
        }

        /// <summary>
        /// Sets the variable value
        /// </summary>
        /// <param name="value">Variablle value</param>
        /// <param name="updateToMessageWindow">True if the variable value should be updated to the message window and
        /// False if the variable value should only be changed internaly</param>
        public void SetValue(string value, bool updateToMessageWindow)
        {
            _value = value;
            // ValueChanged is raised before the message window update, and it is raised even when
            // the value did not change.
            OnValueChanged();
            if (updateToMessageWindow)
            {
                Plugin.DisplayDocument.Application.Tools.MessageWindowCollection.GetContentFromVariable(ID);
            }
        }

        /// <summary>
        /// IPlugin implementation
        /// </summary>
        /// <param name="value">New variable value</param>
        public void OnVariableChangedNotify(string value)
        {
            // Values coming from the message window do not raise ValueChanged; only
            // OnValueFromMessageWindow runs.
            _value = value;
            OnValueFromMessageWindow();
        }

        /// <summary>
        /// Invoked when SetValue changes the value.
        /// </summary>
        protected virtual void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }

        protected virtual void OnValueFromMessageWindow()
        {
            // the value has changed from the Message dialog.
        }
        #endregion
      
    }
}
