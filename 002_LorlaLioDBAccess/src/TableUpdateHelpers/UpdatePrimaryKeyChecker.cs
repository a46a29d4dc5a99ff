/*
 * Finds the primary key of a DataTable that is to be written back through DBAccess, and checks it
 * before an update. CheckPrimaryKeys asks a UserSqlUpdateTableOpClass for the key list and falls
 * back to InitDICTPrimary when that list is empty. It then runs the CheckParimary test. On success
 * the keys are copied to PrimaryKeys; otherwise a message is stored in errMsg.
 */
#region using

using System.Data;
using System.Windows.Forms;
using LorlaLio.DBAccess;

#endregion

namespace TableUpdateHelpers
{
    internal class UpdatePrimaryKeyChecker
    {
        #region 属性
        //数据库操作类实例
        private DBAccess dbAccess;

        //插入更新语句的数据表
        private System.Data.DataTable dataTable;

        //更新的目标表名
        private string targetTableName;

        //插入更新语句的数据表的主键
        public string[] PrimaryKeys;

        //错误信息
        private string errMsg;
        #endregion

        #region 方法

        //构造函数
        public UpdatePrimaryKeyChecker(DBAccess access, System.Data.DataTable table)
        {
            dataTable = null;
            targetTableName = "";
            PrimaryKeys = null;
            errMsg = "";

            dbAccess = access;
            dataTable = table;
            // The target name defaults to the DataTable's own name; the other constructor takes it
            // separately.
            targetTableName = table.TableName;
        }

        //构造函数
        public UpdatePrimaryKeyChecker(DBAccess access, System.Data.DataTable table, string tableName)
        {
            dataTable = null;
            targetTableName = "";
            PrimaryKeys = null;
            errMsg = "";

            dbAccess = access;
            dataTable = table;
            targetTableName = tableName;
        }

        //唯一对外方法，获取并校验数据表的主键信息
        public bool CheckPrimaryKeys()
        {
            UserSqlUpdateTableOpClass opClass = new UserSqlUpdateTableOpClass(dataTable, dbAccess);

            opClass.InitPrimaryList();

            if (opClass.PrimaryList == null || opClass.PrimaryList.Length == 0)
            {
                // The fallback is given dataTable.TableName even when a separate target name was
                // passed; targetTableName appears only in the error text.
                opClass.InitDICTPrimary(dataTable.TableName);
            }

            if (opClass.PrimaryList == null || opClass.PrimaryList.Length == 0)
            {
                errMsg = "表：" + targetTableName + "获取主键信息失败，无法更新！";
                return false;
            }

            if (!opClass.CheckParimary())
            {
                errMsg = opClass.ErrMsg;
                return false;
            }

            // Set only on success; after a false result PrimaryKeys keeps its earlier value, null
            // on a fresh instance.
            PrimaryKeys = opClass.PrimaryList;

            return true;
        }
        #endregion
    }

}
