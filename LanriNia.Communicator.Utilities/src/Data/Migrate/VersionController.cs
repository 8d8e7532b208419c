/*
 * Keeps the database's schema version as one INT in a one-column table whose name is passed in;
 * MigrationManager's default is DatabaseInfo. Reading returns 0 when the table is absent. Writing
 * first creates the table with a seed row of 0 and then overwrites that row. Every failure
 * surfaces as a MigrationException, and the public methods wrap inner MigrationExceptions once
 * more.
 */
using System;
using System.Data;
using LanriNia.Communicator.Utilities.Data.Migrate.Extensions;

namespace LanriNia.Communicator.Utilities.Data.Migrate
{
    /// <summary>
    /// The version controller.
    /// </summary>
    public class VersionController : IVersionController
    {
        /// <summary>
        /// Name of the single column that stores the version number.
        /// </summary>
        private const string VersionColumnName = "Version";
        private readonly string _versionTableName;

        /// <summary>
        /// Create instance of VersionController for given versionTable name.
        /// </summary>
        /// <param name="versionTableName">Name of the version table. (default – DatabaseInfo)</param>
        public VersionController(string versionTableName)
    {
            _versionTableName = versionTableName;
        }

        #region IVersionController Members

        /// <summary>
        /// Return current version number.
        /// </summary>
        /// <param name="connection">IDbConnection</param>
        /// <returns> Current version number.</returns>
        /// <exception cref="MigrationException">If cannot read current version.</exception>
        public int GetCurrentVersion(IDbConnection connection)
        {
            try
            {
                // A missing table means no version has been written yet, so 0 is reported instead
                // of an error, and every migration with a positive version then applies.
                bool tableExist = connection.DoesTableExist(_versionTableName); 
                return tableExist ? FetchVersionFromTable(connection) : 0;
            }
            catch (Exception e)
            {
                throw new MigrationException("Unable to fetch version.", e);
            }
        }

        /// <summary>
        /// Update Version Info in DB.
        /// </summary>
        /// <param name="connection">IDbConnection</param>
        /// <param name="newVersion">The new Version for update.</param>
        /// <exception cref="MigrationException"> if UpdateCurrentVersion failed.</exception>
        public void UpdateCurrentVersion(IDbConnection connection, int newVersion)
        {
            try
            {       
                // This must run first: the UPDATE below only changes rows that exist, and a new
                // table gets its one row here.
                CreateVersionTableIfNotExists(connection);

                using (IDbCommand dbCommand = connection.CreateCommand())
                {
                    // There is no WHERE clause, so every row is set, which here is the single
                    // seeded row.
                    dbCommand.CommandText = string.Format("UPDATE [{0}] SET [{1}] = {2}",
                        _versionTableName, VersionColumnName, newVersion);
                    dbCommand.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                throw new MigrationException(string.Format("Failed to update version in database. Table name {0}. Version {1}",
                    _versionTableName, newVersion), e);
            }
        }

        #endregion

        private void CreateVersionTableIfNotExists(IDbConnection connection)
        {
            try
            {
                if (connection.DoesTableExist(_versionTableName))
                {
                    return;
                }

                using (var command = connection.CreateCommand())
                {
                    string createVersionTable = string.Format("CREATE TABLE [{0}] ([{1}] INT)", _versionTableName, VersionColumnName);
                    command.CommandText = createVersionTable;
                    command.ExecuteNonQuery();
                }

                using (var command = connection.CreateCommand())
                {
                    // The seed row of 0 gives the UPDATE a row to change; without it the first
                    // version write would change nothing.
                    string updateCurrentVersion = string.Format("INSERT INTO [{0}] ([{1}]) VALUES (0)", _versionTableName, VersionColumnName);
                    command.CommandText = updateCurrentVersion;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                throw new MigrationException(
                    string.Format("Failed to create version table. Table name {0}",
                    _versionTableName), e);
            }
        }

        private int FetchVersionFromTable(IDbConnection connection)
        {
            IDataReader reader = null;
            try
            {
                using (IDbCommand getVersionCommand = connection.CreateCommand())
                {
                    getVersionCommand.CommandText = string.Format("SELECT [{0}] FROM [{1}]", VersionColumnName, _versionTableName);
                    using (reader = getVersionCommand.ExecuteReader())
                    {
                        // The result of Read is not checked. On an empty table GetInt32 throws,
                        // which becomes the MigrationException below and is wrapped again by
                        // GetCurrentVersion.
                        reader.Read();
                        return reader.GetInt32(0);
                    }
                }
            }
            catch (Exception e)
            {
                throw new MigrationException("Failed to get database version.", e);
            }
        }
    }
}
