using System;
namespace LanriNia.Communicator.DeviceAccess.CustomActions
{

	/// <summary>
	/// Arguments belonging to the event CustomCommandTriggered.
	/// <para>Represents custom command triggered event arguments, which also contains the id of the custom command. <br/> The id can be used to identify the custom command </para>
	/// </summary>
    public class CustomCommandTriggeredEventArgs : EventArgs
    {
        /// <summary>
        /// Settable only inside this library.
        /// </summary>
        public Guid CustomCommandId { get; internal set; }
	}
}
