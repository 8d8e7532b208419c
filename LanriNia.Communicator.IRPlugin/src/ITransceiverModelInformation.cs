/*
 * Describes a transceiver model by its ID and capability flags, and creates ITransceiverModel
 * instances through CreateModelInstance, marked built-in or not.
 */
#pragma warning disable 1591
namespace LanriNia.Communicator.IRPlugin
{
    public interface ITransceiverModelInformation
    {
        string ModelID { get; }

        bool SupportsOnBoardStorage { get; }

        bool SupportsSendContinuously { get; }

        bool UsesComPort { get; }

        bool SupportsConcurrentUnits { get; }

        ITransceiverModel CreateModelInstance(bool isBuiltin);
    }
}
