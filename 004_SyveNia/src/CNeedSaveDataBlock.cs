/*
 * Holds one unit of pending sync work and buffers such units by priority until a worker takes
 * them. CNeedSaveDataBlock is a serializable set of public fields describing the source and target
 * tables, script-event flags and the rows to write, with opDB excluded from serialization. Copy
 * builds a template for further blocks that shares most settings but starts with an empty
 * dtDataBlock. CNeedSaveDataBlockQueue keeps three FIFO queues, and each of Enqueue, Dequeue,
 * Count and Clear holds one lock on the queue object while it touches them. Dequeue drains high
 * before normal before low and returns null when all are empty.
 */
using System;
using System.Collections.Generic;
using LorlaLio.DBAccess;
using System.Data;
using ETLWebInterface;

namespace SyveNia
{
    /// <summary>
    /// 需要存储的数据块
    /// </summary>
    [Serializable]
    public class CNeedSaveDataBlock
    {
        /// <summary>
        /// 当前任务类型
        /// </summary>
        public TaskType curTaskType = TaskType.Normal;
        
        /// <summary>
        /// 任务执行SQL语句
        /// </summary>
        public string strSql = "";
        /// <summary>
        /// 数据来源表名
        /// </summary> 
        public string strSourceTableName = "";
        /// <summary>
        /// 数据来源表，所对应的数据
        /// </summary>
        public DataTable dtSoureData = new DataTable();
        /// <summary>
        /// 目标库数据表
        /// </summary>
        public string strTargetTableName = "";
        /// <summary>
        /// 每次目标库新增时进行插入的字段
        /// </summary>        
        public string strTargetUpdateFieldList = "";
        /// <summary>
        /// 扩展脚本中，获取目标记录的SQL语句的查询条件部分
        /// </summary>
        public string strTargetGetSqlCondition = "";
        /// <summary>
        /// 扩展脚本中，获取源记录的SQL语句的查询条件部分
        /// </summary>
        public string strSouceGetFieldList = "";
        /// <summary>
        /// 任务ID
        /// </summary>
        public string strTableID = "";
        /// <summary>
        /// 目标表主键
        /// </summary>
        public LorlaLio.DBAccess.TablePrimaryInfo targetTablePrimaryInfo = new TablePrimaryInfo();
        /// <summary>
        /// 源表主键
        /// </summary>
        public LorlaLio.DBAccess.TablePrimaryInfo sourceTablePrimaryInfo = new TablePrimaryInfo();
        /// <summary>
        /// 数据块对应的DataTable
        /// </summary>
        public DataTable dtDataBlock = new DataTable();

        /// <summary>
        /// 是否存在保存数据之前的脚本事件
        /// </summary>
        public bool BeforeRowSaveHaveEvent = false;

        /// <summary>
        /// 是否存在保存数据之后的脚本事件
        /// </summary>
        public bool AfterRowSaveHaveEvent = false;

        /// <summary>
        /// 是否存在保存数据失败的脚本事件
        /// </summary>
        public bool RowSaveFailHaveEvent = false;

        /// <summary>
        /// 脚本事件中是否对源数据表（lsTable）的数据进行修改，如果修改了则需要将修改后的数据进行记录，置true
        /// </summary>
        public bool EventNeedModifySourceTableFiled = false;

        
        /// <summary>
        /// 是否新建的表，如果为true,则无需判断该记录是否在目标表中存在，直接进行插入
        /// </summary>
        public bool NewCreateTable = false;     

        /// <summary>
        /// 数据块生成时间
        /// </summary>
        public DateTime DataBlockCreateTime = DateTime.Now;

        /// <summary>
        /// 该数据块的优先级 ，使用时取该枚举的值
        /// </summary>
        public QueuePriority curPriority = QueuePriority.Normal;

        /// <summary>
        /// 是否启用智能解析，针对Update目标表的语句，如果进行语句解析后，发现执行Update效率比直接Insert或Replace
        /// 高，则将该任务设置为操作前都先删除目标表记录，然后再Insert
        /// </summary>
        public bool SmartParseSQLUpdate = true;

        /// <summary>
        /// Defaults to false and is carried over by Copy like the other flags.
        /// </summary>
        public bool HaveBlobFiled = false;
         
        /// <summary>
        /// 增量同步方式
        /// </summary>
        public InncrementSynType InncrementSyn = InncrementSynType.None;

        /// <summary>
        /// 增量标识字段
        /// </summary>
        public string InncrementSynField = "";

        /// <summary>
        /// 目标源字段对应关系
        /// </summary>
        public System.Collections.Hashtable TargetSourceFieldMap = new System.Collections.Hashtable();

        /// <summary>
        /// 目标数据库缓存表
        /// </summary>
        public DataTable dtTargetDBBuffer = null;

        /// <summary>
        /// 数据块对应的数据库对象
        /// </summary>
        [NonSerialized]
        public DBAccess opDB = null;

