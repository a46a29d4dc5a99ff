/*
 * Wraps a source and a target DBAccess connection and answers schema questions about them: whether
 * a table exists, a table's TABLEMC value, and queue priorities for table mappings. The object
 * list of each side is fetched once into a DataTable and fetched again only while that table has
 * no rows. Table creation goes to a TeldeZa.CreateTableFromDB that is built on first use and then
 * reused. The class also keeps field-info arrays by table ID and a set of reserved words. The
 * existence and creation methods lock on the instance; the other methods do not.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Data;
using LorlaLio.DBAccess;
using ETLWebInterface;
using LANBEREX.ETLDatabaseService;

namespace SyveNia
{
    public class CDBObjectOp
    {
        DBAccess dbAccess_Source =null;
        DBAccess dbAccess_Target=null;
        /// <summary>
        /// Cached object lists per side. An empty table counts as not loaded, so a database that
        /// lists no objects is queried again on every call.
        /// </summary>
        DataTable dtSourceDBTableObject;
        DataTable dtTargetDBTableObject;
        /// <summary>
        /// Searched linearly by table ID. Duplicates are allowed and the earliest entry wins.
        /// </summary>
        List<DataTableFeildInfo> curSQLTableFieldInfo;
        /// <summary>
        /// Null until the first FromDBAutoCreateDataTable call, then shared by both overloads.
        /// </summary>
        TeldeZa.CreateTableFromDB opDBCreateTable;
        /// <summary>
        /// Reserved words stored as both key and value. A Hashtable with the default comparer
        /// matches case-sensitively.
        /// </summary>
        Hashtable AccessKeyStr;
       
        public CDBObjectOp(DBAccess dbAccess_Source, DBAccess dbAccess_Target)
        {


            this.dbAccess_Source = dbAccess_Source;
            this.dbAccess_Target = dbAccess_Target;

            dtSourceDBTableObject = new DataTable();
            dtTargetDBTableObject = new DataTable();
            curSQLTableFieldInfo = new List<DataTableFeildInfo>();
            opDBCreateTable = null;
            AccessKeyStr = new Hashtable();
            // Fills the word set; it must run after the Hashtable exists.
            InitAccessKeyStr();
        }
        public bool  JugeSourceDBTableExist(string strTableName)
        {
            // Serializes cache filling and lookups among callers of the locked methods on this
            // instance.
            lock (this)
            {
            if (dtSourceDBTableObject.Rows.Count==0)
            {
                TeldeZa.DBTableInfo opDBControlDBTableInfo = new TeldeZa.DBTableInfo(dbAccess_Source);
                dtSourceDBTableObject = opDBControlDBTableInfo.GetAllObject();
            }

            string strFilter = "TABLENAME ='" + strTableName + "'";
            // Matches rows whose TABLENAME equals the given name; any match means the table
            // exists.
            DataRow[] curObjectRow = dtSourceDBTableObject.Select(strFilter);
            if (curObjectRow.Length == 0 ) return false; else return true;
            }
        }




        public bool JugeTargetDBTableExist(string strTableName)
        {
            lock (this)
            {
            if (dtTargetDBTableObject.Rows.Count == 0)
            {
                TeldeZa.DBTableInfo opDBControlDBTableInfo = new TeldeZa.DBTableInfo(dbAccess_Target);
                dtTargetDBTableObject = opDBControlDBTableInfo.GetAllObject();
            }
            // Returns false when the fetched list has no columns, because Select with a filter on
            // a missing TABLENAME column would throw.
            if (dtTargetDBTableObject.Columns.Count == 0)
            {
                return false;
            }
            string strFilter = "TABLENAME ='" + strTableName + "'";
            DataRow[] curObjectRow = dtTargetDBTableObject.Select(strFilter);
            if (curObjectRow.Length == 0) return false; else return true;
            }
        }


        public bool FromDBAutoCreateDataTable(string strTableName)
        {
            lock (this)
            {
            try
            {
                // Any exception from construction or creation is turned into false, so the caller
                // sees a failure and an exception the same way.
                if (opDBCreateTable == null) opDBCreateTable = new TeldeZa.CreateTableFromDB(dbAccess_Source, dbAccess_Target);
                bool bState = opDBCreateTable.CreateTable(strTableName);

                return bState;
            }
            catch (Exception)
            {
                return false;

            }
            }
        }

        public bool FromDBAutoCreateDataTable(string strTableName, DataTable dtTable)
        {
            lock (this)
            {
            // Renames the caller's own DataTable before its structure is used to create the table.
            // Unlike the other overload, exceptions propagate.
            dtTable.TableName = strTableName;

            if (opDBCreateTable == null) opDBCreateTable = new TeldeZa.CreateTableFromDB(dbAccess_Source, dbAccess_Target);
            bool bState = opDBCreateTable.CreateTableFromDataTableStuct(dtTable);

            return bState;
            }
        }

        /// <summary>
        /// Returns the field array of the first entry with this ID, or null when none matches.
        /// </summary>
        public FieldInfo[] GetDataTableFieldInfo(string strTableID)
        {
            FieldInfo[] curFieldInfo = null;
            foreach (DataTableFeildInfo curSQlFiled in curSQLTableFieldInfo)
            {
                if (curSQlFiled.strTableID == strTableID)
                {
                    curFieldInfo = curSQlFiled.curFieldInfo;
                    break;
                }
            }
            return curFieldInfo;

        }


        /// <summary>
        /// Appends without checking for an existing ID, so a later add for the same ID is never
        /// returned by GetDataTableFieldInfo.
        /// </summary>
        public void AddDataTableFeildInfo(string strTableID, FieldInfo[] curFieldInfo)
        {

            DataTableFeildInfo curFiled = new DataTableFeildInfo();
            curFiled.strTableID = strTableID;
            curFiled.curFieldInfo = curFieldInfo;
            curSQLTableFieldInfo.Add(curFiled);



        }

        /// <summary>
        /// True only when the target is OLEDB or Access and the exact string is in the set: "Index"
        /// gives true, "INDEX" gives false.
        /// </summary>
        public bool IsKeyStr(string curFiled)
        {
            if (dbAccess_Target.curDBKind != DBKind.OLEDB && dbAccess_Target.curDBKind != DBKind.Access)
            {
                return false;
            }
            if (AccessKeyStr.Contains(curFiled))
            {
                return true;
            }
            return false;
        }
        void InitAccessKeyStr()
        {
            // Guard against refilling, since Hashtable.Add throws on a duplicate key.
            if (AccessKeyStr.Count>0)
            {
            }
            else
            {
                 string strSQLStr = "Absolute,Action,Ado,Admin,Alias";
                string[] curKeyArry = strSQLStr.Split(',');
                foreach (string curStr in curKeyArry)
                {
                    AccessKeyStr.Add(curStr, curStr);
                }

                 strSQLStr = "BACKUP,begintrans,BINARY,BIT,BITMAP,Border";
                 curKeyArry = strSQLStr.Split(',');
                foreach (string curStr in curKeyArry)
                {
                    AccessKeyStr.Add(curStr, curStr);
                }
                 // Pieces are split on commas only and not trimmed, so keys such as "Cache " and "
                 // DSN" keep their spaces and are matched that way.
                 strSQLStr = "Cache ,Cells ,Char ,Check,CNTRlROWS ";
                 curKeyArry = strSQLStr.Split(',');
                foreach (string curStr in curKeyArry)
                {
                    AccessKeyStr.Add(curStr, curStr);
                }
                 strSQLStr = "Data ,Dma ,Dot, DSN,Encode,End,EQ,EXISTS,Fax,Ftp";
                 curKeyArry = strSQLStr.Split(',');
                foreach (string curStr in curKeyArry)
                {
                    AccessKeyStr.Add(curStr, curStr);
                }
                 strSQLStr = "GE,GROUP,GT,html,http,ID,IEEEBinary,IEEEDouble,IEEESingle,IN";
                 curKeyArry = strSQLStr.Split(',');
                foreach (string curStr in curKeyArry)
                {
                    AccessKeyStr.Add(curStr, curStr);
                }
                 strSQLStr = "Index,Init8bpp,Inner,Int,Ip,IsComplex, LE,Like,Limit,Link,Locale";
                 curKeyArry = strSQLStr.Split(',');
                foreach (string curStr in curKeyArry)
                {
                    AccessKeyStr.Add(curStr, curStr);
                }

            }
        }

        /// <summary>
        /// Returns the TABLEMC of the first matching object row, or an empty string when the
        /// table is not listed.
        /// </summary>
        public string GetTableMC(string strTableName, DataDirectionType curType)
        {

            // Placeholder; it is replaced by one side's cache.
            DataTable dt = new DataTable();
            if (curType ==DataDirectionType.Source)
            {

                if (dtSourceDBTableObject.Rows.Count == 0)
                {

                    // Fills the same cache through DataBaseSystemHelper instead of TeldeZa, so
                    // whichever method runs first decides the cached content for all methods.
                    dtSourceDBTableObject = DataBaseSystemHelper.GetAllObject(dbAccess_Source);
                }
                dt = dtSourceDBTableObject;
            }
            else
            {

                if (dtTargetDBTableObject.Rows.Count == 0)
                {
                    dtTargetDBTableObject = DataBaseSystemHelper.GetAllObject(dbAccess_Target);
                }
                dt = dtTargetDBTableObject;
            }

            string strFilter = "TABLENAME ='" + strTableName + "'";
            DataRow[] curObjectRow = dt.Select(strFilter);
            if (curObjectRow.Length ==0) return "";
            // Only the first matching row is read.
            string strTableComment = curObjectRow[0]["TABLEMC"].ToString();
            return strTableComment;

        }
        /// <summary>
        /// Sets TaskTablePriority on the mappings from the table order the database reports. A
        /// single mapping always gets Normal, even when disabled. Otherwise, enabled mappings found
        /// in the order dictionary get a priority from their order, enabled ones missing from it
        /// get Low, and disabled ones are left unchanged.
        /// </summary>
        public void OpTablePriority(TableMappingConfig curTableMappingConfig)
        {
            //处理表的优先级顺序。
            if (curTableMappingConfig.TableMappingList.Count==1)
            {
                curTableMappingConfig.TableMappingList[0].TaskTablePriority = QueuePriority.Normal;
            }
            else
            {
            Dictionary<string, int> curTableOrderDic = null;
            List<string> curTableList = new List<string>();
            string strTabelName = "";
            foreach (TableMapping curTable in curTableMappingConfig.TableMappingList)
            {
                if (!curTable.Enable)
                {
                    continue;
                }
                // The target name is preferred and the source name is the fallback, both
                // upper-cased and trimmed. The second loop builds keys the same way so that they
                // match the dictionary.
                strTabelName = curTable.TaskTargetTableConfig.TargetTableName.ToUpper().Trim();
                if (String.IsNullOrEmpty(strTabelName) )
                {
                    strTabelName = curTable.TaskSourceTableConfig.SourceTableName.ToUpper().Trim();
                }
           
                curTableList.Add(strTabelName);
                
            }

            // The order comes from the target connection when one is present, otherwise from the
            // source.
            if (dbAccess_Target != null)
            {
                TeldeZa.DBTableInfo curDBTableInfo = new TeldeZa.DBTableInfo(dbAccess_Target);
                curTableOrderDic = curDBTableInfo.GetTableOrder(curTableList);
            }
            else
            {
                TeldeZa.DBTableInfo curDBTableInfo = new TeldeZa.DBTableInfo(dbAccess_Source);
                curTableOrderDic = curDBTableInfo.GetTableOrder(curTableList);
            }
    

                        string strTabelName_t= "";
            int iTableOrder;
            QueuePriority curTableQueuePriority= QueuePriority.Normal;
            foreach (TableMapping curTable in curTableMappingConfig.TableMappingList)
            {
                if (!curTable.Enable)
                {
                    continue;
                }
                strTabelName_t  = curTable.TaskTargetTableConfig.TargetTableName.ToUpper().Trim();
                if (String.IsNullOrEmpty(strTabelName_t))
                {
                    strTabelName_t  = curTable.TaskSourceTableConfig.SourceTableName.ToUpper().Trim();
                }


                // A name the order lookup did not return gets Low, for example a table absent from
                // the database.
                if (!curTableOrderDic.ContainsKey(strTabelName_t))
                {

                    curTable.TaskTablePriority = QueuePriority.Low;
                    continue;
                }

                iTableOrder = curTableOrderDic[strTabelName_t];
                // Order 1 maps to High, 2 to Normal, and 3 or anything else to Low;
                // for example, order 5 gets Low.
                switch (iTableOrder)
                {
                    case 1:
                        curTableQueuePriority = QueuePriority.High;
                        break;
                    case 2:
                        curTableQueuePriority = QueuePriority.Normal;
                        break;
                    case 3:
                        curTableQueuePriority = QueuePriority.Low;
                        break;
                    default:
                        curTableQueuePriority = QueuePriority.Low;
                        break;
                }
                // A table with order 1 ends up High.
                curTable.TaskTablePriority = curTableQueuePriority;

            }

            


        }
    }


     
    }

    /// <summary>
    /// Pairs a table ID with its field-info array. The defaults are an empty ID and a null array.
    /// </summary>
    public class DataTableFeildInfo
    {
        public string strTableID;
        public FieldInfo[] curFieldInfo;
        public DataTableFeildInfo() 
        {
            strTableID = "";
            curFieldInfo = null;
        }
    }
}
