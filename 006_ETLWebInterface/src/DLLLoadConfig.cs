using System;

namespace ETLWebInterface
{
    /// <summary>
    /// 任务自定义扩展的DLL配置
    /// </summary>
    [Serializable]
    public class DLLLoadConfig
    {
        public string DLLPath;      //DLL路径
        public string NameSpace;    //命名空间
        public string ClassName;    //类名
        public string FunctionName; //函数名
        public string Args;         //参数

        public DLLLoadConfig()
        {
            DLLPath = "";
            NameSpace = "";
            ClassName = "";
            FunctionName = "";
            Args = "";
        }
    }
}
