/*
 * Seven update categories numbered 0 to 6, where None is 0 and so the default value.
 */
namespace TeldeZa
{
    /// <summary>
    /// 更新类型 
    /// </summary>
    public enum UpdateType
    {
        None = 0,
        SusSys = 1,
        DBScript = 2,
        ExeApp = 3,
        DepictFile = 4,
        DataDown = 5,
        DeleteFile = 6
    }
}
