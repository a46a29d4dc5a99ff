/*
 * Holds one database connection setting (type, server, port, credentials, database name or Oracle
 * SID) and turns it into a provider-specific connection string on demand. SetDbType maps loose
 * text to a DBKind, and DbTypeStr maps it back to display text that SetDbType accepts again.
 * DbConnStr builds its string from the private fields the first time it is read with a non-empty
 * server, and caches it afterwards, so the fields should be set before that first read. Copy
 * duplicates the settings but not the cached string, so a copy builds its own.
 */
using System;
using System.IO;
using LorlaLio.DBAccess;
namespace LorlaLio.PTApi
{
	/// <summary>
	/// DbConfigInfo 的摘要说明。
	/// </summary>
	[Serializable]
	 public class DbConfigInfo
	{
		/// <summary>
		/// 数据库连接配置名称
		/// </summary>
		public string DbConfigName;
		/// <summary>
		/// 数据库连接配置名称Id
		/// </summary>
		public string DbConfigId;
		/// <summary>
		/// Starts as Access in the constructor and changes only through SetDbType or Copy.
		/// </summary>
		private DBKind DBType;

		/// <summary>
		/// 数据库类型 
		/// </summary>
		public DBKind DbType
		{
			get{ return DBType;}
		}

		/// <summary>
		/// 数据库类型 中文 =MSDE  Access  Oracle
		/// </summary>
		public string DbTypeStr
		{
			get
			{ 
				string returnStr=""; 
				// Any kind other than Oracle, SQLServer or SQLite, including the constructor's
				// Access default, is shown as "Access"; SQLServer is shown as "MSDE", which
				// SetDbType maps back to SQLServer.
				switch (DBType) 
				{  
					case DBKind.Oracle :
						returnStr="Oracle";
						break;
					case DBKind.SQLServer :
						returnStr="MSDE";
						break;
					case DBKind.SQLite :
						returnStr="SQLite";
						break;
					default :
						returnStr="Access";
						break;
				}
				return returnStr;
			}
		}


		//设置数据库类型
		public void SetDbType(string TypeStr)
		{
			// Matching ignores case and spaces, so "SQL Server" and "MSDE" both give SQLServer;
			// any unrecognised text, including an empty string, falls back to Access. TypeStr must
			// not be null, since ToLower is called on it.
			switch(TypeStr.ToLower().Replace(" ","").Trim())
			{
				case "oracle":
					DBType=DBKind.Oracle;
					break;
				case "sqlserver":
				case "msde":
					DBType=DBKind.SQLServer;
					break;
				case "sqlite":
					DBType=DBKind.SQLite;
					break;
				default:
					DBType=DBKind.Access;
					break;
			}
		}
		public string DbInfoStr;		
		/// <summary>
		/// 数据库用户名
		/// </summary>
		private string userID;

		/// <summary>
		/// 数据库用户名
		/// </summary>
		public string DbUserId
		{
			get
			{
				return userID;
			}
			set
			{ 
				userID=value;
			}
		}

		private string userPwd;
		/// <summary>
		/// 数据库用户密码
		/// </summary>
		public string DbPwd
		{
			get
			{
				return userPwd;
			}
			set
			{ 
				userPwd=value;
			}
		}

		//数据库名称
		private string dbName;

		/// <summary>
		///  数据库名称
		/// </summary>
		public string DbName
		{
			get
			{
				return dbName;
			}
			set
			{ 
				dbName=value;
			}
		}

		//数据库SID
		private string dbSid;

		/// <summary>
		/// 路径listener 定义的 SID 限于Oracle
		/// </summary>
		public string DbSid
		{
			get
			{
				return dbSid;
			}
			set
			{ 
				dbSid=value;
			}
		}

		
		//服务器名称
		private string server;

