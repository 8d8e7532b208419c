// Interop declaration of the mail store component's attachments interface, with the members its class implements.
namespace MAILSTORELib
{
    using System.Collections;
    using System.Runtime.InteropServices;

    public interface IMailStoreAttachments : IEnumerable
    {
        [DispId(2)]
        void Delete(int I);
        [DispId(3)]
        void DeleteAll();
        [DispId(4)]
        int Add([MarshalAs(UnmanagedType.Struct)] object vAttachment);
        [DispId(-4)]
        new IEnumerator GetEnumerator();
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Item(int Index);
    }

    public interface MailStoreAttachmentsObj : IMailStoreAttachments
    {
    }
}
