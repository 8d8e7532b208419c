using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace LanriNia.Communicator.EmailEngine.MailStore
{
    /// <summary>
    /// Registers the SQLite provider under the name the model's ssdl gives, "System.Data.SQLite".
    /// The host is a native program, so no configuration file of ours is read: it is set in code,
    /// once, before the first context is made.
    /// </summary>
    public class MailstoreConfiguration : DbConfiguration
    {
        public MailstoreConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
        }
    }
}
