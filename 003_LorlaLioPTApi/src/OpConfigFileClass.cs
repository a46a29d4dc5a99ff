/*
 * Keeps name/value settings in the first table of a DataSet that is mirrored to an XML file. The
 * constructor loads the file; if the file is missing or unreadable, it is replaced with a default
 * one-row table written together with its schema. Reads find a row by ItemName through a DataTable
 * filter and return "" when none matches. Each set or delete changes the in-memory table and then
 * rewrites the whole file. The item methods rely on table 0 having ItemName and Value columns.
 */
using System;
using System.Data ;
using System.IO ;
using System.Windows.Forms;

namespace LorlaLio.PTApi
{
	/// <summary>
	/// OpConfigFileClass 的摘要说明。
	/// </summary>
	public class OpConfigFileClass
	{
		private string configFilePath;
		private DataSet ds_config;

		public OpConfigFileClass(string ConfigFilePath)
		{
			configFilePath = ConfigFilePath;
			 InitConfig();
		}

		public OpConfigFileClass()
		{
			configFilePath = Path.Combine(PTPublicInfo.GetCurRunPath(), "SysConfig.han");  //配置文件路径
			 InitConfig();
		}


		/// <summary>
		/// 初始化，私有
		/// </summary>
		private void InitConfig()
		{
			ds_config = new DataSet();
			if ( FileExist(configFilePath )  )    //如果配置文件存在，就读配置文件 DataSet
			{
				try
				{
					ds_config.ReadXml(configFilePath);  //读配置文件
				}
				catch(Exception ex)
				{
					// On a read error the user is warned, the file is removed and a default file
					// is written; GenenateDefaultStarupFile replaces ds_config, so nothing partly
					// read survives.
					ShowMessage("配置文件出错，系统将自动对其重建，原配置信息将丢失！\n错误：" + ex.Message );
					//删除配置文件，使用默认配置
					DeleteFile(configFilePath);
					GenenateDefaultStarupFile();   //生成默认的配置文件
				}
			}
			else   //如果配置文件不存在，就生成 DataSet
			{
				GenenateDefaultStarupFile();   //生成默认的配置文件
			}
		}


		/// <summary>
		/// 生成默认的启动配置文件
		/// </summary>
		private void GenenateDefaultStarupFile()
		{
			ds_config = new DataSet();
			DataTable dt_Config = new DataTable();  //配置的表

			//表中的列
			dt_Config.Columns.Add(new DataColumn("ItemName",typeof(string))) ;
			dt_Config.Columns.Add(new DataColumn("Value",typeof(string))) ;
			dt_Config.TableName = "Startup";   //表名

			//设置表的内容
			DataRow newRow;
			newRow = dt_Config.NewRow();
			newRow["ItemName"] = "FirstConfig";
			newRow["Value"] = "1";
			dt_Config.Rows.Add(newRow);			//配置表加入数据集（或添加到表集合）

			ds_config.Tables.Add(dt_Config);    	//数据集加入表
			string configDir = Path.GetDirectoryName(configFilePath);
			// The folder is created first because WriteXml does not create missing directories; if
			// creation fails, WriteXml throws.
			CreatDir(configDir);
			// WriteSchema stores the table layout in the file, so a later ReadXml recreates the
			// Startup table and its columns even when no rows remain.
			ds_config.WriteXml(configFilePath,XmlWriteMode.WriteSchema);  //创建配置文件，写模式
		}


		/// <summary>
		/// 设置配置文件项
		/// </summary>
		/// <param name="ItemName"></param>
		/// <param name="ItemValue"></param>
		/// <returns></returns>
		public bool SetStartConfigFileItem(string ItemName,string ItemValue)
		{
			//先查此配置项是存在,同名的已经存在?
			string filterRow = GetItemFilter(ItemName);
			DataRow updateRow = null;    //变量
			// Names match exactly through the escaped filter; if several rows share a name, only
			// the first is updated.
			bool m_FoundItem = GetRowByName(ref updateRow, filterRow);   //找到

			if(! m_FoundItem )    //如果同名的项不存在，就添加一行
			{
				// 添加行
				DataRow newRow= ds_config.Tables[0].NewRow();
				newRow["ItemName"] = ItemName;
				newRow["Value"] = ItemValue;
				ds_config.Tables[0].Rows.Add(newRow);
			}
			else    //如果同名的项已经存在，就修改
			{
				updateRow["Value"] = ItemValue;
			}

			//写配置文件
			DeleteFile(configFilePath);    //先删除文件
			ds_config.WriteXml(configFilePath,XmlWriteMode.WriteSchema);  //创建配置文件，写模式
			return true;
		}

