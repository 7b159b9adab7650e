/*
 * Provides the base for database gates, in which each public member calls a protected abstract
 * hook that a concrete gate implements. Setting Connected to true first builds
 * finalConnectionString from AssembleConnectionString and then calls SetConnected(true), so a
 * subclass opens with the assembled string. Setting it to false closes only when GetConnected
 * reports an open connection. GetTables, GetFields and GetFieldsBySQL pass straight to their Core
 * methods, which add to the list the caller supplies.
 */
using System.Collections.Generic;
using System.Data.Common;

namespace Korzh.EasyQuery.Db
{
    /// <summary>
    /// A gate to one kind of database: it opens and closes the connection and reads the tables
    /// and fields that a query can use.
    /// </summary>
    public abstract class DbGate
    {
        /// <summary>
        /// Rebuilt each time Connected goes from off to on; disconnecting leaves the last value in
        /// place.
        /// </summary>
        protected string finalConnectionString;

        public string ConnectionString { get; set; }

        public bool Connected
        {
            get { return GetConnected(); }
            set
            {
                // Both branches check the current state, so setting the same value twice does
                // nothing.
                if (value && !GetConnected())
                {
                    finalConnectionString = AssembleConnectionString();
                    SetConnected(true);
                }
                else if (!value && GetConnected())
                {
                    SetConnected(false);
                }
            }
        }

        public abstract string GetName();

        public abstract DbDataAdapter GetDataAdapter(string sqlText);

        protected abstract DbConnection GetConnection();

        protected abstract bool GetConnected();

        protected abstract void SetConnected(bool connected);

        protected abstract string AssembleConnectionString();

        protected abstract void CoreCheckConnection();

        protected abstract void CoreGetTables(string dbName, string schemaName, DbTableInfoList tables);

        protected abstract void CoreGetFields(string dbName, string schemaName, string tableName, DbFieldInfoList fields);

        protected abstract void CoreGetFieldsBySQL(string sql, DbFieldInfoList fields);

        public void GetTables(string dbName, string schemaName, DbTableInfoList tables)
        {
            CoreGetTables(dbName, schemaName, tables);
        }

        public void GetFields(string dbName, string schemaName, string tableName, DbFieldInfoList fields)
        {
            CoreGetFields(dbName, schemaName, tableName, fields);
        }

        public void GetFieldsBySQL(string sql, DbFieldInfoList fields)
        {
            CoreGetFieldsBySQL(sql, fields);
        }
    }

    public class DbGateList : List<DbGate>
    {
    }
}
