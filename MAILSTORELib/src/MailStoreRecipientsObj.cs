// Interop declaration of the mail store component's recipients coclass interface (its GUID is the default interface's).
namespace MAILSTORELib
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("AE342C91-2E2C-4C02-BD56-3224C36DA1E6"), CoClass(typeof(MailStoreRecipientsObjClass))]
    public interface MailStoreRecipientsObj : IMailStoreRecipients
    {
    }
}
