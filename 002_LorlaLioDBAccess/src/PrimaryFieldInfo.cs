/*
 * Serializable record for one primary key field, holding its name, value, type name and the
 * HeadStr and EndStr strings, all starting empty.
 */
using System;

namespace LorlaLio.DBAccess
{
    [Serializable]
    public class PrimaryFieldInfo
    {
        public String FieldName;
        public String HeadStr;
        public String EndStr;
        public String Value;

        public String TypeName;

        public PrimaryFieldInfo()
        {
            FieldName = "";
            HeadStr = "";
            EndStr = "";
            Value = "";
            TypeName = "";
        }
    }
}
