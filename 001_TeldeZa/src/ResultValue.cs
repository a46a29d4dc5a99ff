using System;
using System.Data;

namespace TeldeZa
{
    /// <summary>
    /// 函数或者过程的结果值的结构
    /// </summary>
    [Serializable]
    public struct ResultValue
    {
        //如果函数或者过程返回的是数据集，那么dataset属性将捕获数据集
        public DataSet dataset;
        //操作是否成功
        public bool Success;
        //失败原因描述
        public string FailureReason;
        //离线状态下自动管理系统（同步、下载、升级等）处理在线
        public bool OFFLineAutoManage; 
    }
}