        /// <summary>
        ///复制出一个相同的对象，不包括dtDataBlock
        /// </summary>
        /// <returns></returns>
        public CNeedSaveDataBlock Copy()
        {
            // The new instance starts with empty dtDataBlock and dtSoureData tables and a
            // DataBlockCreateTime of the moment Copy runs, because those fields are not assigned
            // below.
            CNeedSaveDataBlock copy = new CNeedSaveDataBlock();
            copy.strSql = strSql;
            copy.strSourceTableName = strSourceTableName;
            copy.strTargetTableName = strTargetTableName;
            copy.strTargetUpdateFieldList = strTargetUpdateFieldList;           
            copy.strTableID = strTableID;
            copy.targetTablePrimaryInfo = targetTablePrimaryInfo;
            copy.sourceTablePrimaryInfo = sourceTablePrimaryInfo;
            copy.strTargetGetSqlCondition = strTargetGetSqlCondition;
            copy.strSouceGetFieldList = strSouceGetFieldList;
            copy.BeforeRowSaveHaveEvent = BeforeRowSaveHaveEvent;
            copy.AfterRowSaveHaveEvent = AfterRowSaveHaveEvent;
            copy.RowSaveFailHaveEvent = RowSaveFailHaveEvent;
            copy.EventNeedModifySourceTableFiled = EventNeedModifySourceTableFiled;
            copy.NewCreateTable = NewCreateTable;            
            copy.curPriority = curPriority;
            copy.HaveBlobFiled = HaveBlobFiled;
            copy.SmartParseSQLUpdate = SmartParseSQLUpdate;
            copy.InncrementSyn = InncrementSyn;
            copy.InncrementSynField = InncrementSynField;
            // TargetSourceFieldMap and dtTargetDBBuffer are Hashtable and DataTable references, so
            // the copy shares them with the original, and entries or rows changed through one are
            // seen through the other.
            copy.TargetSourceFieldMap = TargetSourceFieldMap;
            copy.dtTargetDBBuffer = dtTargetDBBuffer;

            return copy;
        }
    }

    /// <summary>
    /// CNeedSaveDataBlocker 的缓冲队列， 同步线程分析需要同步的数据后，将数据放入该队列；
    /// 数据更新线程循环从中取出来需要处理的数据
    /// </summary>
    public class CNeedSaveDataBlockQueue
    {
        /// <summary>
        /// One FIFO per priority level; after construction every member that reads or changes them
        /// does so inside lock (this).
        /// </summary>
        Queue<CNeedSaveDataBlock> lowQueue;
        Queue<CNeedSaveDataBlock> normalQueue;
        Queue<CNeedSaveDataBlock> highQueue;

        public int Count
        {
            get
            {
                int n =0;
                // The sum is taken under the lock so all three counts come from one moment, but it
                // can be stale as soon as the lock is released.
                lock (this)
                {
                    n = lowQueue.Count + normalQueue.Count + highQueue.Count;

                }
                return n;
            }

        }


        //记录针对目标表不进行Update语句智能解析的任务列表
        public System.Collections.Hashtable SmartParseSQLUpdateDisable = new System.Collections.Hashtable();

        public CNeedSaveDataBlockQueue()
        {
            lowQueue = new Queue<CNeedSaveDataBlock>();
            normalQueue = new Queue<CNeedSaveDataBlock>();
            highQueue = new Queue<CNeedSaveDataBlock>();


        }

        public void Clear()
        {
            // Empties all three queues in one locked step, so a concurrent Dequeue never sees a
            // partly cleared state.
            lock (this)
            {
                lowQueue.Clear();
                normalQueue.Clear();
                highQueue.Clear();
            }
        }

        public void Enqueue(CNeedSaveDataBlock dataBlock)
        {
            lock (this)
            {
                // Always goes to the normal queue; the block's own curPriority field is not
                // consulted here.
                normalQueue.Enqueue(dataBlock);
            }
        }

        public void Enqueue(CNeedSaveDataBlock dataBlock, QueuePriority priority)
        {
            lock (this)
            {
                // Routes by the priority argument, not by dataBlock.curPriority, so a block whose
                // curPriority is High that is passed with QueuePriority.Low goes to lowQueue.
                switch (priority)
                {
                    case QueuePriority.Low:
                        lowQueue.Enqueue(dataBlock);
                        break;
                    case QueuePriority.Normal:
                        normalQueue.Enqueue(dataBlock);
                        break;
                    case QueuePriority.High:
                        highQueue.Enqueue(dataBlock);
                        break;
                    // Any other enum value, such as an integer cast to QueuePriority, falls back
                    // to the normal queue.
                    default:                        
                        normalQueue.Enqueue(dataBlock);
                        break;
                }

            }
        }

        /// <summary>
        /// 调用需要，在调用者页面应做同步控制
        /// </summary>
        /// <returns></returns>
        public CNeedSaveDataBlock Dequeue()
        {
            lock (this)
            {
                // Strict priority: a low block is returned only when both the high and normal
                // queues are empty, so a steady stream of higher items keeps low ones waiting.
                // Example: with high=0, normal=2 and low=5, the next two calls return the normal
                // blocks in arrival order and only the third returns a low one.
                if (highQueue.Count > 0)
                {
                    return highQueue.Dequeue();
                }
                else if(normalQueue.Count > 0)
                {
                    return normalQueue.Dequeue();
                }
                else if (lowQueue.Count > 0)
                {
                    return lowQueue.Dequeue();
                }

                // Null means all three queues were empty when checked, so callers must test for it
                // rather than rely on an earlier Count, which may change between calls.
                return null;
            }
        }
          
    }
      
}
