/*
 * Event handler signature with plain EventArgs, so the changed login details are not passed to
 * subscribers.
 */
using System;

namespace LanriNia.Communicator.ChatPlugin.ButtonTypesEventHandlers
{
    public delegate void LoggInInformationsChangedEventHandler(object sender, EventArgs e);
    
}
