namespace SyveNia
{
    /// <summary>
    /// 程序目录下的文件路径(接在 Application.StartupPath 之后)
    /// </summary>
    public static class ConstDefine
    {
        //工具文件目录
        public const string strPath_Files = "\\Files";
        //字符集校正:来源数据库配置文件
        public const string strCorrectSourceConfigPath = strPath_Files + "\\CorrectSourceDBConfig.xml";
        //字符集校正:目标数据库配置文件
        public const string strCorrectTargetConfigPath = strPath_Files + "\\CorrectTargetDBConfig.xml";
    }
}
