using System;

namespace LanriNia.Communicator.PluginBase
{
    public interface IPluginVariable
    {
        event EventHandler ValueChanged;

        /// <summary>
        /// Returns the unique identifier of this command.
        /// </summary>
        string ID { get; }

        /// <summary>
        /// Returns the name of the command.
        /// </summary>
        string Name { get; }

        KeyboardContextType PreferedKeyboardContext { get; }

        /// <summary>
        /// The flag chooses whether the value is first refreshed from the message window.
        /// </summary>
        string GetValue(bool updateFromMessageWindow);

        /// <summary>
        /// The flag chooses whether the new value is also written to the message window.
        /// </summary>
        void SetValue(string value, bool updateToMessageWindow);
    }
}
