/*
 * Event handler signature with plain EventArgs; subscribers get only the sender and no
 * contact-list details.
 */
using System;
using VSCommunicatorLib;

namespace LanriNia.Communicator.ChatPlugin.ButtonTypesEventHandlers
{
    public delegate void ContactListChangedEventHandler(object sender, EventArgs e);

}
