/*
 * Alters one existing table for migrations: it adds a boolean column with ALTER TABLE, and it
 * changes column types by rewriting the table's CREATE TABLE text. A type change reads the current
 * schema and passes it to ChangeColumnInSchema, which replaces the whole definition of each named
 * column. ChangeTableChema then rebuilds the table: it renames the table aside, creates it again
 * from the new text, copies every row and drops the renamed copy. Failures other than
 * MigrationException are wrapped in one that names the column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

using LanriNia.Communicator.Utilities.Data.Migrate.Extensions;

namespace LanriNia.Communicator.Utilities.Data.Migrate
{
    /// <summary>
    /// The database table.
    /// </summary>
    internal class DatabaseTable : IDatabaseTable
    {
        /// <summary>
        /// Database checks the table name with ErrorReporter.ValidateName before constructing this,
        /// so it holds only letters, digits, _, @ and #.
        /// </summary>
        private readonly IDbConnection _connection;
        private readonly string _tableName;


        internal DatabaseTable(IDbConnection connection, string tableName)
        {
            _connection = connection;
            _tableName = tableName;
        }

        #region IDatabaseTable Members

        /// <summary>
        /// Create new column, with bool type in table.
        /// </summary>
        /// <param name="name">name of new column</param>
        /// <param name="defaultValue">'true'/'false' default column value</param>
        public void CreateBoolColumn(string name, bool defaultValue)
        {
            ErrorReporter.ValidateName(name, "column");

            try
            {
                using (var command = _connection.CreateCommand())
                {
                    // NOT NULL together with a DEFAULT gives existing rows the default value: true
                    // is written as 1 and false as 0.
                    command.CommandText = string.Format(
                        "ALTER TABLE [{0}] ADD COLUMN [{1}] BOOLEAN NOT NULL DEFAULT {2}",
                        _tableName, name, defaultValue ? '1' : '0');

                    command.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                throw new MigrationException(string.Format("Failed to add column '{0}' to table '{1}'.", name, _tableName), e);
            }
        }

        /// <summary>
        /// Change data type for single column.
        /// For changing type for more then one culumn use ChangeColumnTypes.
        /// </summary>
        /// <param name="name">Column name</param>
        /// <param name="type">new data type</param>
        public void ChangeColumnType(string name, string type)
        {
            ErrorReporter.ValidateName(name, "column");

            try
            {
                // Example: the schema CREATE TABLE [Notes] ([Id] INTEGER PRIMARY KEY AUTOINCREMENT
                // NOT NULL UNIQUE, [Read] BOOLEAN NOT NULL DEFAULT 0) with Read changed to INTEGER
                // becomes the same statement ending in [Read] INTEGER).
                string schema = _connection.GetTableSchema(_tableName);
                string newSchema = ChangeColumnInSchema(schema, name, type);
                ChangeTableChema(newSchema);
            }
            catch (MigrationException)
            {
                // MigrationExceptions from the schema rewrite pass through unwrapped, so their
                // message about the schema or the missing column is kept.
                throw;
            }
            catch (Exception e)
            {
                throw new MigrationException(string.Format("Failed to change type of column '{0}'", name), e);
            }
        }

        /// <summary>
        /// Change data type for several columns in single operation.
        /// </summary> 
        /// <param name="columnDefinitions">ColumnDefinition enumerable - see ColumnDefinition class</param>
        public void ChangeColumnTypes(IEnumerable<ColumnDefinition> columnDefinitions)
        {
            // The definitions are materialized once, so validation, the rewrite and the error
            // message all see the same items.
            var cols = columnDefinitions.ToArray();

            foreach (var cd in cols)
            {
                ErrorReporter.ValidateName(cd.Name, "column");
            }

            try
            {
                string schema = _connection.GetTableSchema(_tableName);
                // An empty list returns the schema unchanged, and the table is still rebuilt from
                // it.
                string newSchema = ChangeColumnsInSchema(schema, cols);
                ChangeTableChema(newSchema);
            }
            catch (MigrationException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new MigrationException(string.Format("Failed to change type of columns {0}",
                    string.Join(",", cols.Select(cd => "'" + cd.Name + "'"))), e);
            }
        }
        
        #endregion

        #region Private methods

        /// <summary>
        /// Order matters: the table must be renamed before the new CREATE TABLE can reuse its name.
        /// Rows are copied with SELECT * by position, so the new schema must keep the same columns
        /// in the same order.
        /// </summary>
        private void ChangeTableChema(string newSchema)
        {
            string tempTableName = _tableName + "_Temp";

            using (var command = _connection.CreateCommand())
            {
                command.CommandText = "ALTER TABLE " + _tableName + " RENAME TO " + tempTableName;
                command.ExecuteNonQuery();
            }

            using (var command = _connection.CreateCommand())
            {
                command.CommandText = newSchema;
                command.ExecuteNonQuery();
            }

            using (var command = _connection.CreateCommand())
            {
                command.CommandText = "INSERT INTO " + _tableName + " SELECT * FROM " + tempTableName;
                command.ExecuteNonQuery();
            }

            using (var command = _connection.CreateCommand())
            {
                command.CommandText = "DROP TABLE " + tempTableName;
                command.ExecuteNonQuery();
            }
        }

        private string ChangeColumnsInSchema(string schema, IEnumerable<ColumnDefinition> columnDefinitions)
        {
            // Each rewrite feeds the next one. If a name appears twice, the later type replaces
            // the earlier one, and any name that is not found throws.
            return columnDefinitions.Aggregate(schema,
                (current, columnDefinition) => ChangeColumnInSchema(current, columnDefinition.Name, columnDefinition.DataType));
        }

        private string ChangeColumnInSchema(string schema, string name, string type)
        {
            // Group 2 captures everything between the outer parentheses. The table name may appear
            // bare, bracketed, or in single or double quotes, and the keywords must be upper case.
            var createTableRegex =
                new Regex(string.Format(@"^CREATE *TABLE *({0}|\[{0}\]|'{0}'|""{0}"") *\((.+)\) *$", _tableName));
            Match createTableMatch = createTableRegex.Match(schema);
            if (!createTableMatch.Success)
            {
                throw new MigrationException("Did not understand database schema: " + schema);
            }

            // Column entries are separated by splitting on every comma in that text.
            string[] columns = createTableMatch.Groups[2].ToString().Split(',');
            // The name must be followed by whitespace or end the entry, so changing Read leaves
            // ReadCount alone.
            var regex = new Regex(string.Format(@"^\s*({0}|\[{0}\]|'{0}'|""{0}"")(\s.*)?$", name));
            var newColumns = new List<string>();
            bool containsColumn = false;
            foreach (string oldColumn in columns)
            {
                if (regex.Match(oldColumn).Success)
                {
                    // The whole old definition is replaced, so NOT NULL, DEFAULT and similar
                    // clauses remain only if the caller includes them in type.
                    newColumns.Add(string.Format("[{0}] {1}", name, type));
                    containsColumn = true;
                }
                else
                {
                    newColumns.Add(oldColumn.Trim());
                }
            }

            if (!containsColumn)
            {
                throw new MigrationException(string.Format("Did not find column '{0}' in schema: {1}", name, schema));
            }

            return string.Format("CREATE TABLE [{0}] ({1})", _tableName, string.Join(", ", newColumns));
        }

        #endregion
    }
}
