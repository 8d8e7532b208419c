/*
 * Event handler signature with plain EventArgs; subscribers are not given the new status value.
 */
using System;

namespace LanriNia.Communicator.ChatPlugin
{
    public delegate void StatusChangedEventHandler(object sender, EventArgs e);
}
