/*
 * Serializable pairing of a table name with its PrimaryFieldInfo entries; both start empty rather
 * than null.
 */
using System;
using System.Collections.Generic;

namespace LorlaLio.DBAccess
{
    [Serializable]
    public class TablePrimaryInfo
    {
        public List<PrimaryFieldInfo> PrimaryFieldList;
        public String TableName;


        public TablePrimaryInfo()
        {
            PrimaryFieldList = new List<PrimaryFieldInfo>();
            TableName = "";
        }
    }
}
