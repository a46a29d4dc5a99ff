/*
 * Sends a test call to a remote ETL task service over .NET Remoting. GetMsg registers a TCP
 * channel and builds a proxy on first use, caches the proxy, and returns what TestConn reports.
 */
using System;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels;

namespace ETLWebInterface
{
    /// <summary>
    /// 测试类
    /// </summary>
    public class CTest
    {
        private IGetETLTaskRunInfo GetTaskinfo;

        /// <summary>
        /// 构造函数
        /// </summary>
        public CTest()
        {
            GetTaskinfo = null;
        }

        /// <summary>
        /// 获取测试信息
        /// </summary>
        /// <param name="TestInfo"></param>
        /// <returns></returns>
        public string GetMsg(string TestInfo)
        {
            if (GetTaskinfo == null)
            {
                // Registration errors are swallowed, e.g. when another instance has already
                // registered a channel in the process, so the proxy is still built.
                try
                {
                    TcpChannel ac = new TcpChannel();
                    ChannelServices.RegisterChannel(ac, false);
                }
                catch
                {

                }
                // GetObject only builds a proxy; the server is first contacted when TestConn runs.
                GetTaskinfo = (IGetETLTaskRunInfo)Activator.GetObject(typeof(IGetETLTaskRunInfo), "tcp://" + "192.168.1.101" + ":8080/CRemotingServer");
            }
            if (GetTaskinfo == null)
            {
                return "获取失败";
            }
            else
            {
                string ret = GetTaskinfo.TestConn();
                return ret;
            }
        }
    }
}
