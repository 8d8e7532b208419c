// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    public interface IContact
    {
        string Name { get; set; }
        string Picture { get; set; }
        string CellPhoneNumber { get; set; }
        string EMailAddress { get; set; }
        PhoneNumberUsage PhoneNumberUsage { get; set; }
    }

    /// <summary>A contact of the user, as set.</summary>
    public class ContactClass : IContact
    {
        public string Name { get; set; }
        public string Picture { get; set; }
        public string CellPhoneNumber { get; set; }
        public string EMailAddress { get; set; }
        public PhoneNumberUsage PhoneNumberUsage { get; set; }
    }
}
