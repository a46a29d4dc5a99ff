using System;

namespace ETLWebInterface
{
    /// <summary>
    /// ETL程序经Remoting对外提供的任务运行信息接口
    /// </summary>
    public interface IGetETLTaskRunInfo
    {
        string TestConn();
    }

    /// <summary>
    /// 任务运行信息（经Remoting按值返回）
    /// </summary>
    [Serializable]
    public class TaskRunInfo
    {
    }
}
