/*
 * Reads platform settings from a StartupInfo.xml file through OpConfigFileClass and resolves its
 * DbId item against a local SysDB.hwdb database through ManageDBConfig. Both constructors fix the
 * two paths, in the run directory or in a given directory, and load the XML file at once, creating
 * it if absent. GetCurDBConfig returns a ready connection string and kind, and GetPtDBConfig fills
 * a DbConfigInfo from the stored record. GetTempDBConfig builds an Access connection string for a
 * temporary database and compacts that file when the TempDbHaveCompact item is "1".
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using LorlaLio.DBAccess;
//系统配置文件 存 xml  格式 

namespace LorlaLio.PTApi
{
	/// <summary>
	/// OPPTConfigFileClass 的摘要说明。
	/// </summary>
	public class OPPTConfigFileClass
	{
		private const string JetEnginePixKey = "<temp-db-password>";
		private string m_ConfigFilePath;
		private OpConfigFileClass m_myConfig;
		private string LocalDbPath;
		public OPPTConfigFileClass()
		{
			m_ConfigFilePath ="";
			LocalDbPath="";
			m_ConfigFilePath=PTPublicInfo.GetCurRunPath() + "StartupInfo.xml";
			
			// When the fixed marker file exists, a message box shows the resolved config path
			// before loading.
			if(File.Exists(@"c:\calroren\debug.txt"))
				MessageBox.Show(m_ConfigFilePath.ToString() +"PTInterface.OPPTConfigFileClass  kong");

			m_myConfig = new OpConfigFileClass(m_ConfigFilePath);
			LocalDbPath=PTPublicInfo.GetCurRunPath() + "SysDB.hwdb";
		}

		public OPPTConfigFileClass(string DirStrPath)
		{
			m_ConfigFilePath ="";
			LocalDbPath="";
			m_ConfigFilePath=Path.Combine(DirStrPath, "StartupInfo.xml");
			
			if(File.Exists(@"c:\calroren\debug.txt"))
				MessageBox.Show(m_ConfigFilePath.ToString() + "PTInterface.OPPTConfigFileClass" );
			
			m_myConfig = new OpConfigFileClass(m_ConfigFilePath);
			LocalDbPath=Path.Combine(DirStrPath,  "SysDB.hwdb" );
		}

		/// <summary>
		/// 获取平台使用的模版名称
		/// </summary>
		/// <returns></returns>
		public string GetPTTemplateName()
		{
			
			string itemName="DbTemplateName";
			string str_TemplateName=m_myConfig.GetStartConfigFileItem(itemName);
			// A missing or empty DbTemplateName item yields "1".
			if(string.IsNullOrEmpty( str_TemplateName))
				str_TemplateName="1";
			return str_TemplateName;
		}
		/// <summary>
		/// 获取表达式需要查询的数据库信息
		/// </summary>
		/// <param name="curDBKind"></param>
		/// <returns></returns>
		public string GetCurDBConfig(ref DBKind curDBKind)
		{
		    string itemName="DbId";
		    string dbID  = m_myConfig.GetStartConfigFileItem(itemName);
			// Without a DbId item this returns an empty string and leaves curDBKind as the caller
			// passed it.
			if(string.IsNullOrEmpty( dbID))
			    return "";
		    ManageDBConfig oM=new ManageDBConfig(LocalDbPath);
			string dataConnStr=	oM.GetCurDBConn(dbID,out curDBKind);
			return dataConnStr;
		}
		/// <summary>
		/// 获取平台数据库信息
		/// </summary>
		/// <returns></returns>
		public DbConfigInfo  GetPtDBConfig()
		{
			try
			{
				DbConfigInfo dbInfo=new DbConfigInfo();
				string itemName="DbId";
				string dbID  = m_myConfig.GetStartConfigFileItem(itemName);
				// Without a DbId item a fresh DbConfigInfo is returned: Access type, port 1521 and
				// empty strings.
				if(string.IsNullOrEmpty( dbID))
					return dbInfo;
				ManageDBConfig oM=new ManageDBConfig(LocalDbPath);
				DBConfigStruct m_DBConfigStruct=oM.GetDBConfigStruct(dbID);
				dbInfo.DbName=m_DBConfigStruct.DBName;
				// A blank port becomes 0. Convert.ToInt16 throws for non-numeric text or for
				// values above 32767, and the catch below rethrows that as a new Exception
				// carrying only the message.
				dbInfo.DbPort=Convert.ToInt16(string.IsNullOrEmpty(m_DBConfigStruct.Port)? "0":m_DBConfigStruct.Port);
				dbInfo.DbPwd=m_DBConfigStruct.DBPass;
				dbInfo.Dbserver=m_DBConfigStruct.DBIP;
				dbInfo.DbUserId=m_DBConfigStruct.DBUser;
				dbInfo.DbSid=m_DBConfigStruct.SID;
				dbInfo.SetDbType( m_DBConfigStruct.dbtype);
				return dbInfo;
			}
			catch(Exception ex)
			{
				throw new Exception("获取平台数据库信息出错：" + ex.Message);
			}
			
		}
		/// <summary>
		/// 获取临时库配置
		/// </summary>
		/// <param name="TempDBKind"></param>
		/// <returns></returns>
		public string GetTempDBConfig(ref DBKind TempDBKind)
		{
		     string localdataConStr=	"";
		     string oldLocalDbPath="DataBase\\PtTemp.mdb";
		     oldLocalDbPath=	Path.Combine(PTPublicInfo.GetCurRunPath(),oldLocalDbPath);
			// If PtTemp.mdb is absent, the result stays empty and TempDBKind is left unchanged.
			if(File.Exists(oldLocalDbPath))
			   {
				   TempDBKind=DBKind.Access;
				   localdataConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
				   localdataConStr += oldLocalDbPath;
				   localdataConStr += ";Persist Security Info=False;Jet OLEDB:Database Password=";
				   localdataConStr += JetEnginePixKey;
			   }
			// The flag is checked whether or not the file exists. GetConfigItemValue returns ""
			// for a missing item, so Equals is never called on null. The flag is reset to "0"
			// after every attempt, because DBCompact swallows its own errors.
			if(GetConfigItemValue("TempDbHaveCompact").Equals("1"))
				{
					DBCompact(oldLocalDbPath,JetEnginePixKey);
					SetConfigItemValue("TempDbHaveCompact","0");
				}
				return localdataConStr;
		}

		//获取配置项的值
		public string GetConfigItemValue(string ItemName)
		{
			return  m_myConfig.GetStartConfigFileItem(ItemName);
		}

		public void SetConfigItemValue(string ItemName,string Value)
		{
			m_myConfig.SetStartConfigFileItem(ItemName,Value);
		}
		//压缩Access 文件
		private void DBCompact(string file, string pass)
		{
			try
			{
				string con = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
				con += file;
				con += ";Persist Security Info=False;Jet OLEDB:Database Password=";
				con += pass;

				// Any earlier temporary file is deleted first, so the compacted copy can be
				// written under that name.
				string newFile = Path.Combine(Path.GetTempPath(),"tempdb.mdb");	
				if (File.Exists(newFile))
				{
					File.Delete(newFile);
				}

				// JRO.JetEngine is created late-bound from its ProgID and called by reflection, so
				// no interop reference is needed at build time.
				object JRO = Activator.CreateInstance(System.Type.GetTypeFromProgID("JRO.JetEngine"));
				object [] arg = {con, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + newFile + ";Jet OLEDB:Engine Type=5"};
				JRO.GetType().InvokeMember("CompactDatabase",BindingFlags.InvokeMethod, null,JRO, arg);

				// The original is replaced by the compacted copy before the COM object is
				// released; any exception along the way is caught and ignored.
				File.Delete(file);
				File.Move(newFile,file);
				Marshal.ReleaseComObject(JRO);
                JRO=null;
			}
			catch{}
		}

	}
}
