/*
 * Hosts CGetETLTaskRunInfo over .NET Remoting on a TCP channel at a configurable port. Init opens
 * the channel and publishes the type under the name "GetETLTaskRunInfo". StopServer stops
 * listening and unregisters the channel, and RefreshListening runs the two in that order when the
 * port changes. Channel errors are shown as a message or swallowed, not thrown to the caller.
 */
using System;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.CompilerServices;
using TeldeZa;

namespace SyveNia
{
    public class CRemotingServer
    {
        // 端口号
        private int Port;
        TcpChannel channel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CRemotingServer(int Port)
        {
            this.Port = 8080;
            channel = null;
            this.Port = Port;
        }
        /// <summary>
        /// 服务器监听初始化
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init()
        {
            try
            {
                channel = new TcpChannel(Port);
                ChannelServices.RegisterChannel(channel, false);
                // SingleCall mode creates a new object through the parameterless constructor for
                // every client call, so no state carries from one call to the next.
                RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof(CGetETLTaskRunInfo), "GetETLTaskRunInfo",
                    WellKnownObjectMode.SingleCall);
            }
            catch (Exception ex)
            {
                MyMethod.ShowMessage("Remoting Server服务器监听初始化出错,可能端口被占用！详细信息请查看日志文件。" + ex.Message);
            }
        }
        /// <summary>
        /// 停止监听
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StopServer()
        {
            // There is nothing to stop when Init never created a channel.
            if (channel == null)
                return;
            try
            {
                channel.StopListening(null);
                ChannelServices.UnregisterChannel(channel);
            }
            catch (Exception)
            {

            }

        }
        /// <summary>
        /// 刷新监听
        /// </summary>
        /// <param name="Port"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshListening(int Port)
        {
            if (Port == this.Port)
                return;
            // The new port is stored before Init runs, because Init opens the channel on the
            // field.
            this.Port = Port;
            StopServer();
            Init();
        }


    }
}