		/// <summary>
		/// 删除指定的配置项
		/// </summary>
		/// <param name="ItemName"></param>
		public void DeleteStartConfigFileItem(string ItemName)
		{
			string filterRow = GetItemFilter(ItemName);
			DataRow deleteRow=null;
			if(GetRowByName(ref deleteRow, filterRow))
			{
				// Delete marks the row as deleted, so later filters no longer find it and
				// WriteXml, written without DiffGram, leaves it out. A name that is not found
				// changes nothing and writes nothing.
				deleteRow.Delete();
				DeleteFile(configFilePath);    //删除文件
				//写配置文件
				ds_config.WriteXml(configFilePath,XmlWriteMode.WriteSchema);  //创建配置文件，写模式
			}
		}

		/// <summary>
		/// 获取配置文件项
		/// </summary>
		/// <param name="ItemName"></param>
		/// <returns></returns>
		public string GetStartConfigFileItem(string ItemName)
		{
			string filterRow = GetItemFilter(ItemName);
			string Value = "";
			DataRow updateRow=null;
			if(GetRowByName(ref updateRow, filterRow))
			{
				// A matching row whose Value is DBNull gives "", so the result is never null.
				Value = updateRow["Value"].ToString();
			}
			else
			{
				Value = "";
			}
			return Value;
		}

		/// <summary>
		/// 取消掉所有的设置
		/// </summary>
		public void ClearAllRows()
		{
			// Only the in-memory rows are cleared; the file changes on the next set or delete.
			ds_config.Tables[0].Rows.Clear();
		}

		//生成按配置项名称筛选的条件
		private string GetItemFilter(string ItemName)
		{
			// Single quotes are doubled so the name cannot break the filter: it's becomes
			// ItemName='it''s'. A null name becomes ItemName=''.
			return "ItemName='" + (ItemName == null ? "" : ItemName.Replace("'", "''")) + "'";
		}



		#region 文件处理工具

		/// <summary>
		/// 检查文件是否存在
		/// </summary>
		/// <param name="FileName"></param>
		/// <returns></returns>
		private bool FileExist(string FileName)
		{
			if (! File.Exists(FileName)) 
				return false;
			else 
				return true;
		}

		/// <summary>
		/// 消息显示
		/// </summary>
		/// <param name="Msg"></param>
		private void ShowMessage(string Msg)
		{
			MessageBox.Show(Msg,"确认",MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// 删除文件
		/// </summary>
		/// <param name="FileFullName"></param>
		/// <returns></returns>
		private bool DeleteFile(string FileFullName)
		{
			// A missing file counts as deleted and returns true; only a failed File.Delete returns
			// false.
			if (File.Exists(FileFullName) )	
			{
				try
				{   
					File.Delete (FileFullName);
				}
				catch(Exception )
				{
					return false;
				}				
			}   // 如果文件已删除，那么就返回
			return true;
		}

		/// <summary>
		/// 创建目录
		/// </summary>
		/// <param name="FolderPathName"></param>
		/// <returns></returns>
		private bool CreatDir(string FolderPathName) 
		{
			//如果文件夹存在，就返回真
			if (Directory.Exists(FolderPathName)) return true;
			try
			{
				Directory.CreateDirectory(FolderPathName);
			}
			catch
			{
				return false;	//出错就返回假
			}
			return true;		//成功就返回真
		}


		/// <summary>
		/// 获取行对象
		/// </summary>
		/// <param name="drResult"></param>
		/// <param name="filterRow"></param>
		/// <returns></returns>
		private bool GetRowByName(ref DataRow drResult,string filterRow)
		{
			try
			{
				// Select returns an empty array when nothing matches, so indexing [0] throws and
				// the catch turns that into false; any other Select error is also reported as not
				// found.
				drResult = ds_config.Tables[0].Select(filterRow)[0];
			}
			catch(Exception)
			{
				return false;
			}
			return true;
		}
		#endregion
	}
}
