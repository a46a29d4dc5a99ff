using System;
using TeldeZa;

namespace SyveNia
{
    /// <summary>
    /// 授权验证结束时的结果信息(未得到结果时按锁定处理)
    /// </summary>
    public class RegCheckOverEventArgs : EventArgs
    {
        public RegInfoStruct curRegInfoStruct = new RegInfoStruct(); //注册信息
        public string VerInfo = "";     //版本信息
        public string HitInfo = "";     //状态提示
        public string ErrInfo = "";     //错误信息
        public bool NeedLockSystem = true; //是否锁定系统
    }
}
