using System;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// 数据库命令参数（跨Remoting、Web服务传递）
    /// </summary>
    [Serializable]
    public class DBParams
    {
        /// <summary>参数名</summary>
        public string ParamName = "";
        /// <summary>参数值（需返回时执行后存放返回值）</summary>
        public object ParamValue = null;
        /// <summary>参数类型</summary>
        public ParamType curType = ParamType.VarChar;
        /// <summary>参数长度，小于等于0表示不指定长度</summary>
        public int TypeSize = 0;
        /// <summary>是否为需要返回值的输出参数</summary>
        public bool NeedReturn = false;

        public DBParams()
        {
        }
    }

    /// <summary>
    /// SQL语句中“:参数名”的替换参数
    /// </summary>
    [Serializable]
    public class SQLParams
    {
        /// <summary>参数名</summary>
        public string ParamName = "";
        /// <summary>参数值</summary>
        public object ParamValue = null;
        /// <summary>参数类型，None时按参数表（ParameList）中的类型处理</summary>
        public FieldType curType = FieldType.None;

        public SQLParams()
        {
        }

        public SQLParams(string paramName, object paramValue)
        {
            ParamName = paramName;
            ParamValue = paramValue;
        }
    }
}
