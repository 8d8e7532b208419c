using System;

namespace Tobii.ISeries.Client.DataTypes
{
    /// <summary>
    /// A switch on the device was pressed or released.
    /// </summary>
    public class SwitchTriggeredEventArgs : EventArgs
    {
        public SwitchTriggeredEventArgs(int id, SwitchTriggeredEventType eventType)
        {
            Id = id;
            EventType = eventType;
        }

        public int Id { get; private set; }

        public SwitchTriggeredEventType EventType { get; private set; }
    }
}
