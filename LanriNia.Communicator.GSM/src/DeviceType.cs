/*
 * Names the two kinds of GSM device: a handset or PC card.
 */
namespace LanriNia.Communicator.GSM
{
    public enum DeviceType
    {
        GenericHandset = 0,
        GenericPCCard = 1
    }
}
