/*
 * Checks DatabaseManager and AccessProvider against a real database file. The constructor creates
 * People with raw SQL through the provider and seeds it through Insert, and each test then runs an
 * entity or raw SQL and reads the result back through Rows or the returned table. Several tests
 * end with a DELETE that must report 2 rows affected. This shows that an earlier failure or an
 * open reader neither left the provider unusable nor changed the seed rows.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using DorriNia.Providers;
using MISATOR.Core.Enums;
using MISATOR.Core.SqlEntity;
using MISATOR.Core.Types;
using MISATOR.MSAccess;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// Each test runs on its own temporary database file whose People table holds Ann 30 and
    /// Bob 40, put in through InsertEntity.
    /// </summary>
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own empty file from
        /// GetTempFileName, and Dispose deletes it.
        /// </summary>
        private readonly string path = Path.GetTempFileName();
        private readonly MSAccessConnectionInfo info = new MSAccessConnectionInfo();
        private readonly DatabaseManager manager;
        private readonly AccessProvider provider;

        public DatabaseTests()
        {
            info.Parameters["Data Source"] = path;
            manager = new DatabaseManager(info);
            provider = new AccessProvider(info.GetConnectionString());
            // Insert never sets Id, so AUTOINCREMENT numbers the rows.
            provider.ExecCommand("CREATE TABLE People (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, Age INTEGER)");
            Insert("Ann", "30");
            Insert("Bob", "40");
        }

        public void Dispose()
        {
            File.Delete(path);
        }

        /// <summary>
        /// Returns the affected-row count from ExecuteCommand; the age is passed as text but typed
        /// SQLinteger, so it is written as a bare number.
        /// </summary>
        private int Insert(string name, string age)
        {
            InsertEntity insert = new InsertEntity("People");
            insert.Fields.Add("Name", SqlParameterType.SQLstring, name);
            insert.Fields.Add("Age", SqlParameterType.SQLinteger, age);
            return manager.ExecuteCommand(insert);
        }

        /// <summary>
        /// Selects every column with no filter or order and formats each row as name and age, for
        /// example "Ann 30"; the expected arrays list rows in the order they were inserted.
        /// </summary>
        private string[] Rows()
        {
            return manager.ReadDataTable(new SelectEntity("People")).Rows.Cast<DataRow>().Select(row => row["Name"] + " " + row["Age"]).ToArray();
        }

        [Fact]
        public void ReadDataTableReturnsFilteredOrderedFields()
        {
            // With Cid at 50 the rows above 35 are Bob 40 and Cid 50, and Ann 30 drops out.
            // Ordering by Age descending gives Cid then Bob, and since only Name is selected the
            // table has that single column.
            Insert("Cid", "50");
            SelectEntity select = new SelectEntity("People");
            select.Fields.Add("Name", SqlParameterType.SQLstring);
            select.WhereClauses.AddFilter("Age", 35, SqlComparers.MoreThan);
            select.OrderBy.Add("Age", SqlOrderTypes.desc);
            DataTable table = manager.ReadDataTable(select);
            Assert.Equal(new[] { "Name" }, table.Columns.Cast<DataColumn>().Select(column => column.ColumnName));
            Assert.Equal(new[] { "Cid", "Bob" }, table.Rows.Cast<DataRow>().Select(row => (string)row["Name"]));
        }

        [Fact]
        public void GetCatalogKeepsTablesAndViewsOnly()
        {
            // AUTOINCREMENT makes SQLite add its sqlite_sequence table, so expecting exactly
            // People and Adults requires GetCatalog to drop system tables while keeping views, in
            // creation order.
            provider.ExecCommand("CREATE VIEW Adults AS SELECT Name FROM People");
            DataTable catalog = manager.GetCatalog();
            Assert.Equal(new[] { "People TABLE", "Adults VIEW" }, catalog.Rows.Cast<DataRow>().Select(row => row["TABLE_NAME"] + " " + row["TABLE_TYPE"]));
        }

        [Fact]
        public void GetTablesNamesTablesAndViews()
        {
            provider.ExecCommand("CREATE VIEW Adults AS SELECT Name FROM People");
            Assert.Equal(new[] { "People", "Adults" }, manager.GetTables().Select(table => table.Name));
        }

        [Fact]
        public void ExecuteCommandInserts()
        {
            Assert.Equal(1, Insert("Cid", "50"));
            Assert.Equal(new[] { "Ann 30", "Bob 40", "Cid 50" }, Rows());
        }

        [Fact]
        public void ExecuteCommandUpdates()
        {
            UpdateEntity update = new UpdateEntity("People");
            update.Fields.Add("Age", SqlParameterType.SQLinteger, "31");
            update.WhereClauses.AddFilter("Name", "Ann", SqlComparers.Equal);
            Assert.Equal(1, manager.ExecuteCommand(update));
            Assert.Equal(new[] { "Ann 31", "Bob 40" }, Rows());
        }

        [Fact]
        public void ExecuteCommandDeletes()
        {
            DeleteEntity delete = new DeleteEntity("People");
            // EqualMoreThan writes >=, so Age >= 40 matches only Bob and the count is 1.
            delete.WhereClauses.AddFilter("Age", 40, SqlComparers.EqualMoreThan);
            Assert.Equal(1, manager.ExecuteCommand(delete));
            Assert.Equal(new[] { "Ann 30" }, Rows());
        }

        [Fact]
        public void ExecuteCommandThatFailsLeavesTheConnectionClosed()
        {
            // The DELETE on a table that does not exist fails in the database; the connection that
            // info hands out must then be closed, so a failed command does not leave it open.
            Assert.ThrowsAny<Exception>(() => manager.ExecuteCommand(new DeleteEntity("Missing")));
            Assert.Equal(ConnectionState.Closed, info.GetConnection().State);
        }

        [Fact]
        public void ProviderExecCommandReturnsRowsAffected()
        {
            Assert.Equal(2, provider.ExecCommand("DELETE FROM People"));
            Assert.Empty(Rows());
        }

        [Fact]
        public void ProviderGetRowsReturnsTable()
        {
            DataTable table = provider.GetRows("SELECT Name FROM People");
            Assert.Equal(new[] { "Ann", "Bob" }, table.Rows.Cast<DataRow>().Select(row => (string)row["Name"]));
        }

        [Fact]
        public void ProviderGetRowsWithNameReturnsDataSet()
        {
            DataSet set = provider.GetRows("SELECT Name, Age FROM People", "people");
            Assert.Equal("people", set.DataSetName);
            Assert.Equal(new[] { "Ann 30", "Bob 40" }, set.Tables[0].Rows.Cast<DataRow>().Select(row => row["Name"] + " " + row["Age"]));
        }

        [Fact]
        public void ProviderGetRowsReaderReadsRows()
        {
            // The returned object is cast to IDataReader and closed by the using block. The DELETE
            // after it checks that the provider still executes and that reading removed neither
            // seed row.
            using (IDataReader reader = (IDataReader)provider.GetRowsReader("SELECT Name FROM People"))
            {
                Assert.True(reader.Read());
                Assert.Equal("Ann", reader.GetString(0));
                Assert.True(reader.Read());
                Assert.Equal("Bob", reader["Name"]);
                Assert.False(reader.Read());
            }
            Assert.Equal(2, provider.ExecCommand("DELETE FROM People"));
        }

        [Fact]
        public void ProviderCallsThatFailThrowTheDatabaseError()
        {
            // Each failing call must let a DbException through rather than return an empty result;
            // the final DELETE confirms that all four failures left the provider working and the
            // seed intact.
            Assert.ThrowsAny<DbException>(() => provider.ExecCommand("DELETE FROM Missing"));
            Assert.ThrowsAny<DbException>(() => provider.GetRows("SELECT * FROM Missing"));
            Assert.ThrowsAny<DbException>(() => provider.GetRows("SELECT * FROM Missing", "missing"));
            Assert.ThrowsAny<DbException>(() => provider.GetRowsReader("SELECT * FROM Missing"));
            Assert.Equal(2, provider.ExecCommand("DELETE FROM People"));
        }
    }
}
