/*
 * Reasons for a stopped device; PinCodeControlEnabled is its only member.
 */
namespace LanriNia.Communicator.GSMContracts
{
    public enum StoppedReason 
    { 
        PinCodeControlEnabled 
    }
}
