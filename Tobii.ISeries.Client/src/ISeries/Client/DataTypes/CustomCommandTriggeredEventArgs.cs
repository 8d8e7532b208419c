using System;

namespace Tobii.ISeries.Client.DataTypes
{
    /// <summary>
    /// Carries the id that was passed to IServiceClient.CreateNewCustomCommand.
    /// </summary>
    public class CustomCommandTriggeredEventArgs : EventArgs
    {
        public CustomCommandTriggeredEventArgs(Guid customCommandId)
        {
            CustomCommandId = customCommandId;
        }

        public Guid CustomCommandId { get; private set; }
    }
}
