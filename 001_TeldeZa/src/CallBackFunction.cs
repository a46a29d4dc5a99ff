namespace TeldeZa
{
    /// <summary>
    /// 回调方法的名空间（程序集）、类名和方法名
    /// </summary>
    public class CallBackFunction
    {
        public string NameSpace = "";
        public string ClassName = "";
        public string MothedName = "";
        /// <summary>
        /// 已创建的调用对象，为null时按NameSpace、ClassName创建
        /// </summary>
        public object ParentCall = null;
    }
}
