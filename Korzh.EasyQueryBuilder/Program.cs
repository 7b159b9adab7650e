/*
 * Registers the SQLite gate, then prints every gate, dialect and stored connection with its
 * queries to the console before showing the about box. The model folder comes from the first
 * argument, or defaults to Models relative to the working directory.
 */
using System;
using System.Windows.Forms;
using Korzh.EasyQuery;
using Korzh.EasyQuery.Db;
using Korzh.EasyQuery.Db.SQLite;

namespace Korzh.EasyQueryBuilder
{
    internal static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            DbInit.DbGates.Add(new SQLiteGate());
            string modelPath = args.Length > 0 ? args[0] : "Models";

            foreach (DbGate gate in DbInit.DbGates)
                Console.WriteLine("Gate: " + gate.GetName());
            foreach (SqlDialect dialect in DbInit.SqlDialects)
                Console.WriteLine("Dialect: " + dialect.Name);
            foreach (string connection in Storage.GetConnectionList(modelPath))
                Console.WriteLine("Connection: " + connection + ": " + String.Join(", ", Storage.GetQueryList(modelPath, connection)));

            Application.Run(new AboutBox());
        }
    }
}
