using System;
using System.Data;
using LanriNia.Communicator.Utilities.Data.Migrate.Extensions;

namespace LanriNia.Communicator.Utilities.Data.Migrate
{
    /// <summary>
    /// The database.
    /// </summary>
    internal class Database : IDatabase
    {
        private readonly IDbConnection _connection;

        /// <summary>
        /// The connection is shared with every DatabaseTable this creates, and this class never
        /// opens or closes it.
        /// </summary>
        internal Database(IDbConnection connection)
        {
            _connection = connection;
        }

        #region IDatabase Members

        /// <summary>
        /// Create New Empty Table.
        /// Table should not exist in DB.
        /// </summary>
        /// <param name="name">string with the Table name</param>
        /// <returns>IDatabaseTable inctance.</returns>
        public IDatabaseTable CreateTable(string name)
        {
            // The name is validated before being formatted into SQL, and before the existence
            // check, so a malformed name fails with a naming error.
            ErrorReporter.ValidateName(name, "table");

            if (_connection.DoesTableExist(name))
            {
                // Thrown outside the try, so this reaches the caller unwrapped rather than as
                // "Failed to create table".
                throw new MigrationException(string.Format("Table {0} already exists.", name));
            }

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    // Every new table starts with an auto-incrementing integer Id primary key;
                    // other columns are added through DatabaseTable.
                    string createTableSql = string.Format("CREATE TABLE [{0}] ([Id] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL UNIQUE)", name);
                    command.CommandText = createTableSql;
                    command.ExecuteNonQuery();

                    return new DatabaseTable(_connection, name);
                }
            }
            catch (Exception e)
            {
                throw new MigrationException(string.Format("Failed to create table {0}.", name), e);
            }
        }

        /// <summary>
        /// Return existing table (i.e. the table should Exist).
        /// Table should exist in DB .
        /// </summary>
        /// <param name="name">string with the Table name</param>
        /// <returns>new  IDatabaseTable instance</returns>
        public IDatabaseTable GetExistingTable(string name)
        {
            // Same name rule as CreateTable, so a name that could never have been created is
            // rejected without touching the database.
            ErrorReporter.ValidateName(name, "table");

            if (!_connection.DoesTableExist(name))
            {
                throw new MigrationException(string.Format("Table {0} does not exist.", name));
            }

            return new DatabaseTable(_connection, name);
        }

        #endregion
    }
}
