namespace LorlaLio.PTApi
{
    /// <summary>
    /// 系统日志（gtsyslog 的一行）
    /// </summary>
    public class LogInfoStruct
    {
        public string LogId;
        public string LogTime;
        public string LogInfo;
        public LogType m_LogType;
        public string ModuleGuid;
        public string ModuleName;
        public string RealName;
        public string UserIp;
        public string UserName;
        public bool IsPtLog;
        public string NodeGuid;
    }
}
