/*
 * Exposes task-run queries and commands to remoting clients through the IGetETLTaskRunInfo
 * interface. Of its methods, only TestConn builds a reply from data: a connection message stamped
 * with the local time. The run-info table comes either fresh from the parameterless constructor
 * or, by reference, from the caller of the second constructor.
 */
using System;
using System.Collections;
using LorlaLio.DBAccess;
using System.Runtime.CompilerServices;
using ETLWebInterface;
using System.Runtime.Remoting;

namespace SyveNia
{
    /// <summary>
    /// Deriving from MarshalByRefObject makes remoting clients call an instance through a proxy
    /// instead of receiving a serialized copy.
    /// </summary>
    public class CGetETLTaskRunInfo : MarshalByRefObject, IGetETLTaskRunInfo
    {
        // <summary>
        /// 任务状态信息对应结构
        /// </summary>
        private Hashtable hashTaskRunInfoStruct;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CGetETLTaskRunInfo()
        {
            hashTaskRunInfoStruct = new Hashtable();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CGetETLTaskRunInfo(Hashtable hashTaskRunInfoStruct)
        {
            this.hashTaskRunInfoStruct = new Hashtable();
            // The caller's Hashtable reference is kept, so later changes made by either side are
            // seen by both.
            this.hashTaskRunInfoStruct = hashTaskRunInfoStruct;
        }
        public string TestConn()
        {
            // The stamp uses 24-hour time, so a call at 14:05:09 ends with "14:05:09" and shows
            // the client both that the link answers and the server's clock.
            return "连接正常:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
        /// <summary>
        /// 输出指定任务状态
        /// </summary>
        /// <param name="TaskID"></param>
        /// <returns></returns>
        public TaskRunInfo GetTaskInfo(string TaskID)
        {
            return null;
        }
        /// <summary>
        /// 输出指定任务列表状态
        /// </summary>
        /// <param name="TaskIDList"></param>
        /// <returns></returns>
        public TaskRunInfo[] GetTaskListInfo(string TaskIDList)
        {
            return null;
        }
        /// <summary>
        /// 运行任务
        /// </summary>
        /// <param name="TaskID"></param>
        /// <returns></returns>
        public bool RunTask(string TaskID)
        {

            return true;
        }
        /// <summary>
        /// 停止任务
        /// </summary>
        /// <param name="TaskID"></param>
        public void StopTask(string TaskID)
        {
        }
        /// <summary>
        /// 填充TaskInfo
        /// </summary>
        /// <returns></returns>
        private TaskRunInfo FillTaskRunInfo()
        {
            return null;
        }


    }
}
