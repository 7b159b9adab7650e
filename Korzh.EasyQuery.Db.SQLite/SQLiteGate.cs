/*
 * Connects a generic DbGate to SQLite through one SQLiteConnection, which is created in the
 * constructor and used by every query here. SetConnected copies finalConnectionString onto that
 * connection before opening it, and AssembleConnectionString returns ConnectionString unchanged.
 * CoreGetTables, CoreGetFields and CoreGetFieldsBySQL each clear their output list and call
 * CoreCheckConnection before querying. Tables and columns come from the ADO.NET GetSchema
 * collections, while the columns of an arbitrary query come from a schema-only reader. Type names
 * from both sources become DataType values through a static lookup table that is filled once per
 * process.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Collections;
using Korzh.EasyQuery;

namespace Korzh.EasyQuery.Db.SQLite
{
    public class SQLiteGate: DbGate
    {
        /// <summary>
        /// Assigned only in the constructor and never replaced in this class, so the gate holds one
        /// connection for its whole life.
        /// </summary>
        private SQLiteConnection connection;
        public override string GetName()
        {
            return "SQLite";
        }

        public DbConnection Connection
        {
            get { return connection; }
        }

        protected override DbConnection GetConnection()
        {
            return connection;
        }

        /// <summary>
        /// Reads the live state, so a connection that was closed by other code counts as
        /// disconnected.
        /// </summary>
        protected override bool GetConnected()
        {
            return Connection.State == ConnectionState.Open;
        }

        /// <summary>
        /// Throws only when the connection is null and otherwise marks the gate as connected. The
        /// listing methods call it before they query.
        /// </summary>
        protected override void CoreCheckConnection()
        {
            if (Connection == null)
                throw new System.Exception("Connection is null");
            Connected = true;
        }

        /// <summary>
        /// Takes the table name from the third column of each row and pairs it with the caller's
        /// schemaName and an empty catalog. Unlike CoreGetTables, it adds to the list without
        /// clearing it and without calling CoreCheckConnection.
        /// </summary>
        private void CoreGetTablesByReader(string dbName, string schemaName, DbTableInfoList tables)
        {
            var cmd = connection.CreateCommand();
            cmd.CommandText = "SELECT * FROM INFORMATION_SCHEMA.TABLES";
            var rdr = cmd.ExecuteReader();
            while (rdr.Read())
            {
                string tableName = (string)rdr[2];
                tables.Add(new DbTableInfo("", schemaName, tableName));
            }
        }

        protected override void CoreGetTables(string dbName, string schemaName, DbTableInfoList tables)
        {
            tables.Clear();
            CoreCheckConnection();
            // GetSchema restriction slots are catalog, schema and table in that order, and a null
            // slot means no filter. Null or empty names are left null, so they list everything.
            string[] restrictions = new string[3];
            if (!String.IsNullOrEmpty(dbName))
                restrictions[0] = dbName;
            if (!String.IsNullOrEmpty(schemaName))
                restrictions[1] = schemaName;

            DataTable dt = connection.GetSchema("TABLES", restrictions);
            foreach (DataRow row in dt.Rows)
            {
                string curSchemaName = "";
                object tableSchema = row["TABLE_SCHEMA"];
                // A missing value in a DataRow is DBNull rather than null, and its ToString gives
                // an empty string.
                if (tableSchema != null)
                    curSchemaName = tableSchema.ToString();
                string tableType = (string)row["TABLE_TYPE"];
                string curTableName = (string)row["TABLE_NAME"];
                // The case-insensitive match keeps rows typed "TABLE" or "view" and drops other
                // kinds, such as system tables.
                if (String.Compare(tableType, "table", true) == 0 || String.Compare(tableType, "view", true) == 0)
                    tables.Add(new DbTableInfo("", curSchemaName, curTableName));
            }
        }

        protected override void CoreGetFields(string dbName, string schemaName, string tableName, DbFieldInfoList fields)
        {
            fields.Clear();
            CoreCheckConnection();
            string[] restrictions = new string[4];
            if (!String.IsNullOrEmpty(dbName))
                restrictions[0] = dbName;
            if (!String.IsNullOrEmpty(schemaName))
                restrictions[1] = schemaName;
            // The table slot is always set. If tableName is null, columns of every table come
            // back.
            restrictions[2] = tableName;
            DataTable dt = Connection.GetSchema("COLUMNS", restrictions);

            foreach (DataRow row in dt.Rows)
            {
                object value;
                
                DbFieldInfo fieldInfo = new DbFieldInfo();
                fieldInfo.Name = (string)row["COLUMN_NAME"];
                value = row["CHARACTER_MAXIMUM_LENGTH"];
                // A DBNull length gives "" here, so Size keeps its default.
                if (value != null)
                {
                    string fieldSize = value.ToString();
                    if (fieldSize != "")
                        fieldInfo.Size = long.Parse(fieldSize);
                    // Lengths above 65535 are stored as 0. For example, 2147483647 becomes 0,
                    // while 255 is kept.
                    if (fieldInfo.Size > 65535 )
                        fieldInfo.Size = 0;
                }

                value = row["DATA_TYPE"];
                if (value != null)
                {
                    string sqlType = value.ToString();
                    if (sqlType != "")
                        fieldInfo.FieldType = GetDataTypeBySqlType(sqlType);
                }
                
                fields.Add(fieldInfo);
            }
        }

        protected override void SetConnected(bool connected) 
        {
            if (connected)
            {
                // The string is applied just before opening, so changes made to
                // finalConnectionString while closed take effect on the next open.
                Connection.ConnectionString = finalConnectionString;
                Connection.Open();
            }
            else
            {
                Connection.Close();
            } 
        }

        public SQLiteGate()
            : base()
        {
            connection = new SQLiteConnection();
        }

        public override DbDataAdapter GetDataAdapter(string sqlText)
        {
            return new SQLiteDataAdapter(sqlText, connection);
        }

        protected override string AssembleConnectionString()
        {
            return ConnectionString;
        }

        protected override void CoreGetFieldsBySQL(string sql, DbFieldInfoList fields)
        {
            fields.Clear();
            CoreCheckConnection();

            SQLiteCommand cmd = new SQLiteCommand(sql, connection);

            // SchemaOnly returns column metadata without fetching rows.
            SQLiteDataReader reader = cmd.ExecuteReader(CommandBehavior.SchemaOnly);
            DataTable scTable = reader.GetSchemaTable();

            foreach (DataRow row in scTable.Rows)
            {
                DbFieldInfo fieldInfo = new DbFieldInfo();
                fieldInfo.Name = (string)row["ColumnName"];
                // This is an unboxing cast, so it needs ColumnSize to be a boxed int.
                fieldInfo.Size = (int)row["ColumnSize"];

                fieldInfo.FieldType = GetDataTypeBySqlType(row["DataTypeName"].ToString());

                fields.Add(fieldInfo);
            }
            // The reader is closed only after every schema row has been copied.
            reader.Close();
        }

        private static Hashtable typeMap;
        /// <summary>
        /// Runs once, before the type is first used. Hashtable.Add throws on a duplicate key, so
        /// each name must appear once and in lower case to match the lookup.
        /// </summary>
        static SQLiteGate()
        {
            typeMap = new Hashtable();
            typeMap.Add("bigint", DataType.Integer64);
            typeMap.Add("numeric", DataType.Currency);
            typeMap.Add("bit", DataType.Boolean);
            typeMap.Add("smallint", DataType.Integer16);
            typeMap.Add("decimal", DataType.BigDecimal);
            typeMap.Add("smallmoney", DataType.BigDecimal);
            typeMap.Add("int", DataType.Integer);
            typeMap.Add("tinyint", DataType.Integer16);
            typeMap.Add("money", DataType.BigDecimal);
            typeMap.Add("float", DataType.Currency);
            typeMap.Add("real", DataType.Currency);
            typeMap.Add("date", DataType.Date);
            typeMap.Add("datetimeoffset", DataType.DateTime);
            typeMap.Add("datetime", DataType.DateTime);
            typeMap.Add("datetime2", DataType.DateTime);
            typeMap.Add("smalldatetime", DataType.DateTime);
            typeMap.Add("timestamp", DataType.DateTime);
            typeMap.Add("time", DataType.Time);
            typeMap.Add("char", DataType.String);
            typeMap.Add("varchar", DataType.String);
            typeMap.Add("text", DataType.Memo);
            typeMap.Add("nchar", DataType.WideString);
            typeMap.Add("nvarchar", DataType.WideString);
            typeMap.Add("ntext", DataType.Memo);
            typeMap.Add("binary", DataType.Blob);
            typeMap.Add("varbinary", DataType.Blob);
        }

        protected DataType GetDataTypeBySqlType(string sqlType)
        {
            // A missing key gives null from Hashtable rather than throwing, so unmapped names
            // become Unknown. The name is lower-cased first, as the keys are, so "VARCHAR" maps as
            // "varchar" does, while "INTEGER" or "varchar(50)" still map to Unknown.
            object obDataType = typeMap[sqlType.ToLowerInvariant()];
            if (obDataType == null)
                return DataType.Unknown;
            return (DataType)obDataType;
        }

    }
}
