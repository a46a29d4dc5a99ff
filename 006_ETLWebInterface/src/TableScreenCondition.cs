using System.Collections.Generic;

namespace ETLWebInterface
{
    /// <summary>
    /// 表屏蔽条件
    /// </summary>
    public class TableScreenCondition
    {
        /// <summary>
        /// 表名
        /// </summary>
        public string TableName;
        /// <summary>
        /// 字段条件表达式
        /// </summary>
        public List<FieldCondition> FieldConditionList;
        /// <summary>
        /// 值区间条件表达式
        /// </summary>
        public List<FieldCondition> RangeLimitConditionList;

        /// <summary>
        /// 构造函数
        /// </summary>
        public TableScreenCondition()
        {
            TableName = "";
            FieldConditionList = new List<FieldCondition>();
            RangeLimitConditionList = new List<FieldCondition>();
        }
    }

    /// <summary>
    /// 字段条件
    /// </summary>
    public class FieldCondition
    {
        /// <summary>
        /// 字段代码
        /// </summary>
        public string ZDDM;
        /// <summary>
        /// 运算符
        /// </summary>
        public string YSF;
        /// <summary>
        /// 常数值
        /// </summary>
        public string CSZ;
        /// <summary>
        /// 逻辑运算符
        /// </summary>
        public string LJYS;
        /// <summary>
        /// 左括号标志(Z)
        /// </summary>
        public bool ZKH;
        /// <summary>
        /// 右括号标志(Y)
        /// </summary>
        public bool YKH;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FieldCondition()
        {
            ZDDM = "";
            YSF = "";
            CSZ = "";
            LJYS = "";
            ZKH = false;
            YKH = false;
        }
    }
}
