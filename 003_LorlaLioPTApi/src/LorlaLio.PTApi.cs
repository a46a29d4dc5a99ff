/*
 * Plain data classes describe modules, sub-modules, project-tree nodes, users, units, roles and IP
 * bindings, mostly filled from a DataRow by reading named columns through Convert. The DataRow
 * constructors set defaults first and read optional columns only when Columns.Contains finds them,
 * so older tables missing those columns still load. PtViewProgectInfo links nodes through Parent
 * and child lists, and holds the module and subsystem configs. Its Dispose walks the tree and
 * frees bitmaps only on nodes created outside the database. Copy shares most references with the
 * source node but clones the folder bitmap.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Drawing;
namespace LorlaLio.PTApi
{
	/// <summary>
	/// 应用模块配置信息类
	/// </summary>
	[Serializable]
	public class ModuleConfigInfo:IDisposable
	{
		/// <summary>
		/// Read from the "subsysid" column, which DbConfigId is also set from, so both fields hold
		/// the same value after loading from a row.
		/// </summary>
		public string ViewSubSysId;		//所属匣子模块配置编号
		public string ModuleGuid;		//自身标记
		public string ModuleName;		//模块名称
		public string ModuleInfo;		//模块简介
		public int ModuleType;			//模块类型
		public int SendArgsType;     //启动参数类型
		public string StartPath;		//默认启动路径
		public string NameSpaceAndClass;
		public string FunctionName;
		public string StartArgs;			//启动参数
		public bool NewProcess;
		public string HelpPagePath;
		public bool CanRightLink;//是否可以被待办事宜调用
		public string RightLinkParams;//调用待办事宜的参数
		/// <summary>
		/// Backing bitmap, set only through ModuleImage or SetModuleImage and released by Dispose.
		/// </summary>
		private Bitmap m_ModuleImage;	//图标图片
		public DateTime CreateTime;		//模块创建时间
		public string IcoPath;//模块图标
		public bool IsFormViewState;
		public bool IsFormShow;
		public string DbConfigId;
		public string Tag;//模块所属树型节点ID
		public bool IsEnable;
		public bool IsFromDB;
		//子模块
		public List<SubModuleConfigInfo> SubModuleList;
		public Bitmap ModuleImage
		{
			get
			{
				return m_ModuleImage;
			}
			set
			{
				m_ModuleImage = value;
			}
		}
		/// <summary>
		/// Decodes the bytes, scales them to a 16x16 bitmap, encodes that as PNG in memory and
		/// decodes it again, so a 48x48 icon ends up as a 16x16 PNG-backed Bitmap. A null array
		/// leaves the current image unchanged. Bytes that Image.FromStream cannot decode throw
		/// before the field is touched.
		/// </summary>
		public void SetModuleImage(byte[] ImageBytes)
		{
			if (ImageBytes != null)
			{
				MemoryStream myMemoryStream = new MemoryStream();
				Image MyImage = Image.FromStream(new MemoryStream(ImageBytes));
				MyImage = new Bitmap(MyImage, 16, 16);
				MyImage.Save(myMemoryStream, System.Drawing.Imaging.ImageFormat.Png);
				Byte[] bytes = myMemoryStream.GetBuffer();
				Image img = Image.FromStream(new MemoryStream(bytes));
				m_ModuleImage = img as Bitmap;
			}
		}


		/// <summary>
		/// Defaults are assigned first so that optional columns keep them when absent. Unguarded
		/// columns such as "moduleguid" or "rightlinkpara" must exist, or the DataRow indexer
		/// throws ArgumentException.
		/// </summary>
		public ModuleConfigInfo(DataRow newrow)
		{
			ViewSubSysId = "";
			ModuleGuid = "";
			ModuleName = "";
			ModuleInfo = "";
			StartPath = "";
			NameSpaceAndClass = "";
			FunctionName = "";
			StartArgs = "";
			HelpPagePath = "";
			RightLinkParams = "";
			CreateTime = DateTime.Now;
			IcoPath = "";
			DbConfigId = "";
			Tag = "";
			IsEnable = true;  
			IsFromDB = true;  
			SubModuleList = new List<SubModuleConfigInfo>();
			// Convert.ToString turns DBNull into an empty string, so null cells give "" rather
			// than null.
			ViewSubSysId = System.Convert.ToString(newrow["subsysid"]);
			ModuleGuid = System.Convert.ToString(newrow["moduleguid"]);
			ModuleName = System.Convert.ToString(newrow["modulename"]);
			ModuleInfo = System.Convert.ToString(newrow["moudelinfo"]);
			// Convert.ToInt32 throws on DBNull or non-numeric text, so "moduletype" and
			// "sendargstype" must always hold a number.
			ModuleType = System.Convert.ToInt32(newrow["moduletype"]);
			SendArgsType = System.Convert.ToInt32(newrow["sendargstype"]);
			StartPath = System.Convert.ToString(newrow["startname"]);
			NameSpaceAndClass = System.Convert.ToString(newrow["namespaceandclass"]);
			FunctionName = System.Convert.ToString(newrow["funtionname"]);
			StartArgs = System.Convert.ToString(newrow["args"]);
			if(newrow.Table.Columns.Contains("newprocess"))
			{
				// Only the exact text "1" sets true. "true", "Y" or an empty cell all give false,
				// and a missing column leaves the field false.
				NewProcess = System.Convert.ToString(newrow["newprocess"]).Equals("1") ? true : false;
			}
			HelpPagePath = System.Convert.ToString(newrow["modulehelppage"]);
			if(newrow.Table.Columns.Contains("CANRIGHTLINK"))
			{
				// Same rule as NewProcess: only "1" enables right-link calls.
				CanRightLink = System.Convert.ToString(newrow["CANRIGHTLINK"]).Equals("1") ? true : false;
		}
		RightLinkParams = System.Convert.ToString(newrow["rightlinkpara"]);
			// DBNull.ToString() is empty, so a null "adddate" keeps the DateTime.Now set above.
			if(!string.IsNullOrEmpty(newrow["adddate"].ToString()))
				CreateTime = System.Convert.ToDateTime(newrow["adddate"]);
			IcoPath = System.Convert.ToString(newrow["ico"]);
			/*
			 *	0：嵌入版；1：可视版；2：两者都支持 
			 */ 
			if(newrow.Table.Columns.Contains("FormViewType"))
			{
				// FormViewType drives two flags. "0" gives IsFormViewState false and IsFormShow
				// false, "1" gives true and true, and "2" gives false and true. Any other value
				// gives true and false. A missing column leaves both false.
				if(System.Convert.ToString(newrow["FormViewType"]).Equals("0") || System.Convert.ToString(newrow["FormViewType"]).Equals("2"))
				{
				IsFormViewState = false;
			}
			else
			{
				IsFormViewState = true;
			}
		}

		// Second pass over the same column sets IsFormShow independently of the block above.
		if(newrow.Table.Columns.Contains("FormViewType"))
		{
			if(System.Convert.ToString(newrow["FormViewType"]).Equals("1") || System.Convert.ToString(newrow["FormViewType"]).Equals("2"))
			{
				IsFormShow = true;
			}
			else
			{
				IsFormShow = false;
			}
		}
		DbConfigId = System.Convert.ToString(newrow["subsysid"]);
			Tag = System.Convert.ToString(newrow["tag"]);
		if(newrow.Table.Columns.Contains("enable"))
		{
			// Only "0" disables, so an empty or null "enable" cell counts as enabled.
			IsEnable = System.Convert.ToString(newrow["enable"]).Equals("0") ? false : true;
		}
		if(newrow.Table.Columns.Contains("IsFromDB"))
		{
			// As with "enable", only "0" marks the module as not from the database.
			// PtViewProgectInfo.Dispose frees the image only when this is false.
			IsFromDB = System.Convert.ToString(newrow["IsFromDB"]).Equals("0") ? false : true;
 		}
		}
		/// <summary>
		/// Matches the defaults of the DataRow constructor. Numeric fields and the flags other than
		/// IsEnable and IsFromDB stay at zero or false, and ModuleImage stays null.
		/// </summary>
		public ModuleConfigInfo()
		{
		ViewSubSysId = "";
		ModuleGuid = "";
		ModuleName = "";
		ModuleInfo = "";
		StartPath = "";
		NameSpaceAndClass = "";
		FunctionName = "";
		StartArgs = "";
		HelpPagePath = "";
		RightLinkParams = "";
		CreateTime = DateTime.Now;
		IcoPath = "";
		DbConfigId = "";
		Tag = "";
		IsEnable=true;  
		IsFromDB= true;  
		SubModuleList = new List<SubModuleConfigInfo>();
		}

		/// <summary>
		/// Frees only the bitmap. Calling it with no image set does nothing.
		/// </summary>
		public void Dispose()
		{
			if (m_ModuleImage != null)
			{
				m_ModuleImage.Dispose();
			}
		}
	}
	[Serializable]
	public class SubModuleConfigInfo
	{
		public string SubMdouleGuid;		//子模块标记
		public string SubModuleName;		//子模块名称
		public string SubModuleInfo;		//子模块简介

		public SubModuleConfigInfo()
		{
			SubMdouleGuid = "";
			SubModuleName = "";
			SubModuleInfo = "";
		}
	}
	/// <summary>
	/// 项目树型结构节点信息类
	/// </summary>
	[Serializable]
	public class PtViewProgectInfo:IDisposable
	{
		/// <summary>
		/// Written only through Text, so PyStr stays in step with it. The constructor sets it
		/// directly, which leaves PyStr empty until Text is first assigned.
		/// </summary>
		private string m_Text;
		public string PyStr;
		public string ID;								//编号
		/// <summary>
		/// Remove uses this to find the owning list. Copy keeps the same Parent without adding the
		/// copy to the parent's children.
		/// </summary>
		public PtViewProgectInfo Parent;				//父节点
		public int XH;									//序号
		public DbConfigInfoList DBConfigIdList;			//包含的数据库配置编号
		public PtNodeType m_ProgectType;				//项目节点类型
		public SubSystemInfo m_SubSystemInfo;			//匣子信息
		public ModuleConfigInfo m_ModuleConfigInfo;		//模块配置信息
		public List<PtViewProgectInfo> ChildPtViewProgectList;	//子节点列表
		public List<PtViewProgectInfo> PtMenuItemInfoList;	//菜单列表
		public string ViewSubSysId;				//包含该节点的匣子编号		
		public bool IsVisible;					//是否可见
		public bool IsFromDB;					//节点是否来自数据库
		public bool IsDragedAway;
		public string CutNodeGuid;//剪切的节点原GUID
		public Bitmap FolderImage;
		public string FontStr;
		/// <summary>
		/// 节点名称
		/// </summary>
		public string Text
		{
			get
			{
				return m_Text;
			}
			set
			{
				m_Text = value;
				// PyStr is recomputed through PtPublic.GetPYString on every assignment, including
				// assigning the same text again.
				PyStr = PtPublic.GetPYString(m_Text);
			}
		}

		/// <summary>
		/// 释放图片资源
		/// </summary>
		public void  Dispose()
		{
			// Images and configs are released only for nodes created outside the database with no
			// cut GUID. Even then, a subsystem or module config is disposed only when its own
			// IsFromDB is false.
			if (!this.IsFromDB && string.IsNullOrEmpty(this.CutNodeGuid))
			{
				if (FolderImage != null)
				{
					FolderImage.Dispose();
				}
				if (m_SubSystemInfo != null)
				{
					if (!m_SubSystemInfo.IsFromDB)
					{
						m_SubSystemInfo.Dispose();
					}
				}
				if (m_ModuleConfigInfo != null)
				{
					if (!m_ModuleConfigInfo.IsFromDB)
					{
						m_ModuleConfigInfo.Dispose();
					}
				}
			}
			// A node holding a cut GUID keeps its whole subtree undisposed. Because Copy shares
			// ChildPtViewProgectList, disposing either a node or its copy walks the same children.
			if (CutNodeGuid == null || CutNodeGuid == "")
			{
				foreach (PtViewProgectInfo childNodeInfo in this.ChildPtViewProgectList)
				{
					childNodeInfo.Dispose();
				}
			}
		}
		/// <summary>
		/// 从父亲节点中将自己移出
		/// </summary>
		public void Remove()
		{
			// List.Remove matches this instance by reference and removes its first occurrence. The
			// Parent field itself is left set, and a node without a parent is a no-op.
			if (this.Parent != null)
			{
				this.Parent.ChildPtViewProgectList.Remove(this);
			}
		}
		/// <summary>
		/// Shallow copy. The result shares DBConfigIdList, both config objects, the child list and
		/// the menu list with the source, so adding a child through either node shows in both.
		/// FontStr is not copied and stays "". IsDragedAway and IsVisible are reset to false and
		/// true.
		/// </summary>
		public PtViewProgectInfo Copy()
		{
			PtViewProgectInfo thenode = new PtViewProgectInfo();
			// Assigning through Text also recomputes PyStr on the copy.
			thenode.Text = this.Text;
			thenode.ID = this.ID;
			thenode.Parent = this.Parent;
			thenode.XH = this.XH;
			thenode.DBConfigIdList = this.DBConfigIdList;
			thenode.m_ProgectType = this.m_ProgectType;
			if (this.m_SubSystemInfo != null)
			{
				thenode.m_SubSystemInfo = this.m_SubSystemInfo;
			}
			if (this.m_ModuleConfigInfo != null)
			{
				thenode.m_ModuleConfigInfo = this.m_ModuleConfigInfo;
			}
			thenode.ChildPtViewProgectList = this.ChildPtViewProgectList;
			thenode.PtMenuItemInfoList = this.PtMenuItemInfoList;
			thenode.ViewSubSysId = this.ViewSubSysId;
			thenode.IsFromDB = this.IsFromDB;
			thenode.IsDragedAway = false;
			thenode.IsVisible = true;
			thenode.CutNodeGuid = this.CutNodeGuid;
			if (this.FolderImage != null)
			{
				// Cloning gives the copy its own bitmap, so disposing one node's FolderImage does
				// not free the other's.
				thenode.FolderImage = this.FolderImage.Clone() as Bitmap;
			}
			return thenode;
		}

		/// <summary>
		/// Lists start empty and strings start empty, so Dispose, Copy and Remove can iterate
		/// without null checks. FolderImage and both config references start null.
		/// </summary>
		public PtViewProgectInfo()
		{
			m_Text = "";
			PyStr = "";
			ID = "";
			DBConfigIdList = new DbConfigInfoList();
			ChildPtViewProgectList = new List<PtViewProgectInfo>();
			PtMenuItemInfoList = new List<PtViewProgectInfo>();
			ViewSubSysId = "";
			IsVisible = true;
			IsFromDB = true;
			CutNodeGuid = "";
			FontStr = "";
		}
	}

	/// <summary>
	/// 用户信息类
	/// </summary>
	public class UserInfo
	{
		public string  Login;			//登陆名
		public string  PassWd;	 		//登陆口令
		public string  Name;	 		//姓名
		public DateTime LastAlterDate;    //最后一次修改日期
		public string  Appointment;		//职务
		public bool  Islocked;			//是否被锁定
		public string  QQID;				//QQ号码
		public string  RTXID;			//RTX号码
		public string  Email;			//Email号码
		public string  Mobile;			//手机号码
		public string  Dwdm;				//单位代码
		public string Dwmc;
		public int     XH;               //序号
		public string	ExpiredDateTime;  //超期时间
		public bool	IsDwAdmin;	      //是否单位管理员
	    public bool    IsVirtualUser;   //是否虚拟用户
		public string  BZ;				//备注
		public string SEX;		//性别
		public string REASON;	//停用原因
		public string USERIP;	//允许的IP
		public string IDCARD;	//身份证
		public string PHONE;	//电话号码

		/// <summary>
		/// Every column is read unconditionally, so each named column must exist in the row. Dwmc
		/// is never assigned here and stays null.
		/// </summary>
		public UserInfo(DataRow newrow)
		{
			Login = System.Convert.ToString(newrow["login"]);
			PassWd = System.Convert.ToString(newrow["passwd"]);
			Name = System.Convert.ToString(newrow["name"]);
			if(!string.IsNullOrEmpty(newrow["lastalterdate"].ToString()))
				LastAlterDate = System.Convert.ToDateTime(newrow["lastalterdate"]);
			Appointment = System.Convert.ToString(newrow["appointment"]);
			// Only "1" counts as locked. The same rule applies to "dwadmin" and "virtualuser"
			// below.
			Islocked = System.Convert.ToString(newrow["islocked"]).Equals("1") ? true : false;
			QQID = System.Convert.ToString(newrow["qq"]);
			RTXID = System.Convert.ToString(newrow["rtx"]);
			Email = System.Convert.ToString(newrow["email"]);
			Mobile = System.Convert.ToString(newrow["mobile"]);
			Dwdm = System.Convert.ToString(newrow["dwdm"]);
			// An empty "xh" leaves XH at 0. Convert.ToInt16 limits it to -32768..32767, and a
			// value such as 40000 throws OverflowException even though the field is an int.
			if (!string.IsNullOrEmpty(newrow["xh"].ToString()))
				XH = System.Convert.ToInt16(newrow["xh"]);
			ExpiredDateTime = System.Convert.ToString(newrow["expireddatetime"]);
			IsDwAdmin = System.Convert.ToString(newrow["dwadmin"]).Equals("1") ? true : false;
			IsVirtualUser = System.Convert.ToString(newrow["virtualuser"]).Equals("1") ? true : false;
		    BZ = System.Convert.ToString(newrow["bz"]);
			SEX = System.Convert.ToString(newrow["sex"]);
			REASON = System.Convert.ToString(newrow["reason"]);
			USERIP = System.Convert.ToString(newrow["userip"]);
			IDCARD = System.Convert.ToString(newrow["idcard"]);
			PHONE = System.Convert.ToString(newrow["phone"]);
		}
		/// <summary>
		/// Leaves every string null and every flag false, unlike the other classes, which default
		/// strings to "".
		/// </summary>
		public UserInfo()
		{
		
		}
	}

	/// <summary>
	/// 单位管理类
	/// </summary>
	public class UnitInfo
	{
		/// <summary>
		/// Read from "xh" with Convert.ToInt32. An empty cell leaves it 0.
		/// </summary>
		private int m_XH;					//旧版序号
		private string m_UnitCode;			//单位代码
		private string m_UnitName;			//单位名称
		private string m_Leader;				//负责人
		private string m_Tel;				//负责人电话
		private string m_Fax;				//负责人传真
		private string m_Zipcode;			//负责人邮编
		private string m_Email;				//负责人EMail
		private string m_Website;			//负责人网址
		private string m_SjDwdm;				//隶属单位编码
		/// <summary>
		/// Starts empty in both constructors; neither constructor adds entries.
		/// </summary>
		public List<UnitInfo> ChildUnitInfoList;	//包含的下级单位
		/// <summary>
		/// 序号
		/// </summary>
		public int XH
		{
			get
			{
				return m_XH;
			}
			set
			{
				m_XH = value;
			}
		}

		/// <summary>
		/// 单位编码
		/// </summary>
		public string UnitCode
		{
			get
			{
				return m_UnitCode;
			}
			set
			{
				m_UnitCode = value;
			}
		}

		/// <summary>
		/// 单位名称
		/// </summary>
		public string UnitName
		{
			get
			{
				return m_UnitName;
			}
			set
			{
				m_UnitName = value;
			}
		}

		/// <summary>
		/// 负责人
		/// </summary>
		public string Leader
		{
			get
			{
				return m_Leader;
			}
			set
			{
				m_Leader = value;
			}
		}

		/// <summary>
		/// 负责人电话
		/// </summary>
		public string Tel
		{
			get
			{
				return m_Tel;
			}
			set
			{
				m_Tel = value;
			}
		}

		/// <summary>
		/// 负责人传真
		/// </summary>
		public string Fax
		{
			get
			{
				return m_Fax;
			}
			set
			{
				m_Fax = value;
			}
		}

		/// <summary>
		/// 负责人邮编
		/// </summary>
		public string Zipcode
		{
			get
			{
				return m_Zipcode;
			}
			set
			{
				m_Zipcode = value;
			}
		}

		/// <summary>
		/// 负责人Email
		/// </summary>
		public string Email
		{
			get
			{
				return m_Email;
			}
			set
			{
				m_Email = value;
			}
		}

		/// <summary>
		/// 负责人网址
		/// </summary>
		public string Website
		{
			get
			{
				return m_Website;
			}
			set
			{
				m_Website = value;
			}
		}

		/// <summary>
		/// 隶属单位编码
		/// </summary>
		public string SjDwdm
		{
			get
			{
				return m_SjDwdm;
			}
			set
			{
				m_SjDwdm = value;
			}
		}

		/// <summary>
		/// Every non-"xh" column must be present. The unit name is taken from the column "dwscgs".
		/// </summary>
		public UnitInfo(DataRow newrow)
		{
			m_UnitCode = "";
			m_UnitName = "";
			m_Leader = "";
			m_Tel = "";
			m_Fax = "";
			m_Zipcode = "";
			m_Email = "";
			m_Website = "";
			m_SjDwdm = "";
			ChildUnitInfoList = new List<UnitInfo>();
			if (!string.IsNullOrEmpty(newrow["xh"].ToString()))
				m_XH = System.Convert.ToInt32(newrow["xh"]);
			this.m_UnitCode = System.Convert.ToString(newrow["dwdm"]);
			this.m_UnitName = System.Convert.ToString(newrow["dwscgs"]);
			this.m_Leader = System.Convert.ToString(newrow["leader"]);	
			this.m_Tel = System.Convert.ToString(newrow["tel"]);
			this.m_Fax = System.Convert.ToString(newrow["fax"]);
			this.m_Zipcode = System.Convert.ToString(newrow["zipcode"]);
			this.m_Email = System.Convert.ToString(newrow["email"]);
			this.m_Website = System.Convert.ToString(newrow["website"]);
			this.m_SjDwdm = System.Convert.ToString(newrow["sjdwdm"]);
		}
		/// <summary>
		/// 初始化了空值
		/// </summary>
		public UnitInfo()
		{
			m_UnitCode = "";
			m_UnitName = "";
			m_Leader = "";
			m_Tel = "";
			m_Fax = "";
			m_Zipcode = "";
			m_Email = "";
			m_Website = "";
			m_SjDwdm = "";
			ChildUnitInfoList = new List<UnitInfo>();
		}
	}

	/// <summary>
	/// 角色类
	/// </summary>
	public class RoleInfo
	{
		private int m_XH;					//序号
		private string m_RoleName;			//角色名称
		private string m_RoleInfoEx;			//角色说明
		/// <summary>
		/// Kept as the raw column text and not parsed into a bool, so callers compare the string
		/// themselves.
		/// </summary>
		private string m_IsEnable;				//是否启用
		private string m_RoleType;				//角色类型
		private string m_OwnerGuid;				//所有者GUID
		/// <summary>
		/// Starts as an empty list in both constructors. The setter can replace it, including with
		/// null.
		/// </summary>
		private List<RoleInfo> m_ChildRoleInfoList;	//包含的下级角色
		/// <summary>
		/// 序号
		/// </summary>
		public int XH
		{
			get
			{
				return m_XH;
			}
			set
			{
				m_XH = value;
			}
		}
		/// <summary>
		/// 角色名称
		/// </summary>
		public string RoleName
		{
			get
			{
				return m_RoleName;
			}
			set
			{
				m_RoleName = value;
			}
		}

		/// <summary>
		/// 角色说明
		/// </summary>
		public string RoleInfoEx
		{
			get
			{
				return m_RoleInfoEx;
			}
			set
			{
				m_RoleInfoEx = value;
			}
		}

		/// <summary>
		/// 是否启用
		/// </summary>
		public string IsEnable
		{
			get
			{
				return m_IsEnable;
			}
			set
			{
				m_IsEnable = value;
			}
		}

		/// <summary>
		/// 角色类型
		/// </summary>
		public string RoleType
		{
			get
			{
				return m_RoleType;
			}
			set
			{
				m_RoleType = value;
			}
		}

		/// <summary>
		/// 所有者GUID
		/// </summary>
		public string OwnerGuid
		{
			get
			{
				return m_OwnerGuid;
			}
			set
			{
				m_OwnerGuid = value;
			}
		}

		/// <summary>
		/// 下级角色列表
		/// </summary>
		public List<RoleInfo> ChildRoleInfoList
		{
			get
			{
				return m_ChildRoleInfoList;
			}
			set
			{
				m_ChildRoleInfoList = value;
			}
		}

		public RoleInfo(DataRow newrow)
		{
			m_RoleName = "";
			m_RoleInfoEx = "";
			m_IsEnable = "";
			m_RoleType = "";
			m_OwnerGuid = "";
			m_ChildRoleInfoList = new List<RoleInfo>();
			// As in UserInfo, Convert.ToInt16 throws OverflowException on values beyond 32767.
			if (!string.IsNullOrEmpty(newrow["xh"].ToString()))
				m_XH = System.Convert.ToInt16(newrow["xh"]);
			this.m_RoleName = System.Convert.ToString(newrow["rolename"]);
			this.m_RoleInfoEx = System.Convert.ToString(newrow["roleinfo"]);
			this.m_IsEnable = System.Convert.ToString(newrow["isenable"]);	
			this.m_RoleType = System.Convert.ToString(newrow["roletype"]);
			this.m_OwnerGuid = System.Convert.ToString(newrow["ownerguid"]);
		}
		/// <summary>
		/// 初始化了空值
		/// </summary>
		public RoleInfo()
		{
			m_RoleName = "";
			m_RoleInfoEx = "";
			m_IsEnable = "";
			m_RoleType = "";
			m_OwnerGuid = "";
			m_ChildRoleInfoList = new List<RoleInfo>();
		}
	}
	/// <summary>
	/// IP权限管理
	/// </summary>
	public class IPUserBandInfo
	{
		/// <summary>
		/// Only this list is initialised by the constructor. The string fields stay null until set.
		/// </summary>
		private List<IPUserBandInfo> m_lstChildIPUserBandInfoList;
		private string m_ID;//主键 GUID
		private string m_Login;//登录名
		/// <summary>
		/// Stored as plain text. Nothing here parses or matches the address.
		/// </summary>
		private string m_IP;	//IP地址	192.168.*.*
		private string m_IsEnble;	//是否启用
		private string m_IsLock;	//是否锁定

		public string ID
		{
			get
			{
				return m_ID;
			}
			set
			{
				m_ID = value;
			}
		}
		public string Login
		{
			get
			{
				return m_Login;
			}
			set
			{
				m_Login = value;
			}
		}
		public string IP
		{
			get
			{
				return m_IP;
			}
			set
			{
				m_IP = value;
			}
		}
		public string IsEnble
		{
			get
			{
				return m_IsEnble;
			}
			set
			{
				m_IsEnble = value;
			}
		}
		public string IsLock
		{
			get
			{
				return m_IsLock;
			}
			set
			{
				m_IsLock = value;
			}
		}
		public List<IPUserBandInfo> ChildIPUserBandInfoList
		{
			get
			{
				return m_lstChildIPUserBandInfoList;
			}
			set
			{
				m_lstChildIPUserBandInfoList = value;
			}
		}
		/// <summary>
		/// Gives an empty child list so callers can add to it at once. ID, Login, IP and the flag
		/// strings remain null.
		/// </summary>
		public IPUserBandInfo()
		{
			m_lstChildIPUserBandInfoList = new List<IPUserBandInfo> ();
		}
	}
}
