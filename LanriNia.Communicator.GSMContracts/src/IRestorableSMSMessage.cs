/*
 * SMS message that also carries a settable OriginFolder of type FolderType.
 */
namespace LanriNia.Communicator.GSMContracts
{
    public interface IRestorableSMSMessage : ISMSMessage
    {
        FolderType OriginFolder { get; set; }
    }
}
