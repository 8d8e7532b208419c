/*
 * Event handler signature with plain EventArgs; the new login state is not part of the event.
 */
using System;

namespace LanriNia.Communicator.ChatPlugin.ButtonTypesEventHandlers
{
    public delegate void LoggInStateChangedEventHandler(object sender, EventArgs e);
    
}
