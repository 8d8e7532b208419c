/*
 * The COM-visible on/off state of the wireless LAN radio, with a change event; CSeriesWLan
 * implements it.
 */
using System;
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.DeviceAccess
{
    [ComVisible(true)]
    public interface IWLan
    {
        event EventHandler EnabledChanged;

        bool Enabled { get; set; }
    }
}
