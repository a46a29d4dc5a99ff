namespace SyveNia
{
    /// <summary>
    /// 任务启用标志(任务表Enable列保存其整数值)
    /// </summary>
    public enum TaskEnStartFlag
    {
        Disable = 0,
        Enable = 1
    }
}
