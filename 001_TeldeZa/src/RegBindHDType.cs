/*
 * Three registration binding categories with fixed values 0 to 2, NoneBind being 2.
 */
namespace TeldeZa
{
    /// <summary>
    /// 绑定设备分类
    /// </summary>
    public enum RegBindHDType
    {
        CPU = 0,
        HDD = 1, 
        NoneBind = 2
    }
}
