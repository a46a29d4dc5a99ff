namespace LorlaLio.PTApi
{
    /// <summary>
    /// 模式窗口改变时传递的信息
    /// </summary>
    public class PtModeFormInfo
    {
    }
}
