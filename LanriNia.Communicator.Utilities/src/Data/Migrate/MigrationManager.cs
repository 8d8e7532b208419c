using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace LanriNia.Communicator.Utilities.Data.Migrate
{
    /// <summary>
    /// Migration flow is controlled using this Class.
    /// 
    /// Before update DB to the latest version, one should define collection of IMigration class
    /// possibly using MigrationLocator.
    /// </summary>
    public class MigrationManager
    {
        private readonly IVersionController _versionController;

        /// <summary>
        /// Create MigrationManager with default settings
        /// </summary>
        public MigrationManager() : this(new VersionController("DatabaseInfo"))
        {
        }

        /// <summary>
        /// Create MigrationManager with user defined settings
        /// </summary>
        /// <param name="versionController"></param>
        public MigrationManager(IVersionController versionController)
        {
            _versionController = versionController;
        }

        /// <summary>
        /// As recived from MigrationLocator.GetMigrations()
        /// </summary>
        public IEnumerable<IMigration> Migrations { get; set; }

        /// <summary>
        /// Perform update on passed connection.
        /// </summary>
        /// <param name="connection"></param>
        public void Update(IDbConnection connection)
        {
            if (Migrations == null)
            {
                throw new MigrationException("No migrations defined for update operation.");
            }

            bool wasClosed = connection.State == ConnectionState.Closed;
            if (wasClosed)
            {
                connection.Open();
            }

            using (var transaction = connection.BeginTransaction())
            {
                try
                {
                    PerformUpdate(connection);
                    transaction.Commit();
                }
                catch (MigrationException)
                {
                    transaction.Rollback();
                    throw;
                }
            }

            ReleaseUnusedSpace(connection);
            if (wasClosed)
            {
                connection.Close();
            }
        }

        private static void ReleaseUnusedSpace(IDbConnection connection)
        {
            using (IDbCommand dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandText = "VACUUM";

                // VACUUM cannot be runned in a transaction
                dbCommand.ExecuteNonQuery();
            }
        }

        private void PerformUpdate(IDbConnection connection)
        {
            int currentDbVersion = _versionController.GetCurrentVersion(connection);

            int newDbVersion = currentDbVersion;

            var database = new Database(connection);
            foreach (var m in Migrations.Where(m => m.Version > currentDbVersion).OrderBy(m => m.Version))
            {
                m.Upgrade(database);
                newDbVersion = m.Version;
            }

            if (newDbVersion != currentDbVersion)
            {
                _versionController.UpdateCurrentVersion(connection, newDbVersion);
            }
        }
    }
}
