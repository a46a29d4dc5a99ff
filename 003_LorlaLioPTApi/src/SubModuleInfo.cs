namespace LorlaLio.PTApi
{
    /// <summary>
    /// 子模块信息（GTSUBMODULE 的一行）
    /// </summary>
    public class SubModuleInfo
    {
        public string SubInfo;          //子模块简介
        public string SubName;          //子模块名称
        public string ModuleGuid;       //所属模块标记
        public string Submoduleguid;    //子模块标记
    }
}
