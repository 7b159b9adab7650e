namespace Korzh.EasyQuery
{
    /// <summary>
    /// The kinds of value that a field holds, whatever the database calls them.
    /// </summary>
    public enum DataType
    {
        Unknown,
        String,
        WideString,
        Memo,
        Integer16,
        Integer,
        Integer64,
        Boolean,
        Currency,
        BigDecimal,
        Date,
        DateTime,
        Time,
        Blob
    }
}
