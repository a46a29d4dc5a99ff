/*
 * Loads and saves an ETL task's configuration as a single row of BD_ETL_TaskListInfo keyed by
 * TaskID, and also lists or deletes tasks. Reading fetches the row into a DataTable, then a fixed
 * sequence of helpers parses each column into one part of a TaskConfigInfo. Most columns are '|',
 * ',' or ';' delimited text; one is a BinaryFormatter blob. Saving runs the mirror sequence of
 * writers over the same row, changing only differing values, and then writes the table back with
 * the same select statement. Private helpers report failures through the ErrMsg field, which the
 * public methods copy into their ref ErrMsg argument, and every writer must keep the field order
 * and separators its reader expects.
 */
using System;
using System.Data;
using LorlaLio.DBAccess;
using LANBEREX.ETLDatabaseService;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace ETLWebInterface
{
	/// <summary>
	/// One instance holds one database connection and the last error text; it is not tied to a
	/// task, so each public call passes the TaskID or task object it works on.
	/// </summary>
	public class TaskSaveAndLoad
	{
		/// <summary>
		/// Created by the two connecting constructors with exceptions turned off, so each database
		/// call here is checked by its bool result and MyDB.ErrMsg; it stays null after the
		/// parameterless constructor.
		/// </summary>
		DBAccess MyDB;
		/// <summary>
		/// Last failure text written by the private helpers; the public methods copy it into their
		/// ref ErrMsg argument, which has the same name and hides this field inside them, hence the
		/// explicit this.ErrMsg there.
		/// </summary>
		public string ErrMsg;



		/// <summary>
		/// 构造函数,数据库访问对象
		/// </summary>
		public TaskSaveAndLoad(DBAccess opDB)
		{
			MyDB = null;
			ErrMsg = "";

			// A fresh DBAccess with the same kind and connection string, so the NeedThrowException
			// setting below does not alter the caller's opDB.
			MyDB = new DBAccess(opDB.curDBKind, opDB.ConnStr);
			// With exceptions off, database errors come back as false plus MyDB.ErrMsg, which is
			// the only failure path the methods below check.
			MyDB.NeedThrowException = false;
		}
		/// <summary>
		/// 构造函数，需要数据库类型和连接串
		/// </summary>
		public TaskSaveAndLoad(DBKind curDBKind, string ConnStr)
		{
			MyDB = null;
			ErrMsg = "";

			MyDB = new DBAccess(curDBKind, ConnStr);
			MyDB.NeedThrowException = false;
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		public TaskSaveAndLoad()
		{
			// No database object is made here, so GetTaskList, DelSpecTask, GetTaskConfigInfo and
			// UpdateTaskInfo cannot run on an instance built this way; the parsing methods that do
			// not touch MyDB still can.
			MyDB = null;
			ErrMsg = "";
		}



		/// <summary>
		/// 获取任务配置信息
		/// </summary>
		/// <param name="strTaskID">任务ID，唯一</param>
		/// <param name="ErrMsg">错误信息</param>
		/// <returns>任务配置信息</returns>
		public TaskConfigInfo GetTaskConfigInfo(string strTaskID, ref string ErrMsg)
		{
			if (string.IsNullOrEmpty(strTaskID))
			{
				ErrMsg = "任务ID不能为空！";
				return null;
			}

			DataTable dt = new DataTable();

			// A failed query and an empty result are told apart: the first reports the database
			// error, the second the unknown task below.
			if (!LoadTaskConfig(dt, strTaskID))
			{
				ErrMsg = this.ErrMsg;
				return null;
			}
			if (dt.Rows.Count == 0)
			{
				ErrMsg = "当前任务ID不存在！";
				return null;
			}
			TaskConfigInfo curTaskInfo = new TaskConfigInfo();
			// The new object's parts are filled in place or replaced through ref by
			// DataTableToTaskInfo; any parse failure drops the whole result and returns null with
			// ErrMsg set.
			if (!DataTableToTaskInfo(curTaskInfo, dt))
			{
				ErrMsg = this.ErrMsg;
				return null;
			}
			return curTaskInfo;
		}
		/// <summary>
		/// 更新任务配置信息
		/// </summary>
		public bool UpdateTaskInfo(TaskConfigInfo curTaskInfo, ref string ErrMsg)
		{
			if (string.IsNullOrEmpty(curTaskInfo.TaskBaseInfoConfig.TaskID))
			{
				ErrMsg = "任务ID不能为空！";
				return false;
			}

			DataTable dt = new DataTable();

			// The existing row is loaded first, so the writers below change only columns whose
			// values differ.
			if (!LoadTaskConfig(dt, curTaskInfo.TaskBaseInfoConfig.TaskID))
			{
				ErrMsg = this.ErrMsg;
				return false;
			}
			// No row yet for this ID: a new row carrying only TaskID is added to the table in the
			// Added state, and the same writers and save then run over it.
			if (dt.Rows.Count == 0)
			{
				DataRow newRow = dt.NewRow();
				newRow["TaskID"] = curTaskInfo.TaskBaseInfoConfig.TaskID;

				dt.Rows.Add(newRow);
			}
			// Fills every configuration column of dt.Rows[0]; stops at the first part that fails
			// and keeps the ErrMsg from that part.
			if (!TaskInfoToDataTable(curTaskInfo, dt))
			{
				ErrMsg = this.ErrMsg;
				return false;
			}
			// Saved with the same select as LoadTaskConfig, so the statement matches the one row
			// held in dt.
			if (!SaveTaskConfig(dt, curTaskInfo.TaskBaseInfoConfig.TaskID))
			{
				ErrMsg = this.ErrMsg;
				return false;
			}
			return true;
		}
		/// <summary>
		/// 获取任务列表
		/// </summary>
		/// <param name="dtTask">获取到的任务列表</param>
		/// <param name="ErrMsg">错误信息</param>
		public bool GetTaskList(DataTable dtTask, ref string ErrMsg)
		{
			// Selects only the summary columns shown in the list, sorted by TaskName; the
			// configuration columns are not fetched here.
			string strSql = "select TaskID,TaskName,TaskType,TaskRemark,RunCycleConfig,EnMonitor,Enable from BD_ETL_TaskListInfo order by TaskName";
			if (!MyDB.GetDataTable(strSql, ref dtTask))
			{
				ErrMsg = MyDB.ErrMsg;
				return false;
			}
			return true;
		}
		/// <summary>
		/// 删除任务
		/// </summary>
		public bool DelSpecTask(string strTaskID, ref string ErrMsg)
		{
			// Deletes the task row, then its run log, error list and delete log, in that order;
			// each statement runs on its own, and a failure returns at once with the earlier
			// deletes already done.
			string strSql = "delete from BD_ETL_TaskListInfo where TaskID='" + SqlQuote(strTaskID) + "'";
			if (!MyDB.ExecSql(strSql))
			{
				ErrMsg = MyDB.ErrMsg;
				return false;
			}
			strSql = "delete from ETL_TaskRunLog where TaskID='" + SqlQuote(strTaskID) + "'";
			if (!MyDB.ExecSql(strSql))
			{
				ErrMsg = MyDB.ErrMsg;
				return false;
			}
			strSql = "delete from ETL_TaskRunLogErrList where TaskID='" + SqlQuote(strTaskID) + "'";
			if (!MyDB.ExecSql(strSql))
			{
				ErrMsg = MyDB.ErrMsg;
				return false;
			}
			// This table keys the task under DELLOG_TASKID rather than TaskID.
			strSql = "delete from ETL_DELLOG where DELLOG_TASKID='" + SqlQuote(strTaskID) + "'";
			if (!MyDB.ExecSql(strSql))
			{
				ErrMsg = MyDB.ErrMsg;
				return false;
			}
			return true;
		}
		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		private string SqlQuote(string s)
		{
			// Doubles each single quote so the value stays inside the quoted SQL literal; for
			// example a'b becomes a''b, and null becomes an empty string.
			if (s == null) return "";
			return s.Replace("'", "''");
		}
		/// <summary>
		/// 根据任务ID,获取任务信息
		/// </summary>
		private bool LoadTaskConfig(DataTable dt, string strTaskID)
		{
			string strSql = "select * from BD_ETL_TaskListInfo where TaskID='" + SqlQuote(strTaskID) + "'";
			if (!MyDB.GetDataTable(strSql, ref dt))
			{
				ErrMsg = MyDB.ErrMsg;
				return false;
			}
			return true;
		}
		/// <summary>
		/// 保存任务信息
		/// </summary>
		private bool SaveTaskConfig(DataTable dt, string strTaskID)
		{
			string strSql = "select * from BD_ETL_TaskListInfo where TaskID='" + SqlQuote(strTaskID) + "'";
			// UpdateDateTable receives the changed table together with the same select that loaded
			// it.
			if (!MyDB.UpdateDateTable(dt, strSql))
			{
				ErrMsg = MyDB.ErrMsg;
				return false;
			}
			return true;
		}
		/// <summary>
		/// Assigns only when the text forms differ, so a column whose value has not changed is not
		/// written; for example a stored 1 and a new value 1 both print as "1" and no write
		/// happens. A DBNull cell prints as an empty string, so writing an empty string over it is
		/// also skipped. FdValue must be non-null, since its ToString is called.
		/// </summary>
		private void AssiginDataRow(DataRow curRow, string FieldName, object FdValue)
		{
			if (curRow[FieldName].ToString() != FdValue.ToString())
			{
				curRow[FieldName] = FdValue;
			}
		}

		/// <summary>
		/// 将任务对象存储到数据库中
		/// </summary>
		private bool TaskInfoToDataTable(TaskConfigInfo curTaskInfo, DataTable dt)
		{
			// The seven parts are written in a fixed order into the one row; the first failure
			// stops the rest and returns false with ErrMsg set by that part.
			if (!TaskBaseInfoConfigToDataTable(curTaskInfo.TaskBaseInfoConfig, dt))
			{
				return false;
			}
			if (!TaskDBSourceConfigToDataTable(curTaskInfo.TaskDBSourceConfig, dt))
			{
				return false;
			}
			if (!TaskDBTargetConfigToDataTable(curTaskInfo.TaskDBTargetConfig, dt))
			{
				return false;
			}
			if (!TaskTableMappingConfigToDataTable(curTaskInfo.TaskTableMappingConfig, dt))
			{
				return false;
			}
			if (!TaskRunCycleConfigToDataTable(curTaskInfo.TaskRunCycleConfig, dt))
			{
				return false;
			}
			if (!TaskEventConfigToDataTable(curTaskInfo.TaskEvenInfoConfig, dt))
			{
				return false;
			}
			if (!TaskDBAdvanceConfigToDataTable(curTaskInfo.TaskDBAdvanceConfig, dt))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// 从数据库表中加载到对象中
		/// </summary>
		private bool DataTableToTaskInfo(TaskConfigInfo curTaskInfo, DataTable dt)
		{
			// Reads the parts in the same order TaskInfoToDataTable writes them; the last five
			// receive their target through ref, so a parser may replace the object held by
			// curTaskInfo.
			if (!DataTableToTaskBaseInfoConfig(dt, curTaskInfo.TaskBaseInfoConfig))
			{
				return false;
			}
			if (!InitTaskDBSourceConfig(dt, curTaskInfo.TaskDBSourceConfig))
			{
				return false;
			}
			if (!DataTableToTaskDBTargetConfig(dt, ref curTaskInfo.TaskDBTargetConfig))
			{
				return false;
			}
			if (!DataTableToTaskTableMappingConfig(dt, ref curTaskInfo.TaskTableMappingConfig))
			{
				return false;
			}
			if (!InitTaskRunCycleConfig(dt, ref curTaskInfo.TaskRunCycleConfig))
			{
				return false;
			}
			if (!DataTableToTaskEventConfig(dt, ref curTaskInfo.TaskEvenInfoConfig))
			{
				return false;
			}
			if (!DataTableToTaskDBAdvanceConfig(dt, ref curTaskInfo.TaskDBAdvanceConfig))
			{
				return false;
			}
			return true;
		}





		/// <summary>
		/// 任务基本配置信息转MemTable
		/// </summary>
		private bool TaskBaseInfoConfigToDataTable(TaskBaseInfo o, DataTable dt)
		{
			// Every writer assumes dt already holds the task's row at index 0, which
			// UpdateTaskInfo ensures before calling them.
			DataRow curRow = dt.Rows[0];

			try
			{
				AssiginDataRow(curRow, "TaskName", o.TaskName);
				// The enum is stored as its integer value and the flags below as 1 or 0, which is
				// what DataTableToTaskBaseInfoConfig compares against.
				AssiginDataRow(curRow, "TaskType", (int)o.TaskTypeName);
				AssiginDataRow(curRow, "TaskRemark", o.TaskRemark);
				if (o.Enable)
				{
					AssiginDataRow(curRow, "Enable", 1);
				}
				else
				{
					AssiginDataRow(curRow, "Enable", 0);
				}
				if (o.EnWebMonitor)
				{
					AssiginDataRow(curRow, "EnMonitor", 1);
				}
				else
				{
					AssiginDataRow(curRow, "EnMonitor", 0);
				}
				if (o.EnWebEdit)
				{
					AssiginDataRow(curRow, "EnWebEdit", 1);
				}
				else
				{
					AssiginDataRow(curRow, "EnWebEdit", 0);
				}
			}
			catch (Exception E)
			{
				ErrMsg = E.Message;
				return false;
			}
			return true;
		}
		/// <summary>
		/// DataTable转任务基本配置信息
		/// </summary>
		private bool DataTableToTaskBaseInfoConfig(DataTable o, TaskBaseInfo TaskConfig)
		{
			DataRow curRow = o.Rows[0];

			TaskConfig.TaskID = curRow["TaskID"].ToString();
			TaskConfig.TaskName = curRow["TaskName"].ToString();
			string strTaskType = curRow["TaskType"].ToString();
			// An empty TaskType, including a DBNull cell, is read as type 0.
			if (string.IsNullOrEmpty(strTaskType)) strTaskType = "0";
			TaskConfig.TaskTypeName = (TaskType)int.Parse(strTaskType);
			TaskConfig.TaskRemark = curRow["TaskRemark"].ToString();

			string str = curRow["Enable"].ToString();
			// Only the text "1" counts as true; "0", an empty cell or any other value gives false.
			if (str == 1.ToString())
			{
				TaskConfig.Enable = true;
			}
			else
			{
				TaskConfig.Enable = false;
			}
			str = curRow["EnMonitor"].ToString();
			if (str == 1.ToString())
			{
				TaskConfig.EnWebMonitor = true;
			}
			else
			{
				TaskConfig.EnWebMonitor = false;
			}
			str = curRow["EnWebEdit"].ToString();
			if (str == 1.ToString())
			{
				TaskConfig.EnWebEdit = true;
			}
			else
			{
				TaskConfig.EnWebEdit = false;
			}
			// A task loaded from the database is marked as being edited.
			TaskConfig.CurEditState = TaskEditState.Edit;
			return true;
		}


		/// <summary>
		/// 初始化数据源数据库配置信息
		/// </summary>
		public bool InitTaskDBSourceConfig(DataTable dtTask, DBSourceConfig TaskDBSourceConfig)
		{
			try
			{
				// The column holds nine '|' separated fields: data source type, DB kind, user
				// name, stored password, database name, link mode, host, port and file or folder
				// path.
				string strConnConfig = dtTask.Rows[0]["DBSourceConfig"].ToString();
				// A blank column returns success and leaves the caller's object as it was; the
				// null assigned here only changes the local parameter.
				if (string.IsNullOrEmpty(strConnConfig.Trim()))
				{
					TaskDBSourceConfig = null;
					return true;
				}
				string[] Items = strConnConfig.Split('|');
				TaskDBSourceConfig.TaskDataSourceType = (DataSourceType)int.Parse(Items[0]);
				TaskDBSourceConfig.DBConfig.CurDBKind = (DBKind)int.Parse(Items[1]);
				TaskDBSourceConfig.DBConfig.DBUserName = Items[2];
				// An empty password field is skipped, so DBUserPwd keeps its prior value instead
				// of going through MyMethod.GetDecryptStr.
				if (!string.IsNullOrEmpty(Items[3])) TaskDBSourceConfig.DBConfig.DBUserPwd = TeldeZa.MyMethod.GetDecryptStr(Items[3]);
				TaskDBSourceConfig.DBConfig.DBDataBaseName = Items[4];
				TaskDBSourceConfig.DBConfig.LinkMode = (TeldeZa.DBLinkConfig.OracleDBLinkMode)int.Parse(Items[5]);
				TaskDBSourceConfig.DBConfig.DBIPPath = Items[6];
				TaskDBSourceConfig.DBConfig.Port = int.Parse(Items[7]);
				TaskDBSourceConfig.SelFileOrFolderPath = Items[8];
			}
			catch (Exception E)
			{
				// Too few fields or a non-numeric number field throw and are reported through
				// ErrMsg.
				ErrMsg = E.Message;
				return false;
			}
			return true;
		}
		/// <summary>
		/// 数据源数据库配置信息转MemTable
		/// </summary>
		private bool TaskDBSourceConfigToDataTable(DBSourceConfig o, DataTable dt)
		{
			try
			{
				// A null source config is stored as an empty string, which the reader treats as no
				// source.
				string strSourceDBConfig = "";
				if (o != null)
				{
					strSourceDBConfig = ((int)o.TaskDataSourceType).ToString();
					strSourceDBConfig += "|";
					strSourceDBConfig += ((int)o.DBConfig.CurDBKind).ToString();
					strSourceDBConfig += "|";
					strSourceDBConfig += o.DBConfig.DBUserName;
					strSourceDBConfig += "|";
					// The password goes through MyMethod.GetEecryptStr only when present; an empty
					// one leaves its field empty, so the reader skips GetDecryptStr. Example with
					// no password: 0|2|user||db|0|host|1521|path.
					if (string.IsNullOrEmpty(o.DBConfig.DBUserPwd))
					{
						strSourceDBConfig += "";
					}
					else
					{
						strSourceDBConfig += TeldeZa.MyMethod.GetEecryptStr(o.DBConfig.DBUserPwd);
					}
					strSourceDBConfig += "|";
					strSourceDBConfig += o.DBConfig.DBDataBaseName;
					strSourceDBConfig += "|";
					strSourceDBConfig += ((int)o.DBConfig.LinkMode).ToString();
					strSourceDBConfig += "|";
					strSourceDBConfig += o.DBConfig.DBIPPath;
					strSourceDBConfig += "|";
					strSourceDBConfig += o.DBConfig.Port;
					strSourceDBConfig += "|";
					strSourceDBConfig += o.SelFileOrFolderPath;
				}
				AssiginDataRow(dt.Rows[0], "DBSourceConfig", strSourceDBConfig);
			}
			catch (Exception E)
			{
				ErrMsg = E.Message;
				return false;
			}
			return true;
		}


		/// <summary>
		/// DataTable转目标数据表信息
		/// </summary>
		private bool DataTableToTaskDBTargetConfig(DataTable o, ref DBTargetConfig TaskConfig)
		{
			try
			{
				// The format is type|link|path|ftp, where link is the seven comma fields from
				// FormDBLinkConfigString and ftp is IP,port,path,user,password; commas inside one
				// '|' part do not disturb the outer split.
				string strTaskTargetConfig = o.Rows[0]["DBTargetConfig"].ToString();
				if (string.IsNullOrEmpty(strTaskTargetConfig.Trim()))
				{
					return true;
				}
				string[] Items = strTaskTargetConfig.Split('|');
				// Fewer than four '|' parts is reported as a format error; a blank column has
				// already returned with the object unchanged.
				if (Items.Length < 4)
				{
					ErrMsg = "数据目标存储数据格式不正确！";
					return false;
				}
				TaskConfig.CurDataTargetType = (DataSourceType)int.Parse(Items[0]);

				string strDBLinkConfig = Items[1];
				// Its bool result is not used here: a link string that fails to parse leaves
				// DBConfig with whatever fields were set before the failure.
				ExpouseDBLinkConfig(ref TaskConfig.DBConfig, strDBLinkConfig);

				TaskConfig.SelFileOrFolderPath = Items[2];

				string strFTPConfig = Items[3];
				// Five comma fields in the order TaskDBTargetConfigToDataTable writes them; a
				// shorter list throws and is reported through ErrMsg.
				string[] FTPConfig = strFTPConfig.Split(',');
				TaskConfig.TargetFTPConfig.IP = FTPConfig[0];
				TaskConfig.TargetFTPConfig.Port = int.Parse(FTPConfig[1]);
				TaskConfig.TargetFTPConfig.Path = FTPConfig[2];
				TaskConfig.TargetFTPConfig.UserName = FTPConfig[3];
				TaskConfig.TargetFTPConfig.UserPwd = FTPConfig[4];
			}
			catch (Exception E)
			{
				ErrMsg = E.Message;
				return false;
			}
			return true;
		}
		/// <summary>
		/// 目标数据表对象转MemTable
		/// </summary>
		private bool TaskDBTargetConfigToDataTable(DBTargetConfig o, DataTable dt)
		{
			try
			{
				string strTaskTargetConfig = "";
				// Every value is written even when empty, so the reader always finds four '|'
				// parts; a null o throws inside the try and is reported through ErrMsg.
				strTaskTargetConfig = ((int)o.CurDataTargetType).ToString();
				strTaskTargetConfig += "|";
				strTaskTargetConfig += FormDBLinkConfigString(o.DBConfig);
				strTaskTargetConfig += "|";
				strTaskTargetConfig += o.SelFileOrFolderPath;
				strTaskTargetConfig += "|";
				strTaskTargetConfig += o.TargetFTPConfig.IP;
				strTaskTargetConfig += "," + o.TargetFTPConfig.Port.ToString();
				strTaskTargetConfig += "," + o.TargetFTPConfig.Path;
				strTaskTargetConfig += "," + o.TargetFTPConfig.UserName;
				strTaskTargetConfig += "," + o.TargetFTPConfig.UserPwd;

				AssiginDataRow(dt.Rows[0], "DBTargetConfig", strTaskTargetConfig);
			}
			catch (Exception E)
			{
				ErrMsg = E.Message;
				return false;
			}
			return true;
		}
		/// <summary>
		/// 将数据库连接配置生成连接串
		/// </summary>
		private string FormDBLinkConfigString(TeldeZa.DBLinkConfig o)
		{
			// Seven comma fields: DB kind, user, password via GetEecryptStr or empty, database
			// name, link mode, host and port; for example 2,user,,db,0,host,1521 when no password
			// is set. ExpouseDBLinkConfig reads the same positions.
			string strDBLinkConfig = ((int)o.CurDBKind).ToString();
			strDBLinkConfig += "," + o.DBUserName;
			if (string.IsNullOrEmpty(o.DBUserPwd))
			{
				strDBLinkConfig += ",";
			}
			else
			{
				strDBLinkConfig += "," + TeldeZa.MyMethod.GetEecryptStr(o.DBUserPwd);
			}
			strDBLinkConfig += "," + o.DBDataBaseName;
			strDBLinkConfig += "," + ((int)o.LinkMode).ToString();
			strDBLinkConfig += "," + o.DBIPPath;
			strDBLinkConfig += "," + o.Port;
			return strDBLinkConfig;
		}
		/// <summary>
		/// 将连接串解析为数据库连接配置
		/// </summary>
		private bool ExpouseDBLinkConfig(ref TeldeZa.DBLinkConfig o, string s)
		{
			try
			{
				// Any failure returns false without touching ErrMsg, and fields assigned before
				// the failing one keep their new values; for example the text null fails at the
				// first int.Parse and leaves o unchanged.
				string[] FS = s.Split(',');
				o.CurDBKind = (DBKind)int.Parse(FS[0]);
				o.DBUserName = FS[1];
				if (!string.IsNullOrEmpty(FS[2])) o.DBUserPwd = TeldeZa.MyMethod.GetDecryptStr(FS[2]);
				o.DBDataBaseName = FS[3];
				o.LinkMode = (TeldeZa.DBLinkConfig.OracleDBLinkMode)int.Parse(FS[4]);
				o.DBIPPath = FS[5];
				o.Port = int.Parse(FS[6]);
			}
			catch
			{
				return false;
			}
			return true;
		}



		/// <summary>
		/// 将DataTable中的表映射配置信息转化为对象
		/// </summary>
		private bool DataTableToTaskTableMappingConfig(DataTable o, ref TableMappingConfig s)
		{
			try
			{
				// The column holds the BinaryFormatter bytes of the whole TableMappingConfig; an
				// empty array keeps the object passed in.
				Byte[] TableMapPluginConfig = (Byte[])(o.Rows[0]["TableMappingConfig"]);
				if (TableMapPluginConfig.Length == 0) return true;
				// Uses the byte overload, which limits the types it will create through
				// TableMappingConfigBinder.
				s = Desrialize<TableMappingConfig>(s, TableMapPluginConfig);
			}
			catch (Exception E)
			{
				ErrMsg = E.Message;
				return false;
			}
			return true;
		}
		/// <summary>
		/// 将表映射配置信息的对象转化为DataTable
		/// </summary>
		private bool TaskTableMappingConfigToDataTable(TableMappingConfig o, DataTable s)
		{
			try
			{
				// Assigned directly rather than through AssiginDataRow, because that helper
				// compares ToString, and every byte array prints the same type name, so it would
				// never write.
				Byte[] TableMapPluginConfig = SerializeableToBytes<TableMappingConfig>(o);
				s.Rows[0]["TableMappingConfig"] = TableMapPluginConfig;
			}
			catch (Exception E)
			{
				ErrMsg = E.Message;
				return false;
			}
			return true;
		}
		/// <summary>
		/// 将DataTable中的表映射配置信息转化为对象(没用)
		/// </summary>
		private void DataTableToTableMapConfig(TableMappingConfig o, DataTable s)
		{
			string Str;
			// Builds one TableMapping per row, sorted by TableName; each column is parsed only
			// when non-empty, so absent parts keep the defaults of a new TableMapping.
			foreach (DataRow dr in s.Select("", "TableName"))
			{
				TableMapping curMap = new TableMapping();

				Str = dr["TaskSourceTableConfig"].ToString();
				if (!string.IsNullOrEmpty(Str))
				{
					ExpouseSourceTableConfig(ref curMap.TaskSourceTableConfig, Str);
				}

				Str = dr["TaskTargetTableConfig"].ToString();
				if (!string.IsNullOrEmpty(Str))
				{
					ExpouseTargetTableConfig(ref curMap.TaskTargetTableConfig, Str);
				}

				Str = dr["TaskTableFieldMappingConfig"].ToString();
				if (!string.IsNullOrEmpty(Str))
				{
					ExpouseTableMapping(ref curMap, Str);
				}

				Str = dr["TaskTablePriority"].ToString();
				if (!string.IsNullOrEmpty(Str))
				{
					curMap.TaskTablePriority = (QueuePriority)int.Parse(Str);
				}

				Str = dr["TaskTableEvenConfig"].ToString();
				if (!string.IsNullOrEmpty(Str))
				{
					ExpouseTableEvenConfig(ref curMap, Str);
				}

				Str = dr["Enable"].ToString();
				if (!string.IsNullOrEmpty(Str))
				{
					// Only "1" enables the mapping; any other non-empty value disables it.
					if (Str == "1") curMap.Enable = true;
					else curMap.Enable = false;
				}
				Str = dr["TableMatchStateInfo"].ToString();
				if (!string.IsNullOrEmpty(Str))
				{
					curMap.TableMatchStateInfo = (TableMatchState)int.Parse(Str);
				}
				o.TableMappingList.Add(curMap);
			}
		}
		/// <summary>
		/// 将表映射配置信息的对象转化为DataTable(没用)
		/// </summary>
		private DataTable TableMapConfigToDataTable(TableMappingConfig o)
		{
			// Produces one row per mapping with every column as text, the inverse of
			// DataTableToTableMapConfig; TableName is the source table name, which that reader
			// sorts by.
			DataTable dt = new DataTable();

			dt.Columns.Add("TableName");
			dt.Columns.Add("TaskSourceTableConfig");
			dt.Columns.Add("TaskTargetTableConfig");
			dt.Columns.Add("TaskTableFieldMappingConfig");
			dt.Columns.Add("TaskTablePriority");
			dt.Columns.Add("TaskTableEvenConfig");
			dt.Columns.Add("Enable");
			dt.Columns.Add("TableMatchStateInfo");
			dt.TableName = "TableMapping";

			foreach (TableMapping curMap in o.TableMappingList)
			{
				DataRow dr = dt.NewRow();

				dr["TableName"] = curMap.TaskSourceTableConfig.SourceTableName;
				dr["TaskSourceTableConfig"] = StoreSourceTableConfig(curMap);
				dr["TaskTargetTableConfig"] = StoreTargetTableConfig(curMap);
				dr["TaskTableFieldMappingConfig"] = StoreTableMapping(curMap);
				dr["TaskTablePriority"] = (int)curMap.TaskTablePriority;
				dr["TaskTableEvenConfig"] = StoreTableEvenConfig(curMap);
				if (curMap.Enable) dr["Enable"] = 1;
				else dr["Enable"] = 0;
				dr["TableMatchStateInfo"] = (int)curMap.TableMatchStateInfo;

				dt.Rows.Add(dr);
			}
			return dt;
		}
		/// <summary>
		/// 存储数据源表配置信息
		/// </summary>
		private string StoreSourceTableConfig(TableMapping o)
		{
			// Eight ';' fields: name, title, table type, custom SQL, query condition, increment
			// sync type, increment field and the source link. CustomSQL and QueryCondtion pass
			// through GetEecryptStr when present, and a null SourceDBConfig is written as the text
			// null.
			string Res = o.TaskSourceTableConfig.SourceTableName;
			Res += ";" + o.TaskSourceTableConfig.SourseTableTitle;
			Res += ";" + ((int)o.TaskSourceTableConfig.sourceTableType).ToString();
			if (string.IsNullOrEmpty(o.TaskSourceTableConfig.CustomSQL)) Res += ";";
			else Res += ";" + TeldeZa.MyMethod.GetEecryptStr(o.TaskSourceTableConfig.CustomSQL);
			if (string.IsNullOrEmpty(o.TaskSourceTableConfig.QueryCondtion)) Res += ";";
			else Res += ";" + TeldeZa.MyMethod.GetEecryptStr(o.TaskSourceTableConfig.QueryCondtion);
			//关系型数据库同步方式
			Res += ";" + ((int)o.TaskSourceTableConfig.TableInncrementConfig.TaskInncrementSynType).ToString();
			Res += ";" + o.TaskSourceTableConfig.TableInncrementConfig.InncrementSynField;
			if (o.TaskSourceTableConfig.SourceDBConfig == null) Res += ";null";
			else Res += ";" + FormDBLinkConfigString(o.TaskSourceTableConfig.SourceDBConfig);

			return Res;
		}
		/// <summary>
		/// 解析出数据源表配置信息
		/// </summary>
		private bool ExpouseSourceTableConfig(ref SourceTableConfig o, string s)
		{
			string[] Toks = s.Split(';');

			o.SourceTableName = Toks[0];
			o.SourseTableTitle = Toks[1];
			o.sourceTableType = (TableType)int.Parse(Toks[2]);
			if (!string.IsNullOrEmpty(Toks[3]))
			{
				o.CustomSQL = TeldeZa.MyMethod.GetDecryptStr(Toks[3]);
			}
			if (!string.IsNullOrEmpty(Toks[4]))
			{
				o.QueryCondtion = TeldeZa.MyMethod.GetDecryptStr(Toks[4]);
			}
			//关系型数据库同步方式
			o.TableInncrementConfig.TaskInncrementSynType = (InncrementSynType)int.Parse(Toks[5]);
			o.TableInncrementConfig.InncrementSynField = Toks[6];
			// An eighth token holding the text null fails inside ExpouseDBLinkConfig at its first
			// int.Parse and leaves SourceDBConfig as it was; fewer than eight tokens throws, and
			// this method has no catch.
			if (Toks[7] != null)
			{
				ExpouseDBLinkConfig(ref o.SourceDBConfig, Toks[7]);
			}
			return true;
		}
		/// <summary>
		/// 存储数据目标表配置信息
		/// </summary>
		private string StoreTargetTableConfig(TableMapping o)
		{
			// Two ';' fields, name then title, read back by ExpouseTargetTableConfig.
			string Res = o.TaskTargetTableConfig.TargetTableName;
			Res += ";" + o.TaskTargetTableConfig.TargetTableTitle;
			return Res;
		}
		/// <summary>
		/// 解析出数据目标表配置信息
		/// </summary>
		private bool ExpouseTargetTableConfig(ref TargetTableConfig o, string s)
		{
			string[] Toks = s.Split(';');

			o.TargetTableName = Toks[0];
			o.TargetTableTitle = Toks[1];
			return true;
		}




		/// <summary>
		/// 存储表映射配置信息
		/// </summary>
		private string StoreTableMapping(TableMapping o)
		{
			// Copies each field mapping into a five-column text table, then Serializeable turns
			// that table into BinaryFormatter bytes returned as Base64; ExpouseTableMapping
			// reverses this.
			DataTable dt = new DataTable();

			dt.Columns.Add("TagetFiledName");
			dt.Columns.Add("TagetFiledMC");
			dt.Columns.Add("FiledMappingType");
			dt.Columns.Add("SourceValue");
			dt.Columns.Add("Enable");
			dt.TableName = "TableFieldMapping";
			foreach (TableFieldMapping o1 in o.TaskTableFieldMappingConfig)
			{
				DataRow row = dt.NewRow();

				row["TagetFiledName"] = o1.TagetFiledName;
				row["TagetFiledMC"] = o1.TagetFiledMC;
				row["FiledMappingType"] = (int)o1.FiledMappingType;
				row["SourceValue"] = o1.SourceValue;
				if (o1.Enable) row["Enable"] = 1;
				else row["Enable"] = 0;
				dt.Rows.Add(row);
			}
			return Serializeable<DataTable>(dt);
		}
		/// <summary>
		/// 解析出表映射配置信息
		/// </summary>
		private bool ExpouseTableMapping(ref TableMapping o, string s)
		{
			try
			{
				DataTable dt = new DataTable();
				// The string overload of Desrialize decodes the Base64 and deserializes without a
				// binder.
				dt = Desrialize<DataTable>(dt, s);

				// Mappings are appended in TagetFiledName order, not in the order they were saved.
				foreach (DataRow dr in dt.Select("", "TagetFiledName"))
				{
					TableFieldMapping curMap = new TableFieldMapping();
					curMap.TagetFiledName = dr["TagetFiledName"].ToString();
					curMap.TagetFiledMC = dr["TagetFiledMC"].ToString();
					curMap.FiledMappingType = (FiledMapType)int.Parse(dr["FiledMappingType"].ToString());
					curMap.SourceValue = dr["SourceValue"].ToString();
					if (dr["Enable"].ToString() == "1")
					{
						curMap.Enable = true;
					}
					else
					{
						curMap.Enable = false;
					}
					o.TaskTableFieldMappingConfig.Add(curMap);
				}
			}
			catch (Exception E)
			{
				// Appends to ErrMsg instead of replacing it, so earlier text stays in front.
				ErrMsg += "解析表字段映射对象出错：" + E.Message;
				return false;
			}
			return true;
		}
		/// <summary>
		/// 存储数据库表事件配置信息
		/// </summary>
		private string StoreTableEvenConfig(TableMapping o)
		{
			// Events are joined by ';' and each has seven comma fields, the last being CurstomSQL
			// through GetEecryptStr or empty; two events give a,0,1,2,obj,val,;b,1,0,3,obj,val,
			// since the separator is added only before the second and later ones.
			string Res = "";
			foreach (TableEvenConfig curEven in o.TaskTableEvenConfig)
			{
				if (!string.IsNullOrEmpty(Res))
				{
					Res += ";";
				}
				Res += curEven.EventName;
				Res += "," + ((int)curEven.EventsTarget).ToString();
				Res += "," + ((int)curEven.EventTigger).ToString();
				Res += "," + ((int)curEven.EventFunction).ToString();
				Res += "," + curEven.ModifyObject;
				Res += "," + curEven.ModifyValue;
				if (!string.IsNullOrEmpty(curEven.CurstomSQL)) Res += "," + TeldeZa.MyMethod.GetEecryptStr(curEven.CurstomSQL);
				else Res += ",";
			}//end foreach
			return Res;
		}
		/// <summary>
		/// 解析出表事件配置信息
		/// </summary>
		private bool ExpouseTableEvenConfig(ref TableMapping o, string s)
		{
			try
			{
				string[] Toks = s.Split(';');
				foreach (string Tok in Toks)
				{
					string[] FieldDef = Tok.Split(',');
					// Tokens with fewer than six comma fields, such as the single empty token from
					// an empty string, are skipped.
					if (FieldDef.Length < 6) continue;

					TableEvenConfig curEven = new TableEvenConfig();
					curEven.EventName = FieldDef[0];
					curEven.EventsTarget = (DataDirectionType)int.Parse(FieldDef[1]);
					curEven.EventTigger = (TableEvent)int.Parse(FieldDef[2]);
					curEven.EventFunction = (EventFunction)int.Parse(FieldDef[3]);
					curEven.ModifyObject = FieldDef[4];
					curEven.ModifyValue = FieldDef[5];
					if (!string.IsNullOrEmpty(FieldDef[6])) curEven.CurstomSQL = TeldeZa.MyMethod.GetDecryptStr(FieldDef[6]);

					o.TaskTableEvenConfig.Add(curEven);
				}
			}
			catch (Exception E)
			{
				ErrMsg += "解析表事件出错：" + E.Message;
				return false;
			}
			return true;
		}





		/// <summary>
		/// 存储变量配置DataTable
		/// </summary>
		private DataTable StoreVariableConfig(TableMappingConfig o)
		{
			DataTable dt = new DataTable();

			dt.Columns.Add("VarName");
			dt.Columns.Add("VarTitle");
			dt.Columns.Add("VarTypeName");
			dt.Columns.Add("VarDefaultValue");
			dt.Columns.Add("VarRemark");
			dt.TableName = "VariableConfig";

			foreach (VariableConfig vc in o.VariableConfigList)
			{
				DataRow dr = dt.NewRow();
				dr["VarName"] = vc.VarName;
				dr["VarTitle"] = vc.VarTitle;
				dr["VarTypeName"] = vc.VarTypeName;
				dr["VarDefaultValue"] = vc.VarDefaultValue;
				dr["VarRemark"] = vc.VarRemark;

				dt.Rows.Add(dr);
			}
			return dt;
		}
		/// <summary>
		/// 解析出变量配置DataTable
		/// </summary>
		private void ExpouseVariableConfig(TableMappingConfig o, DataTable s)
		{
			foreach (DataRow dr in s.Select("", "VarName"))
			{
				VariableConfig vc = new VariableConfig();
				vc.VarName = dr["VarName"].ToString();
				vc.VarTitle = dr["VarTitle"].ToString();
				vc.VarTypeName = dr["VarTypeName"].ToString();
				vc.VarDefaultValue = dr["VarDefaultValue"].ToString();
				vc.VarRemark = dr["VarRemark"].ToString();

				o.VariableConfigList.Add(vc);
			}
		}



		/// <summary>
		/// 初始化任务的运行周期配置
		/// </summary>
		public bool InitTaskRunCycleConfig(DataTable dtTask, ref RunCycleConfig TaskRunCycleConfig)
		{
			// A blank column returns success with TaskRunCycleConfig unchanged; otherwise the text
			// is parsed by InitTaskRunCycleConfigFromStr.
			string Str = dtTask.Rows[0]["RunCycleConfig"].ToString();
			if (string.IsNullOrEmpty(Str.Trim()))
			{
				return true;
			}
			return InitTaskRunCycleConfigFromStr(Str, ref TaskRunCycleConfig);
		}
		/// <summary>
		/// 初始化任务的运行周期配置
		/// </summary>
		public bool InitTaskRunCycleConfigFromStr(string RunCycleConfig, ref RunCycleConfig TaskRunCycleConfig)
		{
			try
			{
				// Six comma fields in the order TaskRunCycleConfigToDataTable writes them: run
				// model, cycle, count, begin time, FailureTime and interval.
				string[] Items = RunCycleConfig.Split(',');
				if (Items.Length < 6)
				{
					ErrMsg = "运行周期数据格式不正确！";
					return false;
				}
				TaskRunCycleConfig.taskRunModel = (RunModel)int.Parse(Items[0]);
				TaskRunCycleConfig.taskRunCycle = (RunCycle)int.Parse(Items[1]);
				TaskRunCycleConfig.taskRunCount = (RunCount)int.Parse(Items[2]);
				TaskRunCycleConfig.taskRunBeginDataTime = DateTime.Parse(Items[3]);
				TaskRunCycleConfig.FailureTime = Items[4];
				TaskRunCycleConfig.taskRunInterval = int.Parse(Items[5]);
			}
			catch (Exception E)
			{
				ErrMsg = E.Message;
				return false;
			}
			return true;
		}
		/// <summary>
		/// 将任务运行周期转化为Datatable
		/// </summary>
		private bool TaskRunCycleConfigToDataTable(RunCycleConfig o, DataTable dt)
		{
			try
			{
				string Res = "";
				Res = ((int)o.taskRunModel).ToString();
				Res += "," + ((int)o.taskRunCycle).ToString();
				Res += "," + ((int)o.taskRunCount).ToString();
				// The fixed yyyy-MM-dd HH:mm:ss form has no comma, so the reader's split still
				// gives six fields; for example model 1, cycle 2, count 0, an empty FailureTime
				// and interval 30 give 1,2,0,<time>,,30.
				Res += "," + o.taskRunBeginDataTime.ToString("yyyy-MM-dd HH:mm:ss");
				Res += "," + o.FailureTime;
				Res += "," + o.taskRunInterval.ToString();
				AssiginDataRow(dt.Rows[0], "RunCycleConfig", Res);
			}
			catch (Exception E)
			{
				ErrMsg = E.Message;
				return false;
			}
			return true;
		}


		/// <summary>
		/// 初始化任务事件
		/// </summary>
		private bool DataTableToTaskEventConfig(DataTable o, ref TaskEvenConfig s)
		{
			try
			{
				string strTaskRunEvent = o.Rows[0]["TaskRunEvent"].ToString();
				if (string.IsNullOrEmpty(strTaskRunEvent.Trim()))
				{
					return true;
				}
				// The format is events|dll: the first part holds ';' separated events of seven
				// comma fields each; the second holds the DLL path, namespace, class, function and
				// Args.
				string[] Parts = strTaskRunEvent.Split('|');//拆分为两部分前置后置
				if (Parts.Length < 2)
				{
					ErrMsg = "任务事件存储数据格式不正确！";
					return false;
				}
				string strPreEvent = Parts[0];
				string[] PreEvents = strPreEvent.Split(';');
				foreach (string Event in PreEvents)
				{
					string[] FieldDef = Event.Split(',');
					if (FieldDef.Length < 6) continue;

					TaskRunEvent curEven = new TaskRunEvent();
					curEven.EventName = FieldDef[0];
					curEven.EventsTarget = (DataDirectionType)int.Parse(FieldDef[1]);
					curEven.EventTigger = (TaskEvent)int.Parse(FieldDef[2]);
					curEven.EventFunction = (EventFunction)int.Parse(FieldDef[3]);
					curEven.ModifyObject = FieldDef[4];
					curEven.ModifyValue = FieldDef[5];
					if (!string.IsNullOrEmpty(FieldDef[6])) curEven.CurstomSQL = TeldeZa.MyMethod.GetDecryptStr(FieldDef[6]);
					s.TaskRunEvent.Add(curEven);
				}
				//加载后置事件
				string strAddtionDLL = Parts[1];
				// Five comma fields in the order TaskEventConfigToDataTable writes them; Args goes
				// through GetDecryptStr only when non-empty.
				string[] Props = strAddtionDLL.Split(',');
				s.TaskAddtionDLL.DLLPath = Props[0];
				s.TaskAddtionDLL.NameSpace = Props[1];
				s.TaskAddtionDLL.ClassName = Props[2];
				s.TaskAddtionDLL.FunctionName = Props[3];
				if (!string.IsNullOrEmpty(Props[4])) s.TaskAddtionDLL.Args = TeldeZa.MyMethod.GetDecryptStr(Props[4]);
			}
			catch (Exception E)
			{
				ErrMsg = E.Message;
				return false;
			}
			return true;
		}
		/// <summary>
		/// 将任务事件转化为Datatable
		/// </summary>
		private bool TaskEventConfigToDataTable(TaskEvenConfig o, DataTable dt)
		{
			try
			{
				string Res = ""; ;
				foreach (TaskRunEvent curEven in o.TaskRunEvent)
				{
					if (!string.IsNullOrEmpty(Res))
					{
						Res += ";";
					}
					Res += curEven.EventName;
					Res += "," + ((int)curEven.EventsTarget).ToString();
					Res += "," + ((int)curEven.EventTigger).ToString();
					Res += "," + ((int)curEven.EventFunction).ToString();
					Res += "," + curEven.ModifyObject;
					Res += "," + curEven.ModifyValue;
					if (!string.IsNullOrEmpty(curEven.CurstomSQL)) Res += "," + TeldeZa.MyMethod.GetEecryptStr(curEven.CurstomSQL);
					else Res += ",";
				}//end foreach
				// The '|' is always written, even with no events, so the reader always finds two
				// parts; with no events and an empty DLL config the column becomes |,,,,.
				Res += "|";
				//增加其它附加的后置DLL
				Res += o.TaskAddtionDLL.DLLPath;
				Res += "," + o.TaskAddtionDLL.NameSpace;
				Res += "," + o.TaskAddtionDLL.ClassName;
				Res += "," + o.TaskAddtionDLL.FunctionName;
				if (!string.IsNullOrEmpty(o.TaskAddtionDLL.Args)) Res += "," + TeldeZa.MyMethod.GetEecryptStr(o.TaskAddtionDLL.Args);
				else Res += ",";

				AssiginDataRow(dt.Rows[0], "TaskRunEvent", Res);
			}
			catch (Exception E)
			{
				ErrMsg = E.Message;
				return false;
			}
			return true;
		}


		/// <summary>
		/// 加载数据库高级配置数据
		/// </summary>
		private bool DataTableToTaskDBAdvanceConfig(DataTable o, ref TaskDBOpConfig s)
		{
			try
			{
				// Segments split on '|': paging counts; thread flag and count; update type with
				// transaction flag and commit count; error log limit with auto-create flag and
				// ScreenDelDataOp; and the buffer read count.
				string strTaskDBOpConfig = o.Rows[0]["TaskDBOpConfig"].ToString();
				if (string.IsNullOrEmpty(strTaskDBOpConfig.Trim()))
				{
					return true;
				}
				string[] Parts = strTaskDBOpConfig.Split('|');
				// At least three parts are required at this point; the fourth is read below, and
				// the fifth is optional.
				if (Parts.Length < 3)
				{
					ErrMsg = "数据库高级设置数据格式不正确！";
					return false;
				}
				//第一段保存数据库打包配置
				string strBaseConfig = Parts[0];
				string[] BaseParts = strBaseConfig.Split(',');
				s.PageCount = int.Parse(BaseParts[0]);
				s.BlobPageCount = int.Parse(BaseParts[1]);
				//第二段保存数据库多线程配置
				string strThreadConfig = Parts[1];
				string[] ThreadParts = strThreadConfig.Split(',');
				// The thread and transaction flags are stored as 1 or 0; any other text reads as
				// false.
				if (ThreadParts[0] == "1") s.EnThread = true;
				else s.EnThread = false;
				s.ThreadCount = int.Parse(ThreadParts[1]);
				//第三段保存目标数据库更新配置
				string strUpdateConfig = Parts[2];
				string[] UpdateParts = strUpdateConfig.Split(',');
				s.TaskDBUpdateType = (DBUpdateType)int.Parse(UpdateParts[0]);
				if (UpdateParts[1] == "1") s.EnTransaction = true;
				else s.EnTransaction = false;
				s.TransComitCount = int.Parse(UpdateParts[2]);

				//第四段，特殊配置
				string strSpecConfig = Parts[3];
				string[] SpecParts = strSpecConfig.Split(',');
				s.TableErrLogLimite = int.Parse(SpecParts[0]);
				if (SpecParts[1] == "1") s.AutoCreateTableStruct = true; else s.AutoCreateTableStruct = false;
				//第五段，表缓存区域读入记录数
				string _BufferReadCount = "50000";
				if (Parts.Length == 5)
				{
					_BufferReadCount = Parts[4];
				}
				s.TableBufferReadCount = int.Parse(_BufferReadCount);

				// ScreenDelDataOp is the third value of the fourth segment, where the writer
				// places it after the auto-create flag.
				s.TaskScreenDelDataOP = (ScreenDelDataOp)int.Parse(SpecParts[2]);
			}
			catch (Exception E)
			{
				ErrMsg = E.Message;
				return false;
			}
			return true;
		}
		/// <summary>
		/// 将数据库高级配置转化为Datatable
		/// </summary>
		private bool TaskDBAdvanceConfigToDataTable(TaskDBOpConfig o, DataTable dt)
		{
			try
			{
				string Res = "";
				//第一段保存数据库打包配置
				Res += o.PageCount.ToString();
				// A char plus a string concatenates, so this appends a comma and the number just
				// as "," would.
				Res += ',' + o.BlobPageCount.ToString();
				Res += "|";
				//第二段保存数据库多线程配置
				if (o.EnThread) Res += "1";
				else Res += "0";
				Res += ',' + o.ThreadCount.ToString();
				Res += "|";
				//第三段保存目标数据库更新配置
				Res += ((int)o.TaskDBUpdateType).ToString();
				if (o.EnTransaction) Res += ",1";
				else Res += ",0";
				Res += ',' + o.TransComitCount.ToString();
				Res += "|";
				//第四段，特殊配置
				Res += o.TableErrLogLimite.ToString();
				if (o.AutoCreateTableStruct) Res += ",1";
				else Res += ",0";
				Res += "," + ((int)o.TaskScreenDelDataOP).ToString();
				// All five segments are written; for example PageCount 1000, BlobPageCount 100,
				// threads on with 4, update type 0 with a transaction of 500, error limit 10,
				// auto-create off, ScreenDelDataOp 2 and buffer 50000 give
				// 1000,100|1,4|0,1,500|10,0,2|50000.
				Res += "|";
				//第五段：表缓存区域读入记录数
				Res += o.TableBufferReadCount.ToString();
				AssiginDataRow(dt.Rows[0], "TaskDBOpConfig", Res);
			}
			catch (Exception E)
			{
				ErrMsg = E.Message;
				return false;
			}
			return true;
		}


		/// <summary>
		/// 序列化
		/// </summary> 
		private string Serializeable<T>(T value)
		{
			try
			{
				// Serializes into a MemoryStream, rewinds, copies the whole stream into an array
				// and returns it as Base64 text; any failure is rethrown as a new Exception
				// carrying the original message.
				IFormatter formatter = new BinaryFormatter();
				MemoryStream stream = new MemoryStream();
				formatter.Serialize(stream, value);
				stream.Position = 0;
				Byte[] bytes = new Byte[stream.Length];
				stream.Read(bytes, 0, bytes.Length);
				stream.Flush();
				stream.Close();
				return Convert.ToBase64String(bytes);
			}
			catch (Exception E)
			{
				throw new Exception("序列化失败,原因:" + E.Message);
			}
		}
		/// <summary>
		/// 序列化
		/// </summary> 
		private Byte[] SerializeableToBytes<T>(T value)
		{
			try
			{
				// Same steps as Serializeable but returns the raw bytes, which
				// TaskTableMappingConfigToDataTable stores in the TableMappingConfig column.
				IFormatter formatter = new BinaryFormatter();
				MemoryStream stream = new MemoryStream();
				formatter.Serialize(stream, value);
				stream.Position = 0;
				Byte[] bytes = new Byte[stream.Length];
				stream.Read(bytes, 0, bytes.Length);
				stream.Flush();
				stream.Close();
				return bytes;
			}
			catch (Exception E)
			{
				throw new Exception("序列化失败,原因:" + E.Message);
			}
		}
		/// <summary>
		/// 反序列化
		/// </summary>
		public T Desrialize<T>(T obj, string str)
		{
			try
			{
				// The incoming obj only fixes T; it is reset and then replaced by what is read
				// from the Base64 text. This overload sets no binder.
				obj = default(T);

				IFormatter formatter = new BinaryFormatter();
				Byte[] bytes = Convert.FromBase64String(str);
				MemoryStream stream = new MemoryStream(bytes);
				obj = (T)formatter.Deserialize(stream);
				stream.Flush();
				stream.Close();
			}
			catch (Exception E)
			{
				throw new Exception("反序列化失败,原因:" + E.Message);
			}
			return obj;
		}
		/// <summary>
		/// 反序列化
		/// </summary>
		private T Desrialize<T>(T obj, Byte[] o)
		{
			try
			{
				obj = default(T);

				IFormatter formatter = new BinaryFormatter();
				// The binder limits which types this overload will create; the string overload
				// above has none.
				formatter.Binder = new TableMappingConfigBinder();
				MemoryStream stream = new MemoryStream(o);
				obj = (T)formatter.Deserialize(stream);
				stream.Flush();
				stream.Close();
			}
			catch (Exception E)
			{
				throw new Exception("反序列化失败,原因:" + E.Message);
			}
			return obj;
		}

		/// <summary>
		/// 表映射配置只由本程序的配置类、它们的列表和简单类型组成，其他类型不予反序列化
		/// </summary>
		private class TableMappingConfigBinder : SerializationBinder
		{
			/// <summary>
			/// Resolves the named type, throwing if it cannot be loaded, and throws
			/// SerializationException for any type IsTableMappingConfigType refuses; either makes
			/// Deserialize fail, and the caller reports it through ErrMsg.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				Type type = Type.GetType(typeName + ", " + assemblyName, true);
				if (!IsTableMappingConfigType(type))
				{
					throw new SerializationException("表映射配置中不允许的类型:" + type.FullName);
				}
				return type;
			}

			private static bool IsTableMappingConfigType(Type type)
			{
				// Arrays are judged by their element type and List<T> by its argument,
				// recursively; primitives and string pass, any other generic is refused, and the
				// rest must come from one of the four listed assemblies. For example List<string>
				// and int[] pass, while Dictionary<string,int> is refused at the generic check.
				if (type.IsArray) return IsTableMappingConfigType(type.GetElementType());
				if (type.IsPrimitive || type == typeof(string)) return true;
				if (type.IsGenericType) return type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>) && IsTableMappingConfigType(type.GetGenericArguments()[0]);
				return type.Assembly == typeof(TableMappingConfig).Assembly || type.Assembly == typeof(TeldeZa.DBLinkConfig).Assembly || type.Assembly == typeof(DBKind).Assembly || type.Assembly == typeof(TableMatchState).Assembly;
			}
		}
	}

}
