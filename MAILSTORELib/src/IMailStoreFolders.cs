// Interop declaration of the mail store component's folders interface, with the members its class implements.
namespace MAILSTORELib
{
    using System.Collections;
    using System.Runtime.InteropServices;

    public interface IMailStoreFolders : IEnumerable
    {
        [DispId(2)]
        void Delete(int I);
        [DispId(3)]
        void DeleteAll();
        [DispId(-4)]
        new IEnumerator GetEnumerator();
        [DispId(4)]
        int Refresh();
    }

    public interface MailStoreFoldersObj : IMailStoreFolders
    {
    }
}
