/*
 * Runs one copy task from a source database to a database, file or FTP target, using three kinds
 * of background workers that share the task's run context. A check worker validates each
 * configured table, creates missing target tables and registers a template block for each usable
 * table. Reader workers take tables, page their rows, apply field mappings and push copied blocks
 * into the shared priority queue. Writer workers drain that queue into the target and commit in
 * batches. Writers stop only when the queue is empty and no reader is left, and the last writer to
 * finish fires the task-end events and saves the log.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.Collections;
using System.ComponentModel;

using LANBEREX.ETLDatabaseService;
using TeldeZa;
using LorlaLio.DBAccess;
using ETLWebInterface;

namespace SyveNia
{
	/// <summary>
	/// One instance drives one task run; its fields are shared by the check worker, every reader
	/// and every writer it starts.
	/// </summary>
	public class CDBSourceOpEngine
	{
		/// <summary>
		/// Shared run context: configuration, shared connections, the block queue, run state
		/// counters and the log. Every worker reads and updates it.
		/// </summary>
		CTaskRunInfoStruct curTaskStruct;
		/// <summary>
		/// Text of the last failed query or data-dictionary update; each failure overwrites the
		/// previous one.
		/// </summary>
		private string strErrMsg;
		private ProgressForm frmProgress = null;
		/// <summary>
		/// 缓存待写入数据的表定义信息（待写入数据的表）
		/// </summary>
		private Hashtable basSaveDataBlockList;
		/// <summary>
		/// Per-thread total row count of the table a reader is paging, where -1 means not counted
		/// yet. The field is ThreadStatic, so its initializer applies on one thread only, and each
		/// reader sets -1 itself before every table.
		/// </summary>
		[ThreadStatic]
		private static int CurTableTotalRowCount = -1;
		/// <summary>
		/// Primary-key lookups bound to the shared source and target connections. OpDataCheck
		/// creates them before any template block is built; the target one stays null when the task
		/// has no target connection.
		/// </summary>
		private CGetTablePrimary sourceDBGetPrimary = null;
		private CGetTablePrimary targetDBGetPrimary = null;
		/// <summary>
		/// Created on first need by JugeTableEnOP for virtual tables and reused for later ones.
		/// </summary>
		private CSqlOp opSql = null;
		/// <summary>
		/// Guards the last writer's end-of-run work together with the writer count decrement.
		/// </summary>
		private readonly object updateThreadLock = new object();

		/// <summary>
		/// Only stores the run context; no worker starts until BeginExecute.
		/// </summary>
		public CDBSourceOpEngine(
		CTaskRunInfoStruct curTaskStruct)
		{
			this.curTaskStruct = new CTaskRunInfoStruct();
			this.strErrMsg = "";
			this.frmProgress = null;
			basSaveDataBlockList = new Hashtable();
			this.curTaskStruct = curTaskStruct;
		}

		/// <summary>
		/// Entry point. For FTP targets a failed server check ends the run before any worker
		/// starts, with an error state and a saved log. Excel targets are handed to a separate
		/// exporter and this engine does nothing more. Otherwise BeginOpTargetDB starts the workers
		/// and returns at once, so the run continues in the background after this call.
		/// </summary>
		public void BeginExecute()
		{
			curTaskStruct.curRunState.TaskBeginTime = DateTime.Now;
			if (curTaskStruct.dstTarget == DataSourceType.FTP)
			{//数据目标是文件
				if (!JugeFTP())
				{//判定服务状态是否异常继续原流程否则退出
					curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.TaskRunError;
					curTaskStruct.curRunState.TaskEndTime = DateTime.Now;
					curTaskStruct.logInfo.SaveLogInfo(true);
					return;
				}
			}
			if (curTaskStruct.dstTarget == DataSourceType.Excel)
			{
				CDataUpdateToExcle opExcel = new CDataUpdateToExcle(curTaskStruct);
				opExcel.BeginExecute();
				return;
			}
			// When the target type is File, the data dictionary descriptions are added to the
			// target first.
			if (curTaskStruct.TaskConfigStructInfo.TaskDBTargetConfig.CurDataTargetType == DataSourceType.File)
			{//数据目标是数据库
				BuilderDataDic();
			}

			BeginOpTargetDB();
		}

		/// <summary>
		/// Starts the check worker, the reader workers and the writer workers back to back without
		/// waiting for any of them. They coordinate only through curTaskStruct: table states, the
		/// block queue and the read and update thread counts.
		/// </summary>
		private void BeginOpTargetDB()
		{
			CheckDataListAndPrepare();//检查数据表是否存在 生成写入数据库配置文件
			curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.BeginPrepare;
			// Example: ThreadCount 4 starts four readers, unless the source is a file or an Access
			// database, which gets exactly one.
			curTaskStruct.curRunState.ReadThreadCount = curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.ThreadCount;		
			if (curTaskStruct.dstSource == DataSourceType.File
			   || curTaskStruct.dbAccess_Source.curDBKind == DBKind.Access)
			{//防止ACCESS数据源时的多线程异常
				curTaskStruct.curRunState.ReadThreadCount = 1;
			}
			// The count drops as each thread ends, so the threads to start are counted first.
			int readThreadCount = curTaskStruct.curRunState.ReadThreadCount;
			for (int i = 0; i < readThreadCount; i++)
			{
				BackgroundWorker bgWork = new BackgroundWorker();
				bgWork.WorkerSupportsCancellation = true;
				bgWork.DoWork += new DoWorkEventHandler(NewOpThread_DoWork);
				bgWork.RunWorkerAsync();
			}
			// Writers start at ThreadCount as well; the last one to finish recognises itself by
			// this count being 1.
			curTaskStruct.curRunState.UpdateThreadCount = curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.ThreadCount;
			if (curTaskStruct.dbAccess_Target != null)
			{
				// Access, SQLite and Excel targets are written by a single thread for the same reason.
				if (curTaskStruct.dbAccess_Target.curDBKind == DBKind.Access
				   || curTaskStruct.dbAccess_Target.curDBKind == DBKind.SQLite
				   || curTaskStruct.dbAccess_Target.curDBKind == DBKind.FileDb)
				{//防止ACCESS数据源时的多线程异常
					curTaskStruct.curRunState.UpdateThreadCount = 1;
				}
			}
			// Copied first for the same reason as the read count: each writer decrements the live
			// count on exit.
			int updateThreadCount = curTaskStruct.curRunState.UpdateThreadCount;
			for (int i = 0; i < updateThreadCount; i++)
			{
				BackgroundWorker bgWork = new BackgroundWorker();
				bgWork.WorkerSupportsCancellation = true;
				bgWork.DoWork += new DoWorkEventHandler(newOpDataSaveThread_DoWork);
				bgWork.RunWorkerAsync();
			}
		}

		/// <summary>
		/// 读取线程 依次取出待处理的数据表并读取源数据
		/// </summary>
		private void NewOpThread_DoWork(object sender, DoWorkEventArgs e)
		{
			// Each reader keeps one source connection with an open transaction and replaces it
			// only when a table needs a different source. A ForceStop seen before or after taking
			// a table ends the loop, and a null table means none is left.
			DBAccess dbAccessSouce = new DBAccess(curTaskStruct.dbAccess_Source.curDBKind,
			                                      curTaskStruct.dbAccess_Source.ConnStr);
			dbAccessSouce.BeginTransaction();
			bool isWork = true;
			while (isWork)
			{
				if (curTaskStruct.curRunState.ForceStop)
				{
					break;
				}
				TableMapping curTableConfig = curTaskStruct.GetNeedOpDataTable();
				// Reset for every table so JugeNeedQueryTable counts the new table's rows instead
				// of reusing the previous total.
				CurTableTotalRowCount = -1;
				if (curTableConfig == null)
				{//没有待处理的表
					isWork = false;
				}
				else
				{
					if (curTaskStruct.curRunState.ForceStop)
						continue;
					curTaskStruct.curRunState.AddTableCount();
					if (curTableConfig.TaskSourceTableConfig.SourceDBConfig == null)
					{//使用任务默认数据源
						// The previous table may have switched to its own source; only then is the
						// default connection reopened, after committing the other one.
						if (dbAccessSouce.ConnStr != curTaskStruct.dbAccess_Source.ConnStr)
						{
							dbAccessSouce.Commit();
							dbAccessSouce = new DBAccess(curTaskStruct.dbAccess_Source.curDBKind,
							                             curTaskStruct.dbAccess_Source.ConnStr);
							dbAccessSouce.BeginTransaction();
						}
					}
					else
					{//表单独定义了数据源
						// The connection is rebuilt for every table with its own source, even when
						// the previous table used the same one.
						dbAccessSouce.Commit();
						DBConnOp dbconn = new DBConnOp(curTableConfig.TaskSourceTableConfig.SourceDBConfig);
						DBKind kind = DBKind.None;
						string connstr = dbconn.GetConnStr(ref kind);
						try
						{
							dbAccessSouce = new DBAccess(kind, connstr);
							dbAccessSouce.BeginTransaction();
						}
						catch (System.Exception)
						{
							curTaskStruct.logInfo.WriteLog(ExecErrType.QueryDataBaseConnError,
							                               "表" + curTableConfig.TaskSourceTableConfig.SourceTableName + "数据源连接创建失败,跳过该表");
							// On failure the reader falls back to the default source so the next
							// table has a connection, and this table is skipped.
							dbAccessSouce = new DBAccess(curTaskStruct.dbAccess_Source.curDBKind,
							                             curTaskStruct.dbAccess_Source.ConnStr);
							continue;
						}
					}
					try
					{
						BegionOpTable(dbAccessSouce, curTableConfig);
					}
					catch (System.Exception ex)
					{
						// A table that throws is logged and failed, so this reader goes on and its
						// count still drops when it ends (writers wait for that).
						curTaskStruct.logInfo.WriteLog(ExecErrType.ProgramError, curTableConfig.TaskSourceTableConfig.SourceTableName,
						                               "表" + curTableConfig.TaskSourceTableConfig.SourceTableName + "读取出错:" + ex.Message);
						curTableConfig.CurTableUpdateLogInfo.CurTableRunResult = TableRunResult.Faile;
						curTableConfig.TaskThreadState = ThreadOpState.OpFaile;
					}
				}
			}
			// Commit is only called when a transaction is open; the fallback connection created
			// after a failed table connection never starts one.
			if (dbAccessSouce.IsTransactioning)
			{
				dbAccessSouce.Commit();
			}
			dbAccessSouce.CloseConnection();
			// Decrementing last matters: writers stop only when the queue is empty and this count
			// is zero.
			curTaskStruct.curRunState.SubtractReadThreadCount();
		}

		/// <summary>
		/// Fires the table's TableRunBegin event, expands the configured query into runnable SQL
		/// (filling curSQLStruct too), then pages the data into the queue.
		/// </summary>
		private void BegionOpTable(DBAccess dbAccessSouce, TableMapping curTableConfig)
		{
			CTableEventOp tableEvent = new CTableEventOp(curTaskStruct, curTableConfig.TableID);
			tableEvent.RunTableEven(TableEvent.TableRunBegin);
			CSqlOp opTableSql = new CSqlOp(curTaskStruct);
			SQLStruct curSQLStruct = new SQLStruct();
			string strRealSql = opTableSql.GetTableRealSQL(curTableConfig, ref curSQLStruct);
			GetSourceDBData(curTableConfig, dbAccessSouce, strRealSql, curSQLStruct);
		}

		/// <summary>
		/// 分页读取源数据并放入待写入队列
		/// </summary>
		private void GetSourceDBData(TableMapping curTableConfig, DBAccess dbAccessSouce,
		                             string strRealSQL, SQLStruct curSQLStruct)
		{
			// Pages one table into the write queue. PostgreSQL pages are cut with row_number()
			// over the wrapped query; other kinds use the offset/count overload of GetDataTable.
			// The loop ends on an empty page, a short page, a read error, ForceStop, or for
			// PostgreSQL once the next page starts past the row count. The source transaction only
			// serves reads here and is rolled back at the end.
			bool isWork = true;
			int pageIndex = 0;
			int readRowCount = 0;
			int maxQueueCount = 10;
			DataTable dt = null;
			string strTableID = curTableConfig.TableID;
			// Tables rejected by OpDataCheck have no template block and are not read at all.
			CNeedSaveDataBlock baseDataBlock = (CNeedSaveDataBlock)basSaveDataBlockList[strTableID];
			if (baseDataBlock == null)
				return;
			// Gives the template a cached copy of the target rows when the target is small enough;
			// every page copies the template afterwards.
			SmartBufferTargetDBData(baseDataBlock);
			int pageCount = 0;
			// Tables with a byte[] column page by BlobPageCount rows, others by PageCount; writers
			// make the same choice to spot a table's last page.
			if (baseDataBlock.HaveBlobFiled)
			{
				pageCount = curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.BlobPageCount;
			}
			else
			{
				pageCount = curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.PageCount;
			}
			baseDataBlock.strSql = strRealSQL;
			// Queue limit for back-pressure: twice ThreadCount, at least 15. Example: ThreadCount
			// 4 gives 8, raised to 15; ThreadCount 10 gives 20.
			maxQueueCount = curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.ThreadCount * 2;
			if (maxQueueCount < 15)
				maxQueueCount = 15;
			dbAccessSouce.BeginTransaction();
			int beginIndex = 0;
			int endIndex = 0;
			while (isWork)
			{
				if (curTaskStruct.curRunState.ForceStop)
				{
					break;
				}
				dt = new DataTable();
				if (dbAccessSouce.curDBKind == DBKind.PostgreSQL)
				{
					// Example: pageCount 1000 and pageIndex 2 select rownumber > 2000 and <= 3000,
					// that is rows 2001 to 3000.
					beginIndex = pageIndex * pageCount;
					endIndex = pageIndex * pageCount + pageCount;
					string strPageSql = "Select * From (Select row_number() Over() As rownumber, pageTable1.* From ("
					                    + strRealSQL + ") As pageTable1) As pageTable2 Where rownumber <= "
					                    + endIndex.ToString() + " And rownumber > " + beginIndex.ToString();
					// From the second page on, with multithreading enabled, a page may go to a
					// helper thread instead of being read here. The reader first stops if the
					// table already failed, waits for room in the queue, stops once the page start
					// is past the row count, and moves to the next page when a helper was started.
					if (pageIndex > 0
					    && curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.EnThread
					    && curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.ThreadCount > 1)
					{//尝试启用额外的读取线程
						if (curTableConfig.CurTableUpdateLogInfo.CurTableRunResult == TableRunResult.Faile)
						{
							isWork = false;
							break;
						}
						while (curTaskStruct.dataBlockQueue.Count >= maxQueueCount)
						{
							if (curTaskStruct.curRunState.ForceStop)
								break;
							Thread.Sleep(500);
						}
						// Example: 2500 rows with pageCount 1000 stop here at pageIndex 3, because
						// beginIndex 3000 is not below 2500.
						if (JugeNeedQueryTable(dbAccessSouce, strRealSQL, beginIndex) == false)
						{
							break;
						}
						if (BeginAddtionThreadOp(dbAccessSouce, baseDataBlock, strPageSql))
						{
							pageIndex++;
							continue;
						}
					}
					if (dbAccessSouce.GetDataTable(strPageSql, ref dt))
					{
						// The paging column added by the wrapper is dropped so the block holds
						// only the query's own columns.
						if (dt.Columns.Contains("rownumber"))
							dt.Columns.Remove("rownumber");
					}
					else
					{
						this.strErrMsg = dbAccessSouce.ErrMsg;
						curTaskStruct.logInfo.WriteLog(ExecErrType.SqlExecuteError, curTableConfig.TaskSourceTableConfig.SourceTableName,
						                               "执行SQL错误" + baseDataBlock.strSourceTableName + ",停止读取该表");
						curTableConfig.CurTableUpdateLogInfo.CurTableRunResult = TableRunResult.Faile;
						isWork = false;
						break;
					}
				}
				else
				{
					// Offset is pageIndex*pageCount rows and the count is pageCount, e.g. page 3
					// of 500 starts at row offset 1500.
					if (dbAccessSouce.GetDataTable(strRealSQL, ref dt, pageIndex * pageCount, pageCount) == false)
					{
						this.strErrMsg = dbAccessSouce.ErrMsg;
						curTaskStruct.logInfo.WriteLog(ExecErrType.SqlExecuteError, curTableConfig.TaskSourceTableConfig.SourceTableName,
						                               "执行SQL错误" + baseDataBlock.strSourceTableName + ",停止读取该表");
						curTableConfig.CurTableUpdateLogInfo.CurTableRunResult = TableRunResult.Faile;
						isWork = false;
						break;
					}
				}
				// An empty page ends the table. When this reader has read no rows of the table
				// yet, a log entry with equal begin and end times still records it.
				if (dt.Rows.Count == 0)
				{//查询结束
					if (readRowCount == 0)
					{//空表也记录运行日志
						TableRunLogInfo tableLog = new TableRunLogInfo();
						tableLog.BeginTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
						tableLog.EndTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
						tableLog.TableName = curTableConfig.TaskSourceTableConfig.SourceTableName;
						curTaskStruct.logInfo.WriteTableLoge(tableLog);
					}
					readRowCount = 0;
					break;
				}
				readRowCount += dt.Rows.Count;
				// Each page is queued in its own copy of the template block.
				CNeedSaveDataBlock curDataBlock = baseDataBlock.Copy();
				// An untouched copy of the source rows is kept before RepairTableColumn rewrites
				// dt. Source-side ModifyFieldValueBySource events and RowMarkUpdate sync need the original values.
				if (curDataBlock.EventNeedModifySourceTableFiled
				    || curDataBlock.InncrementSyn == ETLWebInterface.InncrementSynType.RowMarkUpdate)
					curDataBlock.dtSoureData = dt.Copy();
				RepairTableColumn(curTableConfig, dt);
				curDataBlock.dtDataBlock = dt;
				// Enqueued with the priority copied from the table configuration into the
				// template.
				curTaskStruct.dataBlockQueue.Enqueue(curDataBlock, curDataBlock.curPriority);
				// A page shorter than pageCount is the last one and saves a further query; a table
				// whose size is an exact multiple of pageCount ends on the empty page above
				// instead.
				if (dt.Rows.Count < pageCount)
				{//最后一页
					isWork = false;
				}
				pageIndex++;
				// Back-pressure: the reader sleeps in 500 ms steps while the queue holds
				// maxQueueCount or more blocks, unless a stop is requested.
				while (curTaskStruct.dataBlockQueue.Count >= maxQueueCount)
				{
					if (curTaskStruct.curRunState.ForceStop)
						break;
					Thread.Sleep(500);
				}
			}
			// The table is marked done for reading even after an error or ForceStop; failure is
			// recorded separately in CurTableRunResult.
			dbAccessSouce.RollBack();
			curTableConfig.TaskThreadState = ThreadOpState.OpComplete;
		}

		/// <summary>
		/// 1.检查用户选择的数据表是否存在
		/// 2.针对选择的表,检查当前数据库是否有该表,没有则自动创建表
		/// 3.生成写入数据配置文件
		/// </summary>
		private void CheckDataListAndPrepare()
		{
			// Returns as soon as the worker starts, so the checks run alongside the readers and
			// writers that BeginOpTargetDB starts next.
			BackgroundWorker bgWork = new BackgroundWorker();
			bgWork.WorkerSupportsCancellation = true;
			bgWork.DoWork += new DoWorkEventHandler(newOpDataCheckThread_DoWork);
			bgWork.RunWorkerAsync();
		}

		private void newOpDataCheckThread_DoWork(object sender,
							DoWorkEventArgs e)
		{
			// Priority ordering runs first because OpDataCheck copies each table's
			// TaskTablePriority into its template block.
			ModifyTablePriority();
			try
			{
				OpDataCheck();
			}
			catch (System.Exception ex)
			{
				// Readers wait for tables still in Analysis, so a check that throws fails them and
				// the run ends.
				curTaskStruct.logInfo.WriteLog(ExecErrType.ProgramError, "检查数据表出错:" + ex.Message);
				foreach (TableMapping curTableConfig in curTaskStruct.TaskConfigStructInfo.TaskTableMappingConfig.TableMappingList)
					if (curTableConfig.TaskThreadState == ThreadOpState.Analysis)
					{
						curTableConfig.TaskThreadState = ThreadOpState.OpFaile;
						curTableConfig.CurTableUpdateLogInfo.CurTableRunResult = TableRunResult.Faile;
					}
			}
		}

		/// <summary>
		/// Decides whether a table can be processed and creates its target table when allowed. FTP
		/// and Excel targets always pass. A normal source table must exist in the source; virtual
		/// tables built from custom SQL skip that test. A missing target is created, when
		/// auto-creation is on, from the source table definition or, for virtual tables, from the
		/// schema of their query's first row. TableIsNewCreate is set before creation is tried, so
		/// it stays true even when creation fails.
		/// </summary>
		private bool JugeTableEnOP(DBAccess dbAccessTarget,
		TableMapping curTableConfig, ref bool TableIsNewCreate)
		{
			if (curTaskStruct.dstTarget == DataSourceType.FTP
			    || curTaskStruct.dstTarget == DataSourceType.Excel)
			{
				return true;
			}
			//判定源数据库中表是否存在(虚拟表以自定义SQL为源,不判定)
			string targetTableName = curTableConfig.TaskTargetTableConfig.TargetTableName;
			string sourceTableName = curTableConfig.TaskSourceTableConfig.SourceTableName;
			if (curTableConfig.TaskSourceTableConfig.sourceTableType == TableType.Normal
			    && curTaskStruct.curDBObject.JugeSourceDBTableExist(sourceTableName) == false)
			{//源表不存在
				curTaskStruct.logInfo.WriteLog(ExecErrType.SourceTableNotExist,
				                               sourceTableName,
				                               "表" + sourceTableName + "源表不存在,不继续操作");
				curTableConfig.CurTableUpdateLogInfo.CurTableRunResult = TableRunResult.Faile;
				return false;
			}
			//判定目标数据表是否存在
			if (string.IsNullOrEmpty(targetTableName))
			{//目标数据表和源数据表名称相同
				if (curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.AutoCreateTableStruct)
					targetTableName = sourceTableName;
			}
			if (curTaskStruct.curDBObject.JugeTargetDBTableExist(targetTableName) == false)
			{
				//目标表不存在,判定是否允许自动创建目标表
				if (curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.AutoCreateTableStruct == false)
				{
					curTaskStruct.logInfo.WriteLog(ExecErrType.TargetTableNotExist,
					                               sourceTableName,
					                               "表" + targetTableName + "不存在,不继续操作");
					
					curTableConfig.CurTableUpdateLogInfo.CurTableRunResult = TableRunResult.Faile;
					return false;
				}
				else
				{//新建表
					if (curTableConfig.TaskSourceTableConfig.sourceTableType == TableType.Normal)
					{
						TableIsNewCreate = true;
						bool boFromDB = curTaskStruct.curDBObject.FromDBAutoCreateDataTable(sourceTableName);
						if (boFromDB == false)
						{
							curTaskStruct.logInfo.WriteLog(ExecErrType.TableCreateError,
							                               sourceTableName,
							                               "目标表" + sourceTableName + "创建失败,不继续操作");
							curTableConfig.CurTableUpdateLogInfo.CurTableRunResult = TableRunResult.Faile;
						}
						return boFromDB;
					}
					else
					{
						if (opSql == null)
							opSql = new CSqlOp(curTaskStruct, curTaskStruct.dbAccess_Source, curTaskStruct.dbAccess_Target);
						string strRealSql = opSql.GetTableRealSQL(curTableConfig);
						DataTable dt = null;
						try
						{
							// Start 0 and count 1: a single row is enough to give the DataTable
							// its columns and types for table creation.
							dt = curTaskStruct.dbAccess_Source.GetDataTable(strRealSql, 0, 1);
						}
						catch(Exception ex)
						{
							curTaskStruct.logInfo.WriteLog(ExecErrType.GetTableStructError, sourceTableName,
							                               "目标表" + sourceTableName + "结构创建失败" + ex.Message);
							curTableConfig.CurTableUpdateLogInfo.CurTableRunResult = TableRunResult.Faile;
							return false;
						}
						TableIsNewCreate = true;
						bool boFromDB = curTaskStruct.curDBObject.FromDBAutoCreateDataTable(sourceTableName, dt);
						if (boFromDB == false)
						{
							curTaskStruct.logInfo.WriteLog(ExecErrType.TableCreateError,
							                               sourceTableName,
							                               "目标表" + sourceTableName + "创建失败,不继续操作");
							curTableConfig.CurTableUpdateLogInfo.CurTableRunResult = TableRunResult.Faile;
						}
						return boFromDB;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// 生成一个数据库操作块 结构如下
		/// 源数据表
		/// 数据源查询条件
		/// 目标表名
		/// 目标数据源查询条件
		/// 目标数据源主键字段
		/// 目标数据源要操作的字段
		/// 目标数据源目标行所有的约束字段（主键或者单独创建的唯一索引）
		/// 需要对数据源表中的字段替换的字段
		/// 额外的对数据源数据需要表的SQL操作
		/// 内容包含
		/// 附加字段名
		/// 被替换的字段名
		/// 替换为的表表达式
		/// 替换判定表达式 
		/// </summary>
		/// <returns></returns>
		private CNeedSaveDataBlock GetBaseSaveDataBlockInfo(
		DBAccess dbAccessSouce,
		DBAccess dbAccessTarget,
		TableMapping curTableConfig,
		bool TableIsNewCreate)
		{
			// Builds the template every page block is copied from: names, target field list,
			// target key, event flags, priority, blob flag and increment mode. An empty target
			// name becomes the source name, and Excel targets return null.
			CNeedSaveDataBlock newDataBlock = new CNeedSaveDataBlock();
			newDataBlock.strTableID = curTableConfig.TableID;
			newDataBlock.strTargetTableName = curTableConfig.TaskTargetTableConfig.TargetTableName;
			newDataBlock.strSourceTableName = curTableConfig.TaskSourceTableConfig.SourceTableName;
			if (String.IsNullOrEmpty(newDataBlock.strTargetTableName))
				newDataBlock.strTargetTableName = newDataBlock.strSourceTableName;
			TablePrimaryInfo curTargetTablePrimaryInfo = null;
			// For FTP targets the key comes from the source table, because there is no target
			// table. The field list goes with the block to the database that a folder source
			// writes it into.
			if (curTaskStruct.dstTarget == DataSourceType.FTP)
			{//目标数据源为文件的情况 
				newDataBlock.strTargetUpdateFieldList = curTableConfig.GetTargetDBTableQueryFieldList();
				curTargetTablePrimaryInfo = sourceDBGetPrimary.GetTablePrimaryInfo(newDataBlock.strSourceTableName);
			}
			else if (curTaskStruct.dstTarget == DataSourceType.Excel)
			{
				newDataBlock.strTargetUpdateFieldList = "";
				return null;
			}
			else
			{
				// With field mappings the mapped field list is used and the key comes from the
				// target; without them the key comes from the source for a new table and from the
				// target otherwise.
				newDataBlock.strTargetUpdateFieldList = curTableConfig.GetTargetDBTableQueryFieldList();
				if (String.IsNullOrEmpty(newDataBlock.strTargetUpdateFieldList))
				{//没有定义字段映射关系的情况下
					if (curTaskStruct.dstTarget != DataSourceType.DB)
					{
						newDataBlock.strTargetUpdateFieldList = "";
					}
					if (string.IsNullOrEmpty(newDataBlock.strTargetTableName))
						newDataBlock.strTargetUpdateFieldList = "";
					string strAddTitle = "";
					try
					{
						// A table created in this run has the source's structure, so the source
						// key stands in for the target key.
						if (TableIsNewCreate)
						{//数据表刚创建的情况下 通过数据源获取主键
							strAddTitle = "数据表" + newDataBlock.strSourceTableName;
							curTargetTablePrimaryInfo = sourceDBGetPrimary.GetTablePrimaryInfo(newDataBlock.strSourceTableName);
						}
						else
						{
							if (String.IsNullOrEmpty(newDataBlock.strTargetTableName))
							{
								strAddTitle = "数据表" + newDataBlock.strSourceTableName;
								curTargetTablePrimaryInfo = targetDBGetPrimary.GetTablePrimaryInfo(newDataBlock.strSourceTableName);
							}
							else
							{
								strAddTitle = "数据表" + newDataBlock.strTargetTableName;
								curTargetTablePrimaryInfo = targetDBGetPrimary.GetTablePrimaryInfo(newDataBlock.strTargetTableName);
							}
						}
					}
					catch (System.Exception)
					{
						// A key lookup failure is logged only when a key matters: not for new
						// tables and not for ForceInsert updates. An empty key info is used in its
						// place.
						if (TableIsNewCreate == false
						    && curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TaskDBUpdateType != DBUpdateType.ForceInsert)
							curTaskStruct.logInfo.WriteLog(ExecErrType.NoPrimaryKey,
							                               strAddTitle + "主键验证失败");
						curTargetTablePrimaryInfo = new TablePrimaryInfo();
					}
				}
				else
				{//定义字段映射
					try
					{
						curTargetTablePrimaryInfo = targetDBGetPrimary.GetTablePrimaryInfo(newDataBlock.strTargetTableName);
					}
					catch (System.Exception)
					{
						if (TableIsNewCreate == false
						    && curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TaskDBUpdateType != DBUpdateType.ForceInsert)
							curTaskStruct.logInfo.WriteLog(ExecErrType.NoPrimaryKey,
							                               newDataBlock.strTargetTableName + "主键验证失败");
						curTargetTablePrimaryInfo = new TablePrimaryInfo();
					}
				}
			}
			newDataBlock.targetTablePrimaryInfo = curTargetTablePrimaryInfo;
			string tabName = "表" + newDataBlock.strTableID + ":";
			// Only the three row-level triggers become flags here; other triggers leave them as
			// they are. Example: one BeforeRowSave and one RowSaveFail event set two flags and
			// leave AfterRowSaveHaveEvent untouched.
			foreach (TableEvenConfig curEven in curTableConfig.TaskTableEvenConfig)
			{
				switch (curEven.EventTigger)
				{
					case TableEvent.AfterRowSave:
						newDataBlock.AfterRowSaveHaveEvent = true;
						break;
					case TableEvent.BeforeRowSave:
						newDataBlock.BeforeRowSaveHaveEvent = true;
						break;
					case TableEvent.RowSaveFail:
						newDataBlock.RowSaveFailHaveEvent = true;
						break;
				}
				// Only ModifyFieldValueBySource events aimed at source data require keeping a copy of the source
				// rows.
				if (curEven.EventFunction == EventFunction.ModifyFieldValueBySource)
				{//修改字段 暂时只判定去源数据修改
					if (curEven.EventsTarget == DataDirectionType.Source)
						newDataBlock.EventNeedModifySourceTableFiled = true;
				}
			}
			// Copied after ModifyTablePriority has run, and carried by every page block into the
			// queue.
			newDataBlock.curPriority = curTableConfig.TaskTablePriority;
			//判定表中是否有二进制大文件字段定义

			JugeHaveField(newDataBlock, curTableConfig);
			// strIncrementType is the enum's numeric value converted to text, so it is never
			// empty; only an empty increment field leads to None in the first branch.
			string strIncrementType = ((int)curTableConfig.TaskSourceTableConfig.TableInncrementConfig.TaskInncrementSynType).ToString();
			string strIncrementField = curTableConfig.TaskSourceTableConfig.TableInncrementConfig.InncrementSynField;
			// Without both an increment type and a field, the table is read as a full copy with
			// None.
			if (string.IsNullOrEmpty(strIncrementType)
			   || string.IsNullOrEmpty(strIncrementField))
			{
				newDataBlock.InncrementSyn = ETLWebInterface.InncrementSynType.None;
			}
			else
			{
				// Each comparison uses an enum value converted the same way. A type matching none
				// of the three leaves InncrementSyn as the block already had it, while the field
				// name is still stored.
				if (strIncrementType == (((int)ETLWebInterface.InncrementSynType.None)).ToString())
					newDataBlock.InncrementSyn = ETLWebInterface.InncrementSynType.None;
				if (strIncrementType == (((int)ETLWebInterface.InncrementSynType.TimeBlock)).ToString())
					newDataBlock.InncrementSyn = ETLWebInterface.InncrementSynType.TimeBlock;				
				if (strIncrementType == (((int)ETLWebInterface.InncrementSynType.RowMarkUpdate)).ToString())
					newDataBlock.InncrementSyn = ETLWebInterface.InncrementSynType.RowMarkUpdate;			
				newDataBlock.InncrementSynField = strIncrementField;
			}
			return newDataBlock;
		}

		/// <summary>
		/// 判定表事件中是否需要修改源数据字段
		/// </summary>
		private bool NeedModifySourceTableFiled(TableMapping curTable)
		{
			// True only when some event targets the source and modifies fields from source values,
			// the same test GetBaseSaveDataBlockInfo applies when setting
			// EventNeedModifySourceTableFiled. An empty event list returns false at once.
			if (curTable.TaskTableEvenConfig.Count == 0)
				return false;
			foreach (TableEvenConfig curEven in curTable.TaskTableEvenConfig)
			{
				if (curEven.EventsTarget == DataDirectionType.Source
				    && curEven.EventFunction == EventFunction.ModifyFieldValueBySource)
					return true;
			}
			return false;
		}

		/// <summary>
		/// 根据数据表配置信息从源数据源中获取用于更新目标表的数据块
		/// 如果数据表中配置的目标表是空
		/// </summary>
		/// <param name="curDataBlock"></param>
		private void SmartBufferTargetDBData(CNeedSaveDataBlock baseDataBlock)
		{
			// Caches the target rows for DB targets and existing tables only. It counts target
			// rows under the table's target condition, gives up above TableBufferReadCount or
			// above 1000 rows for blob tables, then loads the target field list and keys the
			// DataTable on the target primary key. Every failure is logged, the transaction
			// committed and the method returns without setting a buffer.
			if (curTaskStruct.dstTarget != DataSourceType.DB)
				return;//目前不出来非数据库情况下的缓存

			if (baseDataBlock.NewCreateTable)
				return;//新创建的表不进行缓存
			string strQuerySql = "select count(*) FROM " + baseDataBlock.strTargetTableName;
			if (string.IsNullOrEmpty(baseDataBlock.strTargetGetSqlCondition) == false)
			{
				strQuerySql += " where " + baseDataBlock.strTargetGetSqlCondition;
			}
			// $$ placeholders are replaced before running; the count query substitutes with the
			// source database kind and the row query below with the target kind.
			if (strQuerySql.Contains("$$"))
			{
				CSqlVarDisplace disp = new CSqlVarDisplace(curTaskStruct, curTaskStruct.dbAccess_Source.curDBKind);
				//替换目标表的查询语句
				strQuerySql = disp.GetRealSQL(strQuerySql);
			}
			DBAccess dbAccessTarget;
			// Access connections get no transaction here; other kinds read inside one. Commit is
			// called on every exit path either way.
			if (curTaskStruct.dbAccess_Target.curDBKind == DBKind.Access)
			{
				dbAccessTarget = new DBAccess(curTaskStruct.dbAccess_Target.curDBKind,
				                              curTaskStruct.dbAccess_Target.ConnStr);
				dbAccessTarget.NeedThrowException = false;
			}
			else
			{
				dbAccessTarget = new DBAccess(curTaskStruct.dbAccess_Target.curDBKind,
				                              curTaskStruct.dbAccess_Target.ConnStr);
				dbAccessTarget.NeedThrowException = false;
				dbAccessTarget.BeginTransaction();
			}
			DataTable dt = new DataTable();
			if (dbAccessTarget.GetDataTable(strQuerySql, ref dt) == false)
			{
				curTaskStruct.logInfo.WriteLog(ExecErrType.QueryDataError, "执行获取数据SQL错误"
				                               + strQuerySql + " 错误信息" + dbAccessTarget.ErrMsg
				                              );
				dbAccessTarget.Commit();
				return;
			}
			// The count query returns one row with the count in its first column.
			string strRowCount = dt.Rows[0][0].ToString();
			int intRowCount = int.Parse(strRowCount);
			// Example: TableBufferReadCount 50000 and 60000 target rows skip the cache; a blob
			// table is also skipped at 1001 rows even when under that limit.
			if (intRowCount > curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TableBufferReadCount)
			{//超过智能缓存数量不进行缓存
				dbAccessTarget.Commit();
				return;
			}
			if (baseDataBlock.HaveBlobFiled)
			{
				if (intRowCount > 1000)
				{//如果有大文本结构同时目标数据数量大于1000
					dbAccessTarget.Commit();
					return;
				}
			}
			string strTargetTableQuerySql = "Select "
			                                + baseDataBlock.strTargetUpdateFieldList + " From "
			                                + baseDataBlock.strTargetTableName;
			if (string.IsNullOrEmpty(baseDataBlock.strTargetGetSqlCondition) == false)
			{
				strTargetTableQuerySql += " where " + baseDataBlock.strTargetGetSqlCondition;
			}
			
			if (strTargetTableQuerySql.Contains("$$"))
			{
				CSqlVarDisplace disp = new CSqlVarDisplace(curTaskStruct, curTaskStruct.dbAccess_Target.curDBKind);
				//替换目标表的查询语句
				strTargetTableQuerySql = disp.GetRealSQL(strTargetTableQuerySql);
			}
			DataTable dtTargetDBBuffer = new DataTable();
			if (dbAccessTarget.GetDataTable(strTargetTableQuerySql, ref dtTargetDBBuffer) == false)
			{
				curTaskStruct.logInfo.WriteLog(ExecErrType.QueryDataError,
				                               "执行获取数据SQL错误"
				                               + strTargetTableQuerySql
				                               + " 错误信息" + dbAccessTarget.ErrMsg
				                              );
				dbAccessTarget.Commit();
				return;
			}
			try
			{
				// Key columns are looked up by name among the loaded columns, so PrimaryFieldList
				// order becomes the key order; a DataTable primary key is what Rows.Find searches
				// on. Any exception while building the key drops the cache.
				if (baseDataBlock.targetTablePrimaryInfo.PrimaryFieldList.Count > 0)
				{
					DataColumn[] newPrimary = new DataColumn[baseDataBlock.targetTablePrimaryInfo.PrimaryFieldList.Count];
					int p = -1;
					foreach (PrimaryFieldInfo curField in baseDataBlock.targetTablePrimaryInfo.PrimaryFieldList)
					{
						newPrimary[++p] = dtTargetDBBuffer.Columns[curField.FieldName];
					}
					dtTargetDBBuffer.PrimaryKey = newPrimary;
				}
			}
			catch (System.Exception)
			{
				curTaskStruct.logInfo.WriteLog(ExecErrType.QueryDataError, "生成主键错误" + dbAccessTarget.ErrMsg);
				dbAccessTarget.Commit();
				return;
			}
			baseDataBlock.dtTargetDBBuffer = dtTargetDBBuffer;
			dbAccessTarget.Commit();
			dbAccessTarget.CloseConnection();
		}

		/// <summary>
		/// Builds a paging query selecting rows of curSQLStruct's table for which a row numbered in
		/// (BeginIndex, EndIndex] exists, ordered by the target key, plus the query's own
		/// condition, then substitutes $$ variables with the source database kind. Example: keys Id
		/// and Code give condition ",Id,Code", the inner list "Select 1,Id,Code" and the order list
		/// "Id,Code" after the leading comma is trimmed.
		/// </summary>
		private string GetTableQuerySQL(CNeedSaveDataBlock baseDataBlock, SQLStruct curSQLStruct, 
		                                string BeginIndex, string EndIndex)
		{
			string condition = "";
			foreach (PrimaryFieldInfo curField in baseDataBlock.targetTablePrimaryInfo.PrimaryFieldList)
			{
				condition += ",";
				condition += curField.FieldName;
			}
			string sql = "Select " +
				curSQLStruct.FieldInfo + " From " + curSQLStruct.TableName
				+ " where Exists (";
			sql = sql + "Select 1" + condition + " From " + curSQLStruct.TableName + " As pageTable1";
			sql = sql + " Where rownumber <= " + EndIndex + " And rownumber > " + BeginIndex
				+ " Order By " + condition.TrimStart(new char[] { ',' }) + ")";
			if (string.IsNullOrEmpty(curSQLStruct.Condition) == false)
			{
				sql = sql + " and (" + curSQLStruct.Condition + ")";
			}
			string strRealSql = "";
			CSqlVarDisplace dis = new CSqlVarDisplace(curTaskStruct,curTaskStruct.dbAccess_Source.curDBKind);
			strRealSql = dis.GetRealSQL(sql);
			return strRealSql; 
		}
		
		/// <summary>
		/// Dispatches one block by target type: DB and File both use the database writer on this
		/// writer thread's connection, FTP uses the FTP writer with no connection, and Excel blocks
		/// are dropped here. The target name falls back to the source name first.
		/// </summary>
		private void UpdateDataBlock(CNeedSaveDataBlock curDataBlock, DBAccess dbAccessTarget, TreadRunProgress treadRunProgress)
		{
			if (string.IsNullOrEmpty(curDataBlock.strTargetTableName))
			{
				curDataBlock.strTargetTableName = curDataBlock.strSourceTableName;
			}
			switch (curTaskStruct.dstTarget)
			{
				case DataSourceType.DB:
				{
					CDataBlockUpdateToDB opWrite = new CDataBlockUpdateToDB(curTaskStruct,
					                                                        curDataBlock, dbAccessTarget, treadRunProgress);
					opWrite.BeginExecute();
					break;
				}
				case DataSourceType.File:
				{
					CDataBlockUpdateToDB opWrite = new CDataBlockUpdateToDB(curTaskStruct,
					                                                        curDataBlock, dbAccessTarget, treadRunProgress);
					opWrite.BeginExecute();
					break;
				}
				case DataSourceType.Excel:
					break;
				case DataSourceType.FTP:
				{
					CDataBlockUpdateToFTP opWrite = new CDataBlockUpdateToFTP(curTaskStruct,
					                                                          curDataBlock, treadRunProgress);
					opWrite.BeginExecute();
					break;
				}
			}
		}


		/// <summary>
		/// 检查并修正指定数据集的数据
		/// </summary>
		private void RepairTableColumn(TableMapping curTableConfig, DataTable curTable)
		{
			// Applies the field mappings to a page in place before it is queued, one column at a
			// time in mapping order: fixed values, GUIDs, and values looked up by SQL in the
			// target or source. Plain table-field mappings need no change.
			if (curTable.Rows.Count == 0) return;
			string curModifyFieldName = "";
			string strModifyFiledSourceValue = "";

			foreach (ETLWebInterface.TableFieldMapping curFieldConfig in curTableConfig.TaskTableFieldMappingConfig)
			{
				strModifyFiledSourceValue = curFieldConfig.SourceValue;
				curModifyFieldName = curFieldConfig.TagetFiledName;
				
				// A mapping with an empty source value is skipped, except a GUID, which needs none.
				if(string.IsNullOrEmpty(strModifyFiledSourceValue) && curFieldConfig.FiledMappingType != ETLWebInterface.FiledMapType.GUID)
				{//空值忽略处理
					continue;
				}
				switch (curFieldConfig.FiledMappingType)
				{
					case ETLWebInterface.FiledMapType.TableField:
						break;//直接进行复制无需限制
					case ETLWebInterface.FiledMapType.FixFieldValue:
						SetFixValueField(curFieldConfig, curTable, curModifyFieldName);
						break;
					case ETLWebInterface.FiledMapType.GUID:
						SetGUIDFiled(curTable,curModifyFieldName);
						break;
					case ETLWebInterface.FiledMapType.SQLFieldFromTarget:
						ModifyColumnFromTargetSQLValue(curFieldConfig, curTable, curModifyFieldName);
						break;
					case ETLWebInterface.FiledMapType.SQLFieldFromSource:
						ModifyColumnFromSourceSQLValue(curFieldConfig, curTable, curModifyFieldName);
						break;
				}
			}
			// AcceptChanges marks every row Unchanged, so the rewritten values become the rows'
			// original values with no pending changes.
			curTable.AcceptChanges();//将回收队列清空
		}
		/// <summary>
		/// Writes one value into every row. A value starting with $$ is read from the task's
		/// variable list; trimming first lets leading spaces before $$ still count. There is no
		/// column check here, so a missing column makes the DataRow indexer throw.
		/// </summary>
		private void SetFixValueField(ETLWebInterface.TableFieldMapping curField,
		DataTable curTable, string ModifyFieldName)
		{
			
			string strfixValue = curField.SourceValue.Trim();
			if (strfixValue.StartsWith("$$"))
				strfixValue = curTaskStruct.varList.GetVarValue(strfixValue);
			foreach (DataRow row in curTable.Rows)
			{
				row[ModifyFieldName] = strfixValue;
			}
		}
		/// <summary>
		/// Gives every row its own new GUID; a page without the column is left unchanged.
		/// </summary>
		private void SetGUIDFiled(DataTable curTable,string ModifyFieldName)
		{
			if(curTable.Columns.Contains(ModifyFieldName)==false)				
			{
				return;
			}
			foreach (DataRow row in curTable.Rows)
			{
				row[ModifyFieldName] = TeldeZa.MyMethod.GetGUID();
			}
		}
		/// <summary>
		/// Runs the mapping's SQL once per row on the target database, with $$ placeholders filled
		/// from that row, and stores the scalar result as text. A query that throws, or returns
		/// null so that ToString throws, stores an empty string. Example: 1000 rows mean 1000
		/// queries on one connection, committed once at the end.
		/// </summary>
		private void ModifyColumnFromTargetSQLValue(ETLWebInterface.TableFieldMapping curField,
		DataTable curTable, string ModifyFieldName)
		{
			string strfixValue = curField.SourceValue;
			if (string.IsNullOrEmpty(strfixValue))
				return;
			DBAccess dbA = new DBAccess(curTaskStruct.dbAccess_Target.curDBKind,
		                                  curTaskStruct.dbAccess_Target.ConnStr);
			dbA.BeginTransaction();
            
			string RealSql = "";
			string strNew = "";
            foreach (DataRow row in curTable.Rows)
            {
				CSqlVarDisplace dis = new CSqlVarDisplace(curTaskStruct, curTaskStruct.dbAccess_Target.curDBKind, row);
				RealSql = dis.GetRealSQL(strfixValue);
				try
				{
					strNew = ((dbA.ExecuteScalar(RealSql)).ToString());
				}
				catch (System.Exception)
				{
					strNew = "";//新值为空
				}
				row[ModifyFieldName] = strNew;
            }
            dbA.Commit();		
		}
		/// <summary>
		/// Same per-row lookup as ModifyColumnFromTargetSQLValue, but the queries run on a fresh
		/// source connection; the placeholder substitution is still built with the target database
		/// kind.
		/// </summary>
		private void ModifyColumnFromSourceSQLValue(ETLWebInterface.TableFieldMapping curField,DataTable curTable, string ModifyFieldName)
		{
			string strfixValue = curField.SourceValue;
			if (string.IsNullOrEmpty(strfixValue))
				return;
			DBAccess dbA = new DBAccess(curTaskStruct.dbAccess_Source.curDBKind,
		                                  curTaskStruct.dbAccess_Source.ConnStr);
			dbA.BeginTransaction();
				
			string RealSql = "";
			string strNew = "";
            foreach (DataRow row in curTable.Rows)
            {
				CSqlVarDisplace dis = new CSqlVarDisplace(curTaskStruct, curTaskStruct.dbAccess_Target.curDBKind, row);
				RealSql = dis.GetRealSQL(strfixValue);			
				try
				{
					strNew = ((dbA.ExecuteScalar(RealSql)).ToString());
				}
				catch (System.Exception)
				{
					strNew = "";//新值为空
				}
                row[ModifyFieldName] = strNew;
            }	
			dbA.Commit();	
		}

		/// <summary>
		/// Tells a PostgreSQL reader whether a page starting at BeginIndex can hold rows. The total
		/// is counted once per table on the reader's thread and reused for later pages; a failed
		/// count returns false and ends the paging. Example: a total of 2500 gives true for 2000
		/// and false for 3000.
		/// </summary>
		private bool JugeNeedQueryTable(DBAccess dbAccessSouce, string strRealSql, int BeginIndex)
		{
			if (CurTableTotalRowCount == -1)
			{
				if (InitTableTotalRowCount(dbAccessSouce, strRealSql) == false)
				{
					return false;
				}
			}
			if (CurTableTotalRowCount == -1)
			{
				return false;
			}
			if (BeginIndex < CurTableTotalRowCount)
			{
				return true;
			}
			else
				return false;
		}
		/// <summary>
		/// Counts the rows of the table's full query by wrapping it as a derived table, which needs
		/// an alias. CurTableTotalRowCount is set only when the count returns a row.
		/// </summary>
		private bool InitTableTotalRowCount(DBAccess dbAccessSouce, string strRealSql)
		{
			string strSql = "select count(*) From (" + strRealSql + ") as aaabbbcccdddeeEE";
			DataTable dt = new DataTable();
			if (dbAccessSouce.GetDataTable(strSql, ref dt))
			{
				if (dt.Rows.Count > 0)
				{
					CurTableTotalRowCount = int.Parse(dt.Rows[0][0].ToString());
					return true;
				}
			}
			return false;
		}		
		/// <summary>
		/// 尝试开启额外的读取线程
		/// </summary>
		private bool BeginAddtionThreadOp(DBAccess dbAccessSouce,
		                                  CNeedSaveDataBlock baseDataBlock, string strRealSql)
		{
			// Starts a helper reading one page unless running readers already reach ThreadCount.
			// The helper gets a template copy with the page SQL and the reader's connection, of
			// which it only uses the kind and connection string. The read count rises before the
			// worker starts, so writers never see zero readers while the page is pending;
			// Bg_RunWorkerCompleted lowers it, and BackgroundWorker raises that event even when
			// DoWork throws.
			if (curTaskStruct.curRunState.ReadThreadCount >=
			    curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.ThreadCount)
				return false;
			//数据块进行克隆 
			CNeedSaveDataBlock dataBlock = baseDataBlock.Copy();
			dataBlock.strSql = strRealSql;
			dataBlock.opDB = dbAccessSouce;

			curTaskStruct.curRunState.AddReadThreadCount();
			BackgroundWorker bgWork = new BackgroundWorker();
			bgWork.WorkerSupportsCancellation = true;
			bgWork.DoWork += new DoWorkEventHandler(Bg_DoWork);
			bgWork.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bg_RunWorkerCompleted);
			bgWork.RunWorkerAsync(dataBlock);
			return true;
		}

		private void Bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			curTaskStruct.curRunState.SubtractReadThreadCount();
		}
		/// <summary>
		/// Reads one page on its own connection and queues it the way GetSourceDBData does. A
		/// failed read marks the whole table failed, which stops the table's reader at its next
		/// helper check; an empty page just ends the helper.
		/// </summary>
		private void Bg_DoWork(object sender, DoWorkEventArgs e)
		{
			CNeedSaveDataBlock dataBlock = (CNeedSaveDataBlock)e.Argument;
			string strRealSql = dataBlock.strSql;
			TableMapping curTableConfig = curTaskStruct.GetSpecTableMappingConfig(dataBlock.strTableID);
			DBAccess dbAccessSouce = new DBAccess(dataBlock.opDB.curDBKind, dataBlock.opDB.ConnStr);
			dbAccessSouce.BeginTransaction();
			DataTable dt = new DataTable();
			DateTime dtBgTime = System.DateTime.Now;
			if (dbAccessSouce.GetDataTable(strRealSql, ref dt) == false)
			{
				this.strErrMsg = dbAccessSouce.ErrMsg;
				curTaskStruct.logInfo.WriteLog(ExecErrType.SqlExecuteError, curTableConfig.TaskSourceTableConfig.SourceTableName,
				                               "执行SQL错误" + dataBlock.strSourceTableName + " 信息" + dbAccessSouce.ErrMsg);
				curTableConfig.CurTableUpdateLogInfo.CurTableRunResult = TableRunResult.Faile;
				dbAccessSouce.RollBack();
				return;
			}
			if (dt.Columns.Contains("rownumber"))
				dt.Columns.Remove("rownumber");
			TimeSpan span = System.DateTime.Now - dtBgTime;
			double allseconds = span.TotalSeconds;

			if (dt.Rows.Count == 0)
			{//查询结束
				dbAccessSouce.Commit();
				return;
			}
			if (dataBlock.EventNeedModifySourceTableFiled
			    || dataBlock.InncrementSyn == ETLWebInterface.InncrementSynType.RowMarkUpdate)
				dataBlock.dtSoureData = dt.Copy();
			RepairTableColumn(curTableConfig, dt);
			dataBlock.dtDataBlock = dt;
			curTaskStruct.dataBlockQueue.Enqueue(dataBlock, dataBlock.curPriority);
			dbAccessSouce.Commit();
		}


		/// <summary>
		/// Writer loop. It runs until ForceStop, or until the queue is empty while no reader is
		/// left, sleeping a second whenever the queue is empty but readers still run. A target
		/// connection is opened lazily on the first block for DB and File targets only, with one
		/// open transaction committed in batches, at each table's last page and on exit.
		/// </summary>
		private void newOpDataSaveThread_DoWork(object sender,
		DoWorkEventArgs e)
		{
			DBAccess dbAccessTarget = null;
			// Each writer registers its own progress counters; the batch commit below reads the
			// insert, update and delete totals from them.
			TreadRunProgress treadRunProgress = new TreadRunProgress();
			curTaskStruct.curRunState.AddtreadRunPreogressList(treadRunProgress);
			bool isWork = true;
			int lastOpCount = 0;
			int intCurOpCount = 0;
			while (isWork)
			{
				if (curTaskStruct.curRunState.ForceStop)
				{
					isWork = false;
					break;
				}
				if (curTaskStruct.dataBlockQueue.Count == 0)
				{//数据队列为空
					if (curTaskStruct.curRunState.ReadThreadCount == 0)
					{//读取线程都关闭情况下
						isWork = false;
					}
					else
					{						
						Thread.Sleep(1000);
					}
				}
				else
				{
					// A null block is skipped and the loop checks the queue again.
					CNeedSaveDataBlock dataBlock = curTaskStruct.dataBlockQueue.Dequeue();
					if (dataBlock == null)
					{
						continue;
					}
					else
					{
						if (dbAccessTarget == null)
						{
							if (curTaskStruct.dstTarget == DataSourceType.DB
							    || curTaskStruct.dstTarget == DataSourceType.File)
							{							
								dbAccessTarget = new DBAccess(curTaskStruct.dbAccess_Target.curDBKind,
								                              curTaskStruct.dbAccess_Target.ConnStr);
								dbAccessTarget.NeedThrowException = false;
								dbAccessTarget.BeginTransaction();
							}
						}
						try
						{
							UpdateDataBlock(dataBlock, dbAccessTarget, treadRunProgress);
						}
						catch (System.Exception ex)
						{
							// A block that throws is logged and its table failed, so this writer goes on
							// and its count still drops when it ends (the run waits for that).
							curTaskStruct.logInfo.WriteLog(ExecErrType.ProgramError, dataBlock.strTargetTableName,
							                               "表" + dataBlock.strTargetTableName + "写入出错:" + ex.Message);
							curTaskStruct.GetSpecTableMappingConfig(dataBlock.strTableID).CurTableUpdateLogInfo.CurTableRunResult = TableRunResult.Faile;
						}
						// Batch commit. Example: TransComitCount 5000 and lastOpCount 0: a running
						// total of 5200 commits and sets lastOpCount to 5200, and the next commit
						// waits until the total exceeds 10200. A value of 0 or less turns batching
						// off.
						if (dbAccessTarget != null)
						{
							intCurOpCount = treadRunProgress.OpInsertCount;
							intCurOpCount += treadRunProgress.OpUpdateCount;
							intCurOpCount += treadRunProgress.OpDeleteCount;
							if (this.curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TransComitCount > 0)
							{
								if (intCurOpCount - lastOpCount > this.curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TransComitCount)
								{//开启事务
									dbAccessTarget.Commit();
									dbAccessTarget.BeginTransaction();
									lastOpCount = intCurOpCount;
								}
							}
						}
						int pc = 0;
						if (dataBlock.HaveBlobFiled)
						{
							pc = this.curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.BlobPageCount;
						}
						else
						{
							pc = this.curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.PageCount;
						}
						// A block shorter than the page size is a table's last page, so the writer
						// commits, fires TableRunEnd and opens a new transaction; the page size is
						// chosen the same way as by the reader.
						if (dataBlock.dtDataBlock.Rows.Count < pc)
						{
							//当前表解析完成
							if (dbAccessTarget != null)
								dbAccessTarget.Commit();
							//对当前表进行事件处理
							
							CTableEventOp tabletxxx = new CTableEventOp(curTaskStruct, dataBlock.strTableID);
							tabletxxx.RunTableEven(TableEvent.TableRunEnd);
							if (dbAccessTarget != null)
								dbAccessTarget.BeginTransaction();
						}
					}
				}
			}
			if (dbAccessTarget != null)
			{
				dbAccessTarget.Commit();
				dbAccessTarget.CloseConnection();
			}
			// The check and the decrement run under one lock, so the finishing steps run only for
			// the writer that sees the count at 1: task events, end time, saved log and closing of
			// the shared connections.
			lock (updateThreadLock)
			{
				if (curTaskStruct.curRunState.UpdateThreadCount == 1)
				{
					RunTaskEvent();
					curTaskStruct.curRunState.TaskEndTime = DateTime.Now;
					curTaskStruct.logInfo.SaveLogInfo(true);
					curTaskStruct.dbAccess_Source.CloseConnection();
					if (curTaskStruct.dbAccess_Target != null)
						curTaskStruct.dbAccess_Target.CloseConnection();
					GC.Collect();
					GC.WaitForPendingFinalizers();
				}
				curTaskStruct.curRunState.SubtractUpdateThreadCount();
			}
			// Every writer sets End on exit, not only the last one.
			curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.End;
		}


#region 任务完成后测试显示
		/// <summary>
		/// Always fires TaskRunEnd, then TaskRunSuccess when the run counted no errors, or
		/// TaskRunFaile otherwise.
		/// </summary>
		private void RunTaskEvent()
		{
			CTaskEventOp taskEvent = new CTaskEventOp(curTaskStruct);
			taskEvent.RunTaskEven(TaskEvent.TaskRunEnd);
			if (curTaskStruct.curRunState.OpErrCount == 0)
			{//任务执行成功
				taskEvent.RunTaskEven(TaskEvent.TaskRunSuccess);
			}
			else
			{//任务执行失败
				taskEvent.RunTaskEven(TaskEvent.TaskRunFaile);
			}
		}

		#region  判定FTP服务是否正常
		/// <summary>
		/// Sets the BeginCheck moment and tests a connection with the configured FTP address, port
		/// and credentials; a failure is logged here and BeginExecute then ends the run.
		/// </summary>
		private bool JugeFTP()
		{
			curTaskStruct.curRunState.taskRunMoments = TaskRunMoments.BeginCheck;
			string username = curTaskStruct.TaskConfigStructInfo.TaskDBTargetConfig.TargetFTPConfig.UserName;
			string ipAddress = curTaskStruct.TaskConfigStructInfo.TaskDBTargetConfig.TargetFTPConfig.IP;
			string port = curTaskStruct.TaskConfigStructInfo.TaskDBTargetConfig.TargetFTPConfig.Port.ToString();
			string password = curTaskStruct.TaskConfigStructInfo.TaskDBTargetConfig.TargetFTPConfig.UserPwd;
			bool ftpstate = FileHandle.CheckConn(ipAddress, port, username, password);
			if (ftpstate == false)
			{
				curTaskStruct.logInfo.WriteLog(ExecErrType.FtpServerError, "FTP服务错误,该备份命令不继续执行");
			}
			return ftpstate;
		}
#endregion	

		/// <summary>
		/// Reorders table priorities through the database object only when PostgreSQL is involved:
		/// the target kind when a target connection exists, otherwise the source kind. File and
		/// Excel targets are skipped, and errors are logged while the check goes on with the
		/// priorities as they are.
		/// </summary>
		private void ModifyTablePriority()
		{
			if (curTaskStruct.dstTarget == DataSourceType.File
			    || curTaskStruct.dstTarget == DataSourceType.Excel)
				return;

			if (curTaskStruct.dbAccess_Target != null)
			{
				if (curTaskStruct.dbAccess_Target.curDBKind != DBKind.PostgreSQL)
					return;
			}
			else
			{
				if (curTaskStruct.dbAccess_Source.curDBKind != DBKind.PostgreSQL)
					return;
			}
			try
			{
				curTaskStruct.curDBObject.OpTablePriority(curTaskStruct.TaskConfigStructInfo.TaskTableMappingConfig);
			}
			catch (System.Exception ex)
			{
				curTaskStruct.logInfo.WriteLog(ExecErrType.TotalNoValisTable, "判断PostgreSql数据表优先级异常外键约束导致" + ex.Message);
			}
		}
		#region 数据库构建
		/// <summary>
		/// Adds SQL Server MS_Description extended properties on the target via
		/// sp_addextendedproperty for the SynState column of the 数据字典 table: one labelling the
		/// column, one describing its values. Each failure is shown as a message and execution
		/// continues.
		/// </summary>
		private void BuilderDataDic()
		{
			string strSqlTableInfo = "EXEC sp_addextendedproperty N'MS_Description', N'同步状态', N'user', N'dbo', N'table', N'数据字典', N'column', N'SynState'";
			if (curTaskStruct.dbAccess_Target.ExecSql(strSqlTableInfo) == false)
			{
				MyMethod.ShowMessage(curTaskStruct.dbAccess_Target.ErrMsg);
			}
		    string strSqlSatateInfo = "EXEC sp_addextendedproperty N'MS_Description', N'1 未同步 2 已同步 3 部分同步', N'user', N'dbo', N'table', N'数据字典', N'column', N'SynState'";
			if (curTaskStruct.dbAccess_Target.ExecSql(strSqlSatateInfo)== false)
			{
				MyMethod.ShowMessage(curTaskStruct.dbAccess_Target.ErrMsg);
			}
		}

		/// <summary>
		/// Writes the source field lists of every enabled, not-failed table into the target's 数据字典
		/// table. Each list gets a 目标数据库表 column filled with the source table name, and its 数据库表
		/// column is renamed 源数据库表. The target's update type is DataDic only during the loop, and
		/// only the last failure's message stays in strErrMsg.
		/// </summary>
		public void WriteToDataDic()
		{
			ETLWebInterface.TableMappingAutoConfig objTableConfig = new TableMappingAutoConfig(curTaskStruct.TaskConfigStructInfo);
			curTaskStruct.dbAccess_Target.CurUpdateType = UpdateTableType.DataDic;
			foreach (ETLWebInterface.TableMapping curTable in curTaskStruct.TaskConfigStructInfo.TaskTableMappingConfig.TableMappingList)
			{
				if (curTable.Enable == false
				    || curTable.TaskThreadState == ThreadOpState.OpFaile)
					continue;
				DataTable dt = objTableConfig.GetSourceDBTableField(curTable.TaskSourceTableConfig.SourceTableName);

				dt.Columns.Add("目标数据库表");
				dt.Columns["数据库表"].ColumnName = "源数据库表";
				foreach (DataRow row in dt.Rows)
				{
					row["目标数据库表"] = curTable.TaskSourceTableConfig.SourceTableName;
				}
				dt.TableName = "数据字典";
				if (!curTaskStruct.dbAccess_Target.UpdateDateTable(dt, ""))
				{
					strErrMsg = curTaskStruct.dbAccess_Target.ErrMsg;
				}
			}
			curTaskStruct.dbAccess_Target.CurUpdateType = 0;
		}
		#endregion

		/// <summary>
		/// Validates each enabled table in list order and registers a template block for each one
		/// that passes, setting its state to OpNotBegin; rejected tables become OpFaile and raise
		/// IgnoreTableCount. Transactions on the shared connections and the primary-key helpers are
		/// set up first, because JugeTableEnOP and GetBaseSaveDataBlockInfo rely on them. ForceStop
		/// ends the loop early.
		/// </summary>
		private void OpDataCheck()
		{
			int intTableCount = 1;
			string strAnalys = "访问数据源：" + intTableCount.ToString();
			bool HaveVaildTable = false;
			int curIndex = 0;
            curTaskStruct.dbAccess_Source.BeginTransaction();
			this.sourceDBGetPrimary = new CGetTablePrimary(curTaskStruct.dbAccess_Source);
			
			if(curTaskStruct.dbAccess_Target != null)
			{
				curTaskStruct.dbAccess_Target.BeginTransaction();
				this.targetDBGetPrimary = new CGetTablePrimary(curTaskStruct.dbAccess_Target);
			}
			intTableCount = curTaskStruct.TaskConfigStructInfo.TaskTableMappingConfig.TableMappingList.Count;
			string strTableCount = intTableCount.ToString();
			bool istableexit = false;
			foreach (ETLWebInterface.TableMapping curTableConfig in curTaskStruct.TaskConfigStructInfo.TaskTableMappingConfig.TableMappingList)
			{
				if (curTaskStruct.curRunState.ForceStop)
				{
					break;
				}
				// The index counts disabled tables too, so progress such as "3/10" is the position
				// in the whole list.
				curIndex = curIndex + 1;
				if (curTableConfig.Enable == false)
				{
					continue;
				}
				if (curTableConfig.CurTableUpdateLogInfo == null)
					curTableConfig.CurTableUpdateLogInfo = new TableRunLogInfo();
				DBAccess dbAccessSouce = curTaskStruct.dbAccess_Source;
				// A table with its own source is only tested here by opening and closing a
				// connection; the reader later opens its own connection for the data.
				if (curTableConfig.TaskSourceTableConfig.SourceDBConfig != null)
				{
					DBKind kind = DBKind.None;
					string connstr = "";
					DBConnOp dbconn = new DBConnOp(curTableConfig.TaskSourceTableConfig.SourceDBConfig);
					connstr = dbconn.GetConnStr(ref kind);
					try
					{
						dbAccessSouce = new DBAccess(kind, connstr);
						dbAccessSouce.OpenConnection();
						dbAccessSouce.CloseConnection();
					}
					catch (System.Exception ex)
					{
						curTableConfig.TaskThreadState = ThreadOpState.OpFaile;
						//跳过表增加 1
						curTaskStruct.curRunState.IgnoreTableCount++;
						curTaskStruct.logInfo.WriteLog(ExecErrType.QueryDataBaseConnError,
						                               "跳过表" + curTableConfig.TaskSourceTableConfig.SourceTableName + "数据连接创建失败" + ex.Message);
						curTableConfig.CurTableUpdateLogInfo.CurTableRunResult = TableRunResult.Faile;
						continue;
					}
					
				}
				
				curTaskStruct.curRunState.strTableAnalys = curIndex.ToString() + "/" + strTableCount;
				istableexit = false;
				//判定表配置是否有运行支持
				if (JugeTableEnOP(curTaskStruct.dbAccess_Target, curTableConfig, ref istableexit) == false)
				{
					curTableConfig.TaskThreadState = ThreadOpState.OpFaile;
					//跳过表增加 1
					curTaskStruct.curRunState.IgnoreTableCount++;
					continue;
				}

				// Key lookups inside use sourceDBGetPrimary and targetDBGetPrimary, which sit on
				// the shared connections.
				CNeedSaveDataBlock newDataBlock = GetBaseSaveDataBlockInfo(dbAccessSouce, curTaskStruct.dbAccess_Target,
				                                                           curTableConfig, istableexit);

				if(istableexit==false)
				{//已存在的表
					// An existing target without a primary key cannot be matched row by row, so it
					// is skipped unless the update type is ForceInsert.
					if(newDataBlock.targetTablePrimaryInfo.PrimaryFieldList.Count==0)
					{
						if(curTaskStruct.TaskConfigStructInfo.TaskDBAdvanceConfig.TaskDBUpdateType != DBUpdateType.ForceInsert)
						{
							if(string.IsNullOrEmpty(newDataBlock.strTargetTableName))
							{
								curTaskStruct.logInfo.WriteLog(ExecErrType.NoPrimaryKey,
								                               "跳过表" + curTableConfig.TaskSourceTableConfig.SourceTableName +
								                               "无主键的表,不继续处理");
							}
							else
							{
								curTaskStruct.logInfo.WriteLog(ExecErrType.NoPrimaryKey,
								                               "跳过表" + newDataBlock.strTargetTableName +
								                               "无主键的表,不继续处理");
							}
							curTableConfig.TaskThreadState = ThreadOpState.OpFaile;
							//跳过表增加 1
							curTaskStruct.curRunState.IgnoreTableCount++;
							curTableConfig.CurTableUpdateLogInfo.CurTableRunResult = TableRunResult.Faile;
							continue;
						}
					}
				}
				newDataBlock.NewCreateTable = istableexit;
				// Hashtable.Add throws on a duplicate TableID; the check worker's catch then fails
				// every table still in Analysis.
				basSaveDataBlockList.Add(newDataBlock.strTableID, newDataBlock);

				curTableConfig.TaskThreadState = ThreadOpState.OpNotBegin;
				HaveVaildTable = true;
			}
			curTaskStruct.dbAccess_Source.Commit();
			if(curTaskStruct.dbAccess_Target != null)
			{
                curTaskStruct.dbAccess_Target.Commit();
            }
			// With no usable table the failure is logged and the log saved with an end time.
			if (HaveVaildTable == false)
			{
				curTaskStruct.logInfo.WriteLog(ExecErrType.TotalNoValisTable, "检出来的数据表均不可用,执行中断");
				curTaskStruct.curRunState.TaskEndTime = System.DateTime.Now;
				curTaskStruct.logInfo.SaveLogInfo(true);
			}
		}

		/// <summary>
		/// Reads one row of the table's structure query from the shared source and sets
		/// HaveBlobFiled when any column has type byte[]. An empty structure query or a failed read
		/// leaves the flag unset. The flag selects BlobPageCount for paging and caps target caching
		/// at 1000 rows.
		/// </summary>
		private void JugeHaveField(CNeedSaveDataBlock newDataBlock, TableMapping curTableConfig)
		{
			CSqlOp op = new CSqlOp(curTaskStruct);
			string strTableStruct = op.GetTableStructSql(curTableConfig);
			if (string.IsNullOrEmpty(strTableStruct))
				return;
			DataTable dt = new DataTable();
			if (curTaskStruct.dbAccess_Source.GetDataTable(strTableStruct, ref dt, 0, 1) == false)
				return;
			foreach (DataColumn item in dt.Columns)
			{
				if (item.DataType.Name.ToLower() == "byte[]")
				{//判定表中是否有二进制可变类型
					newDataBlock.HaveBlobFiled = true;
					break;
				}
			}
		}
#endregion
	}
}
