/*
 * Holds four database configuration ids, one each for viewing nodes, setting modules, viewing the
 * system and setting the system; each starts as an empty string.
 */
using System;

namespace LorlaLio.PTApi
{
	/// <summary>
	/// DbConfigInfoList 的摘要说明。
	/// </summary>
	[Serializable]
	 public class DbConfigInfoList
	{
		/// <summary>
		/// 查看节点时使用数据库ID 
		/// </summary>
		public string ViewNodeDbConfigID;
		/// <summary>
		/// 设置模块时使用数据库ID
		/// </summary>
		public string SetModuleDbConfigID;
		/// <summary>
		/// 查看系统时使用数据库ID
		/// </summary>
		public string ViewSystemDbConfigID;
		/// <summary>
		/// 设置系统时使用数据库ID
		/// </summary>
		public string SetSystemDbConfigID;

		/// <summary>
		/// Copies all four ids into a new instance; strings are immutable, so the copy is
		/// unaffected by later assignments to this one.
		/// </summary>
		public DbConfigInfoList Copy()
		{
			DbConfigInfoList m_DbConfigInfoList=new DbConfigInfoList();
			m_DbConfigInfoList.ViewNodeDbConfigID=this.ViewNodeDbConfigID;
			m_DbConfigInfoList.SetModuleDbConfigID=this.SetModuleDbConfigID;
			m_DbConfigInfoList.ViewSystemDbConfigID=this.ViewSystemDbConfigID;
			m_DbConfigInfoList.SetSystemDbConfigID=this.SetSystemDbConfigID;
			return m_DbConfigInfoList;
		}
		/// <summary>
		/// 初始化账户中使用数据库
		/// </summary>
		public DbConfigInfoList()
		{
			ViewNodeDbConfigID="";
			SetModuleDbConfigID="";
			ViewSystemDbConfigID="";
			SetSystemDbConfigID="";
		}
	}
}
