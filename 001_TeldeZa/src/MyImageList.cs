namespace TeldeZa.ControlEx
{
    /// <summary>
    /// 树形列表的图标序号
    /// </summary>
    public enum MyImageList
    {
        Folder = 0,
        Node = 1
    }
}
