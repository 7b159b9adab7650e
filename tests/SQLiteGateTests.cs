/*
 * Runs the SQLite gate against a fresh database file for each test. xUnit creates a new instance
 * of the class for each test: the constructor connects, then creates and fills a Customers table,
 * and Dispose disconnects and deletes the file. The tests check table and field listing, type and
 * size mapping, reading fields from a SELECT, adapter fills and disconnecting.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using Korzh.EasyQuery;
using Korzh.EasyQuery.Db;
using Korzh.EasyQuery.Db.SQLite;
using Xunit;

namespace Tests
{
    public class SQLiteGateTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db");
        private readonly SQLiteGate gate = new SQLiteGate();

        public SQLiteGateTests()
        {
            gate.ConnectionString = "Data Source=" + file;
            // Connected must be set before gate.Connection is used, because the setter assembles
            // the connection string and connects.
            gate.Connected = true;
            using (DbCommand cmd = gate.Connection.CreateCommand())
            {
                // Since is left NULL in both rows; only its declared type matters, and the field
                // test expects it to map to DateTime.
                cmd.CommandText = "CREATE TABLE Customers (Id INT, Name VARCHAR(50), Note TEXT, Since DATETIMEOFFSET);" +
                    "INSERT INTO Customers (Id, Name, Note) VALUES (1, 'Ann', 'first'), (2, 'Bob', NULL);";
                cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            // The gate disconnects before the file is deleted, because an open connection can keep
            // the file in use.
            gate.Connected = false;
            File.Delete(file);
        }

        [Fact]
        public void ListsTheTable()
        {
            DbTableInfoList tables = new DbTableInfoList();
            gate.GetTables("", "", tables);
            DbTableInfo table = Assert.Single(tables);
            Assert.Equal("Customers", table.TableName);
            Assert.Equal("", table.SchemaName);
        }

        [Fact]
        public void ListsTheFieldsWithSizeAndType()
        {
            DbFieldInfoList fields = new DbFieldInfoList();
            gate.GetFields("", "", "Customers", fields);
            Assert.Equal(new[] { "Id", "Name", "Note", "Since" }, fields.Select(f => f.Name));
            Assert.Equal(DataType.Integer, fields[0].FieldType);
            Assert.Equal(50, fields[1].Size);
            Assert.Equal(DataType.String, fields[1].FieldType);
            // TEXT carries no length, so Size is 0 and the type maps to Memo.
            Assert.Equal(0, fields[2].Size);
            Assert.Equal(DataType.Memo, fields[2].FieldType);
            Assert.Equal(DataType.DateTime, fields[3].FieldType);
        }

        [Fact]
        public void FieldsOfASelectMapTypesAsGetFieldsDoes()
        {
            DbFieldInfoList fields = new DbFieldInfoList();
            gate.GetFieldsBySQL("SELECT Name, Id + 1 AS Next FROM Customers", fields);
            Assert.Equal(new[] { "Name", "Next" }, fields.Select(f => f.Name));
            Assert.Equal(DataType.String, fields[0].FieldType);
            // An expression column has no declared type, so it maps to Unknown.
            Assert.Equal(DataType.Unknown, fields[1].FieldType);
        }

        [Fact]
        public void AdapterFillsTheRows()
        {
            DataTable table = new DataTable();
            gate.GetDataAdapter("SELECT Name FROM Customers ORDER BY Id").Fill(table);
            Assert.Equal(new[] { "Ann", "Bob" }, table.Rows.Cast<DataRow>().Select(r => (string)r["Name"]));
        }

        [Fact]
        public void SettingConnectedToFalseClosesTheConnection()
        {
            gate.Connected = false;
            Assert.False(gate.Connected);
            // Checks the underlying connection object, not just the gate's own flag.
            Assert.Equal(ConnectionState.Closed, gate.Connection.State);
        }
    }
}
