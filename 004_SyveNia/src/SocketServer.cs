/*
 * Runs a WebSocket command endpoint with Fleck on the loopback address, so local clients can
 * query, start or stop ETL tasks. Each text message has the form "TaskID,operation", and each
 * reply starts with "OK:" or "Err:". An unknown task ID is looked up in BD_ETL_TaskListInfo and
 * appended to the task DataTable shared with the constructor's caller. Run state is read from the
 * shared task hashtable. Run and stop requests are not carried out here; they are raised as
 * TaskRemotingCommandChanged for a subscriber to act on, so the expected order is construct,
 * subscribe, then start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Fleck;
using LorlaLio.DBAccess;
using System.Data;
using System.Collections;
using System.Runtime.CompilerServices;
using TeldeZa;
using System.Net.NetworkInformation;

namespace SyveNia
{
    public class CSocketServer
    {
        /// <summary>
        /// Holds every open connection; entries are added on open and removed on close.
        /// </summary>
        List<IWebSocketConnection> allSockets = new List<IWebSocketConnection>();
        /// <summary>
        /// The most recently opened connection; SendMsg and Stop act on this one only.
        /// </summary>
        private IWebSocketConnection _connection;
        private WebSocketServer server = null;

        string IP = "127.0.0.1";
        // 端口号
        private int Port = 8080;
        /// <summary>
        /// 右侧主数据库的连接,用来实时取表数据
        /// </summary>
        private DBAccess opDB = null;
        /// <summary>
        /// 表的列表,主要是为了做新增时的判断操作
        /// </summary>
        private DataTable dtTaskList = new DataTable();

        // <summary>
        /// 错误信息
        /// </summary>
        private string ErrMsg = "";

        /// <summary>
        /// 任务状态信息对应结构
        /// </summary>
        private Hashtable hashTaskRunInfoStruct = new Hashtable();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CSocketServer(int Port, DBAccess opDB, DataTable dtTaskList, Hashtable hashTaskRunInfoStruct)
        {
            string url = "ws://" + IP + ":" + Port;
            server = new WebSocketServer(url);
            FleckLog.Level = LogLevel.Debug;

            this.Port = Port;

            // A separate DBAccess instance is built from the caller's database kind and connection
            // string and used for this server's own queries.
            this.opDB = new DBAccess(opDB.curDBKind, opDB.ConnStr);
            // Both references are shared: rows imported by CheckTaskIsLoad appear in the caller's
            // table, and run state updated elsewhere is read here.
            this.dtTaskList = dtTaskList;
            this.hashTaskRunInfoStruct = hashTaskRunInfoStruct;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void start()
        {
            // When the port is already taken, the server is never started and no client can
            // connect.
            if (PortIsUse(Port))
            {
                MyMethod.ShowMessage("监控推送端口" + Port.ToString() + "已被占用，请检查！结束对话。");
                return;
            }
            server.Start(socket =>
            {
                //建立连接后将连接对象保存
                socket.OnOpen = () =>
                {
                    _connection = socket;
                    allSockets.Add(socket);
                };
                //关闭连接后移除该连接
                socket.OnClose = () =>
                {
                    allSockets.Remove(socket);
                };
                //收到的消息进行处理
                socket.OnMessage = message =>
                {
                    string speakMsg = OpMessageInfo(message);
                    socket.Send(speakMsg);
                };
            });
        }
        /// <summary>  
        /// 检查指定端口是否已用  
        /// </summary>  
        /// <param name="port">端口号</param>  
        /// <returns></returns>  
        public static bool PortIsUse(int port)
        {
            bool isUse = false;
            // Only the port number is compared, so a listener on any local address counts as a
            // conflict.
            IPGlobalProperties iproperties = IPGlobalProperties.GetIPGlobalProperties();
            IPEndPoint[] ipEndPoints = iproperties.GetActiveTcpListeners();
            foreach (IPEndPoint ipEndPoint in ipEndPoints)
            {
                if (ipEndPoint.Port == port)
                {
                    isUse = true;
                    break;
                }
            }
            return isUse;
        }

        /// <summary>
        /// 消息发送
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendMsg()
        {
            // Requires at least one client to have connected, since _connection stays null until
            // the first OnOpen.
            _connection.Send("server5ビ非常好...");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Stop()
        {
            // Closes only the latest connection; other connections and the listening server stay
            // open.
            if (_connection != null)
                _connection.Close();
        }
        /// <summary>
        /// 处理get消息信息
        /// </summary>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        private string OpMessageInfo(string strMsg)
        {
            string speakMsg = "";
            // For example, "T01,Run" splits into task "T01" and operation "run" after lowercasing,
            // so operations are case-insensitive. Fields beyond the second are ignored, and "T01"
            // alone fails the length check.
            string[] MsgArray = strMsg.Split(',');
            if (MsgArray.Length < 2)
            {
                speakMsg = "Err:指令长度不够";
                return speakMsg;
            }
            string strTaskID = MsgArray[0];
            string strOpType = MsgArray[1].ToLower();

            // A message such as ",run" passes the length check but has an empty ID, so it is
            // rejected here.
            if (string.IsNullOrEmpty(strTaskID))
            {
                speakMsg = "Err:任务ID为空不合法";
                return speakMsg;
            }
            bool NeedRefresh = false;
            // Tasks found neither in the table nor in the database are refused before any
            // operation, including curstate.
            if (!CheckTaskIsLoad(strTaskID, ref NeedRefresh))
            {
                speakMsg = "Err:任务ID为新建任务:" + ErrMsg;
                return speakMsg;
            }
            TaskOpEventArgs e = new TaskOpEventArgs();
            e.strTaskID = strTaskID;
            switch (strOpType)
            {
                // A status query is answered directly and raises no event.
                case "curstate":
                    speakMsg = "OK:" + GetTaskCurInfo(strTaskID);
                    return speakMsg;
                case "run":
                    // A task that is already running gets an OK reply without a second start
                    // event.
                    if (IsRunCheck(strTaskID))
                    {
                        speakMsg = "OK:该任务正在运行";
                        return speakMsg;
                    }
                    e.curTaskOpType = TaskOPType.Start;
                    break;
                case "stop":
                case "over":
                    if (IsStopCheck(strTaskID))
                    {
                        speakMsg = "OK:该任务已停止";
                        return speakMsg;
                    }
                    e.curTaskOpType = TaskOPType.Stop;
                    break;
                default:
                    speakMsg = "Err:格式指令有误！";
                    return speakMsg;
            }
            // With no subscriber nothing acts on the command, yet the reply below is still sent.
            if (TaskRemotingCommandChanged != null)
            {
                TaskRemotingCommandChanged(this, e);
            }
            // This reply only confirms that the event was raised; the outcome of the command is
            // not known at this point.
            speakMsg = "OK:指令已发送,等待响应......";
            return speakMsg;
        }

        /// <summary>
        /// 1.检查指定任务ID是否已加载,如果没有加载重新加载,重新加载后需要刷新任务列表
        /// </summary>
        /// <param name="TaskID"></param>
        /// <returns></returns>
        private bool CheckTaskIsLoad(string TaskID, ref bool NeedRefresh)
        {
            // The lock serializes table lookups and imports, because Fleck may deliver messages
            // from several connections at once and DataTable is not safe for concurrent writes.
            lock (this)
            {
                // Doubling single quotes keeps the ID inside both the Select filter and the SQL
                // literal, so O'K becomes O''K.
                string safeTaskID = TaskID.Replace("'", "''");
                // 1.找到dtTaskList的列为TaskID的值为TaskID的数据集
                string strSql = "TaskID='" + safeTaskID + "'";
                DataRow[] FindRows = dtTaskList.Select(strSql);
                if (FindRows.Length > 0)
                {
                    return true;
                }

                DataTable dt = new DataTable();
                string sql = "select * from BD_ETL_TaskListInfo where TaskID='" + safeTaskID + "'";
                // On a query failure, the database error text is kept in ErrMsg for the caller's
                // reply.
                if (!opDB.GetDataTable(sql, ref dt))
                {
                    ErrMsg = opDB.ErrMsg;
                    return false;
                }
                if (dt.Rows.Count == 0)
                {
                    ErrMsg = "数据库中没有该任务ID";
                    return false;
                }
                //Adds a DataRow to a DataTable.
                dtTaskList.ImportRow(dt.Rows[0]);
                // Only the first matching database row is imported, so later commands for this ID
                // are answered from memory without a query.
                return true;
            }
        }
        /// <summary>
        /// 是否为运行检查
        /// </summary>
        /// <param name="strTaskID"></param>
        /// <returns></returns>
        private bool IsRunCheck(string strTaskID)
        {
            // A task counts as running while either its read or its update thread count is above
            // zero; a task absent from the hashtable counts as not running.
            if (hashTaskRunInfoStruct.Contains(strTaskID))
            {
                CTaskRunInfoStruct curInfoStruct = (CTaskRunInfoStruct)hashTaskRunInfoStruct[strTaskID];

                if (curInfoStruct.curRunState.ReadThreadCount > 0 || curInfoStruct.curRunState.UpdateThreadCount > 0)
                {
                    return true;
                }

            }
            return false;
        }
        /// <summary>
        /// 是否为停止检查
        /// </summary>
        /// <param name="strTaskID"></param>
        /// <returns></returns>
        private bool IsStopCheck(string strTaskID)
        {
            // The result is always the negation of IsRunCheck: an absent task, or one with no read
            // or update threads, counts as stopped.
            if (hashTaskRunInfoStruct.Contains(strTaskID))
            {
                CTaskRunInfoStruct curInfoStruct = (CTaskRunInfoStruct)hashTaskRunInfoStruct[strTaskID];

                if (curInfoStruct.curRunState.ReadThreadCount > 0 || curInfoStruct.curRunState.UpdateThreadCount > 0)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 获取指定任务ID的当前时间跨度
        /// </summary>
        /// <param name="strTaskID"></param>
        /// <returns></returns>
        private string GetTaskCurInfo(string strTaskID)
        {
            string strInfo = "";
            // A task that is not running gets only the "未运行" marker, with no elapsed time or
            // counters.
            if (IsRunCheck(strTaskID))
            {
                strInfo += "运行中";
            }
            else
            {
                strInfo += "未运行";
                return strInfo;
            }

            CTaskRunInfoStruct curInfoStruct = (CTaskRunInfoStruct)hashTaskRunInfoStruct[strTaskID];
            strInfo += GetTimeSpec(curInfoStruct.curRunState.TaskBeginTime, DateTime.Now);

            // Seven counters follow the elapsed time, separated by commas, in the fixed order
            // written here.
            strInfo += "," + curInfoStruct.curRunState.OpTableCount.ToString();
            strInfo += "," + curInfoStruct.curRunState.IgnoreTableCount.ToString();
            strInfo += "," + curInfoStruct.curRunState.OpRowCount.ToString();
            strInfo += "," + curInfoStruct.curRunState.OpInsertCount.ToString();
            strInfo += "," + curInfoStruct.curRunState.OpUpdateCount.ToString();
            strInfo += "," + curInfoStruct.curRunState.OPIgnoreCount.ToString();
            strInfo += "," + curInfoStruct.curRunState.OpErrCount.ToString();
            // The suffix carries two HTML non-breaking-space entities, which render as spacing
            // only where the text is shown as HTML.
            strInfo += "&nbsp;&nbsp;累计运行时间";
            return strInfo;
        }
        private string GetTimeSpec(DateTime BeginTime, DateTime EndTime)
        {
            string str = "";
            // A span under one minute shows whole seconds, so 45.7 s gives "45秒". Each longer
            // range shows its two largest units and drops the rest: 3 min 5 s gives "3分5秒", 2 h 15
            // min 40 s gives "2时15分", and 1 day 3 h gives "1天3时".
            TimeSpan TS = EndTime - BeginTime;
            if (TS.TotalMinutes < 1)
            {
                str += ((int)TS.TotalSeconds).ToString() + "秒";
            }
            else if (TS.TotalHours < 1)
            {
                str += TS.Minutes.ToString() + "分" + TS.Seconds.ToString() + "秒";
            }
            else if (TS.TotalDays < 1)
            {
                str += TS.Hours.ToString() + "时" + TS.Minutes.ToString() + "分";
            }
            else
            {
                str += TS.Days.ToString() + "天" + TS.Hours.ToString() + "时";
            }

            return str;
        }

        /// <summary>
        /// Raised inside the OnMessage handler, so subscribers run on whatever thread Fleck uses to
        /// deliver the message, not necessarily the UI thread.
        /// </summary>
        public event TaskRemotingCommandHandle TaskRemotingCommandChanged;
        public delegate void TaskRemotingCommandHandle(object sender, TaskOpEventArgs e);
    }
    public class TaskOpEventArgs : EventArgs
    {
        public string strTaskID = "";
        /// <summary>
        /// This default of GetCurTaskInfo is always replaced, since OpMessageInfo raises the event
        /// only with Start or Stop.
        /// </summary>
        public TaskOPType curTaskOpType = TaskOPType.GetCurTaskInfo;
    }

}
