/*
 * Direction of the current call; NoActiveCall means none, Unknown means undetermined.
 */
namespace LanriNia.Communicator.GSMContracts
{
    public enum DialDirection
    {
        NoActiveCall,
        OutBound,
        InBound,
        Unknown
    }
}
