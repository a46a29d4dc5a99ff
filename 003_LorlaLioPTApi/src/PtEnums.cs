namespace LorlaLio.PTApi
{
    /// <summary>
    /// 日志类型（以整数保存于 gtsyslog.logtype，已有成员的值不可改变）
    /// </summary>
    public enum LogType
    {
        StartModule
    }

    /// <summary>
    /// 项目树节点类型
    /// </summary>
    public enum PtNodeType
    {
        None,
        FileNode,
        SubSystem,
        Module
    }
}
