using System.Data;

namespace LanriNia.Communicator.Utilities.Data.Migrate.Extensions
{
    /// <summary>
    /// Reads the SQLite catalogue (sqlite_master) through an open connection.
    /// </summary>
    public static class DbConnectionExtensions
    {
        public static bool DoesTableExist(this IDbConnection connection, string tableName)
        {
            return GetTableSchema(connection, tableName) != null;
        }

        /// <summary>
        /// The table's CREATE TABLE statement, or null when there is no such table.
        /// </summary>
        public static string GetTableSchema(this IDbConnection connection, string tableName)
        {
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @name";
                var parameter = command.CreateParameter();
                parameter.ParameterName = "@name";
                parameter.Value = tableName;
                command.Parameters.Add(parameter);
                return command.ExecuteScalar() as string;
            }
        }
    }
}
