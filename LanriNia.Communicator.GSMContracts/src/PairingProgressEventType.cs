/*
 * Pairing progress stages, from requesting and authentication to storing, service query or
 * canceling.
 */
namespace LanriNia.Communicator.GSMContracts
{
    public enum PairingProgressEventType 
    {
        ProgrRequesting, 
        ProgAuthent, 
        ProgWaitKeys, 
        ProgStoring, 
        ProgQueryService ,
        ProgCanceling 
    }
}
