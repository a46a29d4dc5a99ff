/*
 * Nine registration check outcomes fixed at 0 to 8; default(RegCheckResult) equals UnlimitedVer,
 * since that member is 0.
 */
namespace TeldeZa
{
    /// <summary>
    /// 注册文件检测结果
    /// </summary>
    public enum RegCheckResult
    {
        UnlimitedVer = 0,
        TrialVer = 1, 
        Overdue = 2,
        Mismatch = 3,
        RegFileLose = 4, 
        PareseFileErr = 5, 
        RegFileBeCracked = 6,  
        Error = 7,
        Lock = 8
    }
}
