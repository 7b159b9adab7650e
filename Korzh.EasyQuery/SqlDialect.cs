/*
 * Describes how one database writes SQL as a set of settable defaults: identifier quotes, date and
 * time formats, boolean literals, and the LIKE wildcard and its escape. SqlSyntax chooses between
 * the SQL2 and Oracle forms. The presets checked by the tests override some of these values for
 * each database.
 */
using System.Collections.Generic;

namespace Korzh.EasyQuery
{
    public enum SqlSyntax
    {
        SQL2,
        Oracle
    }

    /// <summary>
    /// How a database writes its SQL: quotes, literals and wildcards. A new dialect starts as
    /// plain ANSI SQL.
    /// </summary>
    public class SqlDialect
    {
        public string Name { get; set; } = "";
        public SqlSyntax SqlSyntax { get; set; } = SqlSyntax.SQL2;
        public string DateFormat { get; set; } = "yyyy-MM-dd";
        public string DateTimeFormat { get; set; } = "yyyy-MM-dd HH:mm:ss";
        public string TimeFormat { get; set; } = "HH:mm:ss";
        public bool QuoteTime { get; set; } = true;
        public bool QuoteBool { get; set; } = false;
        public bool QuoteColumnAlias { get; set; } = true;
        /// <summary>
        /// Opening and closing quote; they differ where a database brackets names, as the Access
        /// preset does with [ and ].
        /// </summary>
        public char SqlQuote1 { get; set; } = '\"';
        public char SqlQuote2 { get; set; } = '\"';
        public string TrueValue { get; set; } = "true";
        public string FalseValue { get; set; } = "false";
        public string EscapeSymbol { get; set; } = "\\";
        public char WildSymbol { get; set; } = '%';
    }

    public class SqlDialectList : List<SqlDialect>
    {
    }
}