		/// <summary>
		/// 服务器IP
		/// </summary>
		public string Dbserver
		{
			get
			{
				return server;
			}
			set
			{ 
                // Only one leading slash or backslash is removed, so "\\srv" is stored as "\srv".
                // A null value throws because StartsWith is called on it.
                if(value.StartsWith("/"))
				{ server=value.Substring(1);return;}
				if(value.StartsWith(@"\"))
				{ server=value.Substring(1);return;}
				server=value;
			}
		}
		//端口号
		private int port;
		/// <summary>
		/// 端口号
		/// </summary>
		public int DbPort
		{
			get{ return port;}
			set{port=value;
			}
		}

		//数据连接字符串
		private string DbConn;
		/// <summary>
		/// 数据连接字符串
		/// </summary>
		public string DbConnStr
		{
			get
			{		
				// Once built, the string stays in DbConn, so later changes to server, port or
				// credentials are not reflected. With an empty server nothing is built, and the
				// stored value, empty from the constructor, is returned.
				if(string.IsNullOrEmpty(DbConn) &&!string.IsNullOrEmpty(server))
				{
					switch(DBType)
					{
						case DBKind.Oracle:
							if(string.IsNullOrEmpty(dbSid))
								DbConn="User ID=" + userID +";PassWord=" + userPwd +";Data Source=(DESCRIPTION =(ADDRESS_LIST =(ADDRESS = (PROTOCOL = TCP)(HOST ="+server+")(PORT =" + port.ToString()+")))(CONNECT_DATA =  (SERVICE_NAME =" + dbName +")))";
							else
								DbConn="User ID=" + userID +";PassWord=" + userPwd +";Data Source=(DESCRIPTION =(ADDRESS_LIST =(ADDRESS = (PROTOCOL = TCP)(HOST ="+server+")(PORT =" + port.ToString()+")))(CONNECT_DATA =  (SID =" + dbSid +")))";
							break;
						case DBKind.SQLServer:
				    		// Port 0 leaves the port out; any other value is appended after a
				    		// comma. Because the constructor's default is 1521, a SQL Server
				    		// setting keeps that port unless it is set to 0: server "srv" with
				    		// port 1433 gives "Server=srv,1433;uid=...".
				    		if(port.Equals(0))
								DbConn="Server=" + server +  ";uid=" + userID + ";pwd=" + userPwd + ";database=" + dbName ;
							else
								DbConn="Server=" + server +  "," + port +";uid=" + userID + ";pwd=" + userPwd + ";database=" + dbName ;
							break;
						case DBKind.SQLite:
							string SQLitePath=server;
							// A server value without a colon is taken as a path relative to the
							// run directory; a password, if any, is appended after a "|"
							// separator.
							if(!SQLitePath.Contains(":"))
								SQLitePath=Path.Combine(PTPublicInfo.GetCurRunPath(),server); 
							if(string.IsNullOrEmpty(userPwd))
								DbConn=SQLitePath;
							else
								DbConn=SQLitePath+ "|"+userPwd;
							break;
						default:
							string DbPath=server;
							if(!DbPath.Contains(":"))
								DbPath=Path.Combine(PTPublicInfo.GetCurRunPath(),server); 
							// The extension is read from the server value, not the combined path:
							// ".mdb" in any case selects the Jet 4.0 provider, and every other
							// extension selects the ACE 12.0 provider.
							if(Path.GetExtension(server).ToLower().Equals (".mdb"))
								DbConn=" Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DbPath +";Persist Security Info=False;Jet OLEDB:Database Password=" + userPwd ;
							else
								DbConn=" Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + DbPath +";Persist Security Info=False;Jet OLEDB:Database Password=" + userPwd ;
							break;
					}
				}
 
				return DbConn;
			}
		}

		/// <summary>
		/// DbInfoStr is not copied; the copy keeps the database type of this
		/// configuration.
		/// </summary>
		public DbConfigInfo Copy()
		{
			// DbConn keeps the constructor's empty value, so the copy builds its connection string
			// from its own fields on first read.
			DbConfigInfo m_DbConfigInfo=new DbConfigInfo();
			m_DbConfigInfo.DBType=this.DBType;
			m_DbConfigInfo.DbUserId=this.DbUserId;
			m_DbConfigInfo.DbPwd =this.DbPwd;
			m_DbConfigInfo.DbName=this.DbName;
			m_DbConfigInfo.DbSid=this.DbSid;
			m_DbConfigInfo.Dbserver=this.Dbserver;
			m_DbConfigInfo.DbPort=this.DbPort;
			m_DbConfigInfo.DbConfigName=this.DbConfigName;
			m_DbConfigInfo.DbConfigId=this.DbConfigId;
			return m_DbConfigInfo;
		}

		/// <summary>
		/// 初始化数据库配置内容
		/// </summary>
		public DbConfigInfo()
		{
			DbConfigName="";
			DbConfigId="";DBType=DBKind.Access;
			DbInfoStr="";userID="";userPwd="";dbName="";
			// Port starts at 1521 for every type; GetPtDBConfig overwrites it, with 0 when the
			// stored port is blank.
			dbSid="";server="";port=1521;DbConn="";
		}

	}
}
