/*
 * Callback signature for SignalQualityChanged, passing the current ISignalQuality object.
 */
namespace LanriNia.Communicator.GSMContracts
{
    public delegate void SignalQualityChangedHandler(ISignalQuality signalQuality);
}
