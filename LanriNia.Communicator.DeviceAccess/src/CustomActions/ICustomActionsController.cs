/*
 * Lets callers define custom actions by id, name and description, and be told when one is
 * triggered.
 */
using System;

namespace LanriNia.Communicator.DeviceAccess.CustomActions
{
    public interface ICustomActionsController
    {
        event EventHandler<CustomCommandTriggeredEventArgs> CustomActionTriggered;
        void CreateCustomAction(Guid id, string name, string description);
    }
}
