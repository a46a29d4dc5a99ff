namespace LorlaLio.PTApi
{
	//===============================================
	public class PublicPtEvent
	{
		//告诉系统 主窗口是否改变
		public static bool IsChangeViewForm;
		//改变模式窗口
		public delegate void ChangePtModeForm(PtModeFormInfo m_PtModeFormInfo);
		//nodeId命令帐户界面改变标识
		public static bool IsReLoginForm;
	}
}
