/*
 * Builds the program's fixed catalogue of SQL dialect settings and an empty database gate list
 * once, in the static constructor, and hands out those same two list objects through read-only
 * properties. Because every caller gets the shared instances, anything added to or removed from
 * them is seen program-wide.
 */
using Korzh.EasyQuery;
using Korzh.EasyQuery.Db;

namespace Korzh.EasyQueryBuilder
{
	internal static class DbInit
	{
		#region Fields

        /// <summary>
        /// Starts empty here and gets no entries in this class.
        /// </summary>
        private static DbGateList dbGates;
        private static SqlDialectList sqlDialects;

		#endregion

        /// <summary>
        /// Runs once, before the first use of either property, so callers never see the lists
        /// unfilled.
        /// </summary>
        static DbInit()
		{
            dbGates = new DbGateList();
            sqlDialects = new SqlDialectList();
            
            #region SqlDialects
			
            // One local is reused: each block makes a new SqlDialect, sets it, then adds it,
            // giving list order ANSI SQL, MS SQL, Access, Oracle, MySQL (indices 0 to 4).
            SqlDialect dialect = new SqlDialect();

            dialect.Name = "ANSI SQL";
            dialect.SqlSyntax = SqlSyntax.SQL2;
            dialect.DateFormat = "yyyy-MM-dd";
            dialect.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            dialect.QuoteTime = true;
            dialect.QuoteBool = false;
            dialect.SqlQuote1= '\"';
            dialect.SqlQuote2= '\"';
            dialect.TrueValue = "true";
            dialect.FalseValue = "false";
            sqlDialects.Add(dialect);
 
            dialect = new SqlDialect();
            dialect.Name = "MS SQL";
            dialect.SqlSyntax = SqlSyntax.SQL2;
            dialect.DateFormat = "yyyy-MM-dd";
            dialect.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            dialect.QuoteTime = true;
            dialect.QuoteBool = false;
            dialect.SqlQuote1 = '\"';
            dialect.SqlQuote2 = '\"';
            dialect.TrueValue = "1";
            dialect.FalseValue = "0";
            sqlDialects.Add(dialect);

            dialect = new SqlDialect();
            dialect.Name = "Access";
            dialect.SqlSyntax = SqlSyntax.SQL2;
            // Access date and time formats wrap the value in '#' characters, and QuoteTime is
            // false.
            dialect.DateFormat = "#yyyy-MM-dd#";
            dialect.DateTimeFormat = "#yyyy-MM-dd HH:mm:ss#";
            dialect.EscapeSymbol = "";
            dialect.QuoteBool = false;
            dialect.QuoteColumnAlias = false;
            dialect.QuoteTime = false;
            // Access quotes identifiers with square brackets instead of double quotes.
            dialect.SqlQuote1 = '[';
            dialect.SqlQuote2 = ']';
            dialect.TimeFormat = "#HH:mm:ss#";
            dialect.WildSymbol = '%';
            sqlDialects.Add(dialect);

            dialect = new SqlDialect();
            dialect.SqlSyntax = SqlSyntax.Oracle;
            dialect.Name = "Oracle";
            // Oracle date values are written inside a TO_DATE call text rather than as a plain
            // quoted string.
            dialect.DateFormat = "TO_DATE('yyyy-MM-dd', '\"YYYY-MM-DD\"')";
            dialect.DateTimeFormat = "TO_DATE('yyyy-MM-dd HH:mm:ss', '\"YYYY-MM-DD HH24:MI:SS\"')";
            dialect.QuoteTime = false;
            dialect.QuoteBool = false;
            dialect.SqlQuote1 = '\"';
            dialect.SqlQuote2 = '\"';
            dialect.TrueValue = "1";
            dialect.FalseValue = "0";
            sqlDialects.Add(dialect);

            dialect = new SqlDialect();
            // Unlike the others, MySQL sets no TrueValue or FalseValue, so it keeps SqlDialect's
            // own defaults for those.
            dialect.Name = "MySQL";
            dialect.SqlSyntax = SqlSyntax.SQL2;
            dialect.DateFormat = "yyyy-MM-dd";
            dialect.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            dialect.QuoteTime = true;
            dialect.QuoteBool = false;
            dialect.SqlQuote1 = '\"';
            dialect.SqlQuote2 = '\"';
            sqlDialects.Add(dialect);
            
            #endregion
		}

		public static DbGateList DbGates
		{
			get { return dbGates; }
		}

		public static SqlDialectList SqlDialects
		{
			get { return sqlDialects; }
		}
	}
}
