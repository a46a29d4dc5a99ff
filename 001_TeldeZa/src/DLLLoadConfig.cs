using System;

namespace TeldeZa
{
    /// <summary>
    /// 自定义扩展DLL的配置
    /// </summary>
    [Serializable]
    public class DLLLoadConfig
    {
        public string DLLPath = "";
        public string NameSpace = "";
        public string ClassName = "";
        public string FunctionName = "";
        public string Args = "";
    }
}
