/*
 * Holds the database, schema and table name of one table, fixed at construction and exposed
 * through read-only properties, with a list type that GetTables fills.
 */
using System.Collections.Generic;

namespace Korzh.EasyQuery.Db
{
    public class DbTableInfo
    {
        private string dbName;
        private string schemaName;
        private string tableName;

        /// <summary>
        /// Any part may be empty; the SQLite gate tests expect an empty SchemaName.
        /// </summary>
        public DbTableInfo(string dbName, string schemaName, string tableName)
        {
            this.dbName = dbName;
            this.schemaName = schemaName;
            this.tableName = tableName;
        }

        public string DbName
        {
            get { return dbName; }
        }

        public string SchemaName
        {
            get { return schemaName; }
        }

        public string TableName
        {
            get { return tableName; }
        }
    }

    public class DbTableInfoList : List<DbTableInfo>
    {
    }
}
