using System;
using System.Collections.Generic;
using System.IO;
using LanriNia.Communicator.Utilities.Data.Migrate;
using Mono.Data.Sqlite;
using Xunit;

namespace Tests.Utilities
{
    public class MigrationTests
    {
        class Step : IMigration
        {
            readonly Action<IDatabase> _upgrade;
            readonly List<int> _ran;
            public Step(int version, List<int> ran, Action<IDatabase> upgrade) { Version = version; _ran = ran; _upgrade = upgrade; }
            public int Version { get; }
            public void Upgrade(IDatabase database) { _ran.Add(Version); _upgrade(database); }
        }

        static SqliteConnection NewDatabase()
        {
            return new SqliteConnection("Data Source=" + Path.Combine(Path.GetTempPath(), "migrate-" + Guid.NewGuid().ToString("N") + ".db"));
        }

        static object Scalar(SqliteConnection connection, string sql)
        {
            if (connection.State != System.Data.ConnectionState.Open) connection.Open();
            try { using (var c = connection.CreateCommand()) { c.CommandText = sql; return c.ExecuteScalar(); } }
            finally { connection.Close(); }
        }

        [Fact]
        public void RunsOnlyNewerMigrationsInVersionOrderAndKeepsTheData()
        {
            var ran = new List<int>();
            var v1 = new Step(1, ran, db => db.CreateTable("Contacts"));
            var v2 = new Step(2, ran, db => db.GetExistingTable("Contacts").CreateBoolColumn("Favorite", true));
            var v3 = new Step(3, ran, db => db.GetExistingTable("Contacts").ChangeColumnType("Favorite", "INTEGER"));
            var connection = NewDatabase();

            new MigrationManager { Migrations = new[] { v2, v1 } }.Update(connection);
            Assert.Equal(new[] { 1, 2 }, ran);
            Assert.Equal(2, Convert.ToInt32(Scalar(connection, "SELECT Version FROM DatabaseInfo")));

            Scalar(connection, "INSERT INTO Contacts (Favorite) VALUES (0)");
            ran.Clear();
            new MigrationManager { Migrations = new[] { v3, v1, v2 } }.Update(connection);
            Assert.Equal(new[] { 3 }, ran);
            Assert.Equal(3, Convert.ToInt32(Scalar(connection, "SELECT Version FROM DatabaseInfo")));
            Assert.Contains("[Favorite] INTEGER", (string)Scalar(connection, "SELECT sql FROM sqlite_master WHERE name = 'Contacts'"));
            Assert.Equal(0L, Convert.ToInt64(Scalar(connection, "SELECT Favorite FROM Contacts")));
        }

        [Fact]
        public void ChangingAColumnTypeLeavesAColumnWhoseNameEndsWithItsName()
        {
            var connection = NewDatabase();
            new MigrationManager
            {
                Migrations = new[]
                {
                    new Step(1, new List<int>(), db =>
                    {
                        db.CreateTable("Contacts");
                        db.GetExistingTable("Contacts").CreateBoolColumn("IsFavorite", false);
                        db.GetExistingTable("Contacts").CreateBoolColumn("Favorite", true);
                        db.GetExistingTable("Contacts").ChangeColumnType("Favorite", "INTEGER");
                    }),
                }
            }.Update(connection);

            string schema = (string)Scalar(connection, "SELECT sql FROM sqlite_master WHERE name = 'Contacts'");
            Assert.Contains("[IsFavorite] BOOLEAN", schema);
            Assert.Contains("[Favorite] INTEGER", schema);
        }

        [Fact]
        public void AFailingMigrationRollsBackTheWholeUpdate()
        {
            var ran = new List<int>();
            var connection = NewDatabase();
            var manager = new MigrationManager
            {
                Migrations = new[]
                {
                    new Step(1, ran, db => db.CreateTable("Notes")),
                    new Step(2, ran, db => db.CreateTable("Notes")),
                }
            };

            Assert.Throws<MigrationException>(() => manager.Update(connection));
            Assert.Equal(0L, Convert.ToInt64(Scalar(connection, "SELECT count(*) FROM sqlite_master WHERE name IN ('Notes', 'DatabaseInfo')")));
            Assert.Throws<MigrationException>(() => new MigrationManager { Migrations = new[] { new Step(1, ran, db => db.CreateTable("bad name")) } }.Update(NewDatabase()));
        }
    }
}
