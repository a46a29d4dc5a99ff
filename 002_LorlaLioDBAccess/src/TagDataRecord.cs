using System;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// TagDataRecord
    /// 变量数据记录
    /// </summary>
    public struct TagDataRecord:IDisposable
    {
        /// <summary>
        /// 变量
        /// </summary>
        public string TagName;

        /// <summary>
        /// 时间戳
        /// </summary>
        public DateTime TimeStamp;
        /// <summary>
        /// 值
        /// </summary>
        public string Value;
        /// <summary>
        /// 品质
        /// </summary>
        public int Quality;
        /// <summary>
        /// 版本
        /// </summary>
        public int Version;
        /// <summary>
        /// 数据类型
        /// </summary>
        public string DataType;

        /// <summary>
        /// Only the two string references are cleared; because this is a struct, copies in the
        /// dictionary or elsewhere keep their values.
        /// </summary>
        public void Dispose()
        {
            TagName = null;
            DataType = null;
        }
    }
}
