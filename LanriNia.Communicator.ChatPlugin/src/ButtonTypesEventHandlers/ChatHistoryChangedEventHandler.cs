/*
 * Event handler signature with plain EventArgs, so subscribers get only the sender and no details
 * of the change.
 */
using System;

namespace LanriNia.Communicator.ChatPlugin.ButtonTypesEventHandlers
{
    public delegate void ChatHistoryChangedEventHandler(object sender, EventArgs e);

}
