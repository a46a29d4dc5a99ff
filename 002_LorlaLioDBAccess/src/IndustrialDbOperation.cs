using System;
using System.Collections.Generic;
using System.Data;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// 工业数据库变量数据变化回调
    /// </summary>
    /// <param name="p_IndustrialOnDataRec">变化的变量数据记录</param>
    public delegate void IndustrialOnDataChange(List<TagDataRecord> p_IndustrialOnDataRec);

    /// <summary>
    /// 工业数据库连接信息
    /// </summary>
    [Serializable]
    public class IndustrialDbConnInfo
    {
        public string UserName = "";
        public string UserPwd = "";
        public string ServerIp = "";
        public string Port = "";
    }

    /// <summary>
    /// 订阅变量项
    /// </summary>
    public struct SubscribeDataItem
    {
        public string TagName;
        public bool Subscribe;
        public int MinimumElapsedTime;
    }

    /// <summary>
    /// 工业数据库引擎插件约定：插件程序集（引擎名DBAccess.dll）中的“引擎名DBAccess.引擎名DbOperation”继承此类
    /// </summary>
    public abstract class IndustrialDbOperation
    {
        /// <summary>
        /// 连接信息
        /// </summary>
        public IndustrialDbConnInfo ConnInfo { get; set; }

        /// <summary>
        /// 是否已连接
        /// </summary>
        public abstract bool Connected { get; }

        /// <summary>
        /// 订阅的变量数据变化事件
        /// </summary>
        public event IndustrialOnDataChange IndustrialOnDataChangeEvent;

        /// <summary>
        /// 由插件在订阅的变量变化时调用
        /// </summary>
        protected void OnDataChange(List<TagDataRecord> p_IndustrialOnDataRec)
        {
            IndustrialOnDataChange handler = IndustrialOnDataChangeEvent;
            if (handler != null)
                handler(p_IndustrialOnDataRec);
        }

        public abstract void OpenConnection();
        public abstract void CloseConnection();
        public abstract void ExecSql(string sql);
        public abstract void GetDataTable(string sql, ref DataTable result);
        public abstract TagDataRecord ReadTagDataRecord(string tagName);
        public abstract void SubscribeDataChange(List<SubscribeDataItem> lstSubscribeDataItem);
        public abstract void SaveDateTable(DataTable dtTable, string TableName);
    }
}
