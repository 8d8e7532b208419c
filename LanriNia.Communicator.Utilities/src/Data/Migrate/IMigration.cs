using System.Collections.Generic;
using System.Data;

namespace LanriNia.Communicator.Utilities.Data.Migrate
{
    /// <summary>
    /// One step of the database schema; MigrationManager runs the steps above the stored version in
    /// ascending Version order.
    /// </summary>
    public interface IMigration
    {
        int Version { get; }

        void Upgrade(IDatabase database);
    }

    public interface IDatabase
    {
        IDatabaseTable CreateTable(string name);

        IDatabaseTable GetExistingTable(string name);
    }

    public interface IDatabaseTable
    {
        void CreateBoolColumn(string name, bool defaultValue);

        void ChangeColumnType(string name, string type);

        void ChangeColumnTypes(IEnumerable<ColumnDefinition> columnDefinitions);
    }

    public interface IVersionController
    {
        int GetCurrentVersion(IDbConnection connection);

        void UpdateCurrentVersion(IDbConnection connection, int newVersion);
    }
}
