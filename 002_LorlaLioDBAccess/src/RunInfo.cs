namespace LorlaLio.DBAccess
{
    /// <summary>
    /// 运行进度信息：工作线程写入，进度显示方读取
    /// </summary>
    public class RunInfo
    {
        public int TotalValue;  //总数
        public int CurValue;    //当前值
        public string HitMsg;   //提示信息

        public RunInfo()
        {
            TotalValue = 0;
            CurValue = 0;
            HitMsg = "";
        }

        public void SetTotalValue(int Value)
        {
            TotalValue = Value;
        }

        public void SetCurValue(int Value)
        {
            CurValue = Value;
        }
    }
}
