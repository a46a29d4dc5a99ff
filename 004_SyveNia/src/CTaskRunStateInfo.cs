/*
 * Shared status and counters for a running task. Each worker's TreadRunProgress is registered in
 * treadRunPreogressList. The row totals (OpRowCount, OpSucCount and the others) are not stored
 * here; each read sums those per-thread objects. Registration and the table, thread and tag
 * counters change through methods that lock this object. ForceStop, taskRunMoments and the text
 * fields are public and set directly. RunEnded reports whether taskRunMoments holds one of three
 * terminal values.
 */
using System;
using System.Collections.Generic;
using ETLWebInterface;

namespace SyveNia
{
    /// <summary>
    /// 任务数据加载统计信息
    /// </summary>
    public class CTaskRunStateInfo
    {
        /// <summary>
        /// Init at construction; only End, TaskRunError and TaskNoNeedRun count as finished in
        /// RunEnded.
        /// </summary>
        public TaskRunMoments taskRunMoments; //任务的运行实践
        public List<TreadRunProgress> treadRunPreogressList; //所有的线程的运行信息对象集合
        public string strTableAnalys;  //表分析信息
        public string strInfoTip; //信息提示
        /// <summary>
        /// GetNeedOpDataTable and DataSetUpdateDB.BeginExecute poll this between steps and return
        /// early once it is true.
        /// </summary>
        public bool ForceStop;  //是否强制中止
        public DateTime TaskBeginTime; //任务开始时间
        public DateTime TaskEndTime; //任务完成时间
        public int OpTableCount; //操作的数据表的个数 
        public int IgnoreTableCount; //忽略的表的个数
        public int ReadThreadCount; //读取数据的线程个数
        public int UpdateThreadCount; //持久化数据的线程个数
        /// <summary>
        /// Only AddTagValue changes this under the lock, and nothing here bounds its value.
        /// </summary>
        public double Tag;  //记录任务执行进度的一个标记

        /// <summary>
        /// 任务运行是否已结束(完成、出错或不需运行)
        /// </summary>
        public bool RunEnded
        {
            // Init and every other moment count as still running.
            get { return taskRunMoments == TaskRunMoments.End || taskRunMoments == TaskRunMoments.TaskRunError || taskRunMoments == TaskRunMoments.TaskNoNeedRun; }
        }

        /// <summary>
        /// 操作记录的数据个数
        /// </summary>
        public int OpRowCount
        {
            // Totals are summed on every read across all threads; the list is read under the
            // lock, so a thread registering meanwhile waits until the sum is done.
            get
            {
                int result = 0;
                lock (this)
                {
                    foreach (TreadRunProgress ctr in this.treadRunPreogressList)
                    {
                        // For example, two registered threads with 10 and 5 rows give 15. The
                        // per-thread counters themselves are raised by their writers without this
                        // lock, so the sum is a point-in-time reading.
                        result += ctr.OpRowCount;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// 操作成功的行数
        /// </summary>
        public int OpSucCount
        {
            get
            {
                int result = 0;
                lock (this)
                {
                    foreach (TreadRunProgress ctr in this.treadRunPreogressList)
                    {
                        // DataSetUpdateDB adds to a thread's success count for every row that is
                        // not OpErr, skipped unchanged rows included. For rows it handles, success
                        // plus error equals the row count.
                        result += ctr.OpSucCount;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// 插入的记录行数
        /// </summary>
        public int OpInsertCount
        {
            get
            {
                int result = 0;
                lock (this)
                {
                    foreach (TreadRunProgress ctr in this.treadRunPreogressList)
                    {
                        // DataSetUpdateDB raises the per-thread insert count only when no target
                        // row matched the primary key.
                        result += ctr.OpInsertCount;
                    }
                }

                return result;
            }

        }

        /// <summary>
        /// 更新的记录行数
        /// </summary>
        public int OpUpdateCount
        {
            get
            {
                int result = 0;
                lock (this)
                {
                    foreach (TreadRunProgress ctr in this.treadRunPreogressList)
                    {
                        // Raised only when an existing target row had at least one differing
                        // column.
                        result += ctr.OpUpdateCount;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// 删除的记录行数
        /// </summary>
        public int OpDeleteCount
        {
            get
            {
                int result = 0;
                lock (this)
                {
                    foreach (TreadRunProgress ctr in this.treadRunPreogressList)
                    {
                        // DataSetUpdateDB never adds to the per-thread delete count.
                        result += ctr.OpDeleteCount;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// 操作忽略 的记录行数
        /// </summary>
        public int OPIgnoreCount
        {
            get
            {
                int result = 0;
                lock (this)
                {
                    foreach (TreadRunProgress ctr in this.treadRunPreogressList)
                    {
                        // DataSetUpdateDB raises this only for OPIgnoreNotSave rows: ones skipped
                        // through the buffer or found unchanged in the target.
                        result += ctr.OPIgnoreCount;
                    }
                }

                return result;
            }
        }

        //存在异常的记录行数
        public int OpErrCount
        {
            get
            {
                int result = 0;
                lock (this)
                {
                    foreach (TreadRunProgress ctr in this.treadRunPreogressList)
                    {
                        // Rows whose target query or save failed in DataSetUpdateDB.
                        result += ctr.OpErrCount;
                    }
                }

                return result;
            }
        }


        /// <summary>
        /// 记录操作的表的个数
        /// </summary>
        public void AddTableCount()
        {
            lock (this)
            {
                // ++ is a read-modify-write, so concurrent callers outside the lock could lose
                // increments.
                this.OpTableCount++;
            }
        }

        public void SubtractReadThreadCount()
        {
            lock (this)
            {
                // The lock keeps decrements atomic, but nothing stops the count from going below
                // zero.
                this.ReadThreadCount--;
            }
        }

        public void AddReadThreadCount()
        {
            lock (this)
            {
                this.ReadThreadCount++;
            }
        }

        public void SubtractUpdateThreadCount()
        {
            lock (this)
            {
                this.UpdateThreadCount--;
            }
        }

        /// <summary>
        /// 添加新开辟的线程的信息对象
        /// </summary>
        public void AddtreadRunPreogressList(TreadRunProgress newTreadProgress)
        {
            lock (this)
            {
                // Adds under the same lock the sums use, so no sum enumerates the list while it
                // changes. List<T> enumeration throws InvalidOperationException if the list is
                // modified.
                this.treadRunPreogressList.Add(newTreadProgress);
            }
        }



        /// <summary>
        /// 线程安全的标签方法
        /// </summary>
        public void AddTagValue(double value)
        {
            lock (this)
            {
                // += on a double is not atomic, hence the lock.
                this.Tag += value;
            }
        }

        public CTaskRunStateInfo()
        {
            this.taskRunMoments = TaskRunMoments.Init;
            // The list starts empty, so every sum is 0 until a thread registers.
            this.treadRunPreogressList = new List<TreadRunProgress>();
            this.strTableAnalys = "";
            this.strInfoTip = "";
            this.ForceStop = false;
            this.TaskBeginTime = DateTime.Now;
            // TaskEndTime starts one day before construction, so it precedes TaskBeginTime until a
            // real end time is set.
            this.TaskEndTime = DateTime.Now.AddDays(-1);
            this.OpTableCount = 0;
            this.IgnoreTableCount = 0;
            this.ReadThreadCount = 0;
            this.UpdateThreadCount = 0;
            this.Tag = 0;

        }

    }
}
