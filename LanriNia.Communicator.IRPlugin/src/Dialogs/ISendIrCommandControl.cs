/*
 * Callback the send dialog makes on whichever signal-source control it has just made active.
 */
using LanriNia.Communicator.PluginBase;
#pragma warning disable 1591

namespace LanriNia.Communicator.IRPlugin.Dialogs
{
    internal interface ISendIrCommandControl
    {
        void OnControlBecomesActive();
    }
}
