using System.Data;

namespace TeldeZa
{
    /// <summary>
    /// 下拉数据窗口的一个选择值
    /// </summary>
    public class userValue
    {
        /// <summary>
        /// 选中的数据行
        /// </summary>
        public DataRow curRow;
        /// <summary>
        /// 显示值
        /// </summary>
        public string DisplayValue = "";
        /// <summary>
        /// 保存值
        /// </summary>
        public string MeberValue = "";
        /// <summary>
        /// 隐藏取值
        /// </summary>
        public string HideGetValue = "";
    }
}
