/*
 * Outcome of pairing: Ok, or one of the listed cancel and failure reasons.
 */
namespace LanriNia.Communicator.GSMContracts
{
    public enum PairingCompleteResultType 
    {
        Ok,
        Canceled, 
        UnknownErr, 
        NotFound, 
        AuthFail, 
        NoResponse, 
        Rejected, 
        Busy 
    }
}
