/*
 * Three auto-delete choices: off, delete all, or AutoDeleteOnTreshold.
 */
namespace LanriNia.Communicator.GSMContracts
{
    public enum AutoDeleteMode
    {
        NoAutoDelete,
        AutoDeleteAll,
        AutoDeleteOnTreshold
    }
}
