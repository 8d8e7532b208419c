/*
 * Callback signature receiving the DialerInfo after it has changed.
 */
namespace LanriNia.Communicator.GSMContracts
{
    public delegate void DialerInfoChangedHandler(DialerInfo info);
}
