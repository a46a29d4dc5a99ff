/*
 * Holds the count query and the data query text for a repair pass. It also holds one StringBuilder
 * and one Hashtable for each target primary key field, kept at the same list index.
 */
using System.Collections.Generic;
using System.Text;
using System.Collections;
namespace SyveNia
{
    /// <summary>
    /// 修复查询语句 专用
    /// </summary>
    public class FixQuerySql
    {
        public string strQueryCountSql;//查询源中有多少符合条件的数据需要修复
        public string strQuerySql;//查询源数据的SQL语句
        public List<StringBuilder> listFiledInStrList;
        public List<Hashtable> listFiledInHashList;//存储主键
        /// <summary>
        /// 构造函数 有几个主键就构造几个对应的StringBuilder
        /// </summary>
        public FixQuerySql(CNeedSaveDataBlock curDataBlock)
        {
            this.strQueryCountSql = "";
            this.strQuerySql = "";
            listFiledInStrList = new List<StringBuilder>();
            listFiledInHashList = new List<Hashtable>(); 
            // Index i in both lists matches field i of PrimaryFieldList; with no primary key
            // fields both lists stay empty.
            for (int i = 0; i < curDataBlock.targetTablePrimaryInfo.PrimaryFieldList.Count; i++)
            {
                StringBuilder curStrBuid = new StringBuilder();
                listFiledInStrList.Add(curStrBuid);
                Hashtable curhash = new Hashtable();
                listFiledInHashList.Add(curhash);//重复主键过滤
            }
        }
    }
}
