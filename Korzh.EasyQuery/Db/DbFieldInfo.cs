/*
 * Holds one database column's name, size and mapped data type, with a list type that the gate's
 * field methods fill.
 */
using System.Collections.Generic;

namespace Korzh.EasyQuery.Db
{
    public class DbFieldInfo
    {
        public string Name { get; set; }
        public long Size { get; set; }
        public DataType FieldType { get; set; }
    }

    public class DbFieldInfoList : List<DbFieldInfo>
    {
    }
}
