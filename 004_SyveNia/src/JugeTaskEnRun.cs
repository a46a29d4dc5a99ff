/*
 * Decides whether a scheduled task should start now, from its RunCycleConfig and the text of its
 * last run end time. NeedRun checks five things in order: manual mode, the cycle's start moment,
 * the expiry time, whether a last end time exists, and finally the next run time that CGetRunTime
 * computes. The first check that fails returns false.
 */
namespace SyveNia
{
    using ETLWebInterface;
    using System;

    /// <summary>
    /// 判断任务是否可以运行
    /// </summary>
    public class JugeTaskEnRun
    {
        private RunCycleConfig TaskRunCycleConfig;
        public DateTime NextRunTime;
        private string LastRunEndTime;

        /// <summary>
        /// LastRunEndTime is text, parsed later with DateTime.Parse; empty or null means the task
        /// has never run.
        /// </summary>
        public JugeTaskEnRun(string LastRunEndTime, RunCycleConfig TaskRunCycleConfig)
        {
            this.TaskRunCycleConfig = null;
            this.NextRunTime = DateTime.Now;
            this.LastRunEndTime = "";
            this.TaskRunCycleConfig = TaskRunCycleConfig;
            this.LastRunEndTime = LastRunEndTime;
        }

        /// <summary>
        /// 判断需要运行
        /// </summary>
        public bool NeedRun()
        {
            // Manual tasks are never started by this check, whatever their schedule.
            if (TaskRunCycleConfig.taskRunModel == RunModel.ManualRun)
            {
                return false;
            }

            //判断任务何时开始
            DateTime dtbegin = TaskRunCycleConfig.taskRunBeginDataTime;
            string strJinTime = "";
            switch (TaskRunCycleConfig.taskRunCycle)
            {
                case RunCycle.Loop:
                    // Loop starts at the begin time itself; its interval is checked below.
                    strJinTime = dtbegin.ToString("yyyy-MM-dd HH:mm:ss");
                    break;
                case RunCycle.EveryDay:
                    // Only the time of day is kept from the begin time: a begin of 02:30 means not
                    // before 02:30 today.
                    strJinTime = DateTime.Now.ToString("yyyy-MM-dd") + " " + dtbegin.ToString("HH:mm:ss");
                    break;
                case RunCycle.Monthly:
                    // Monthly prefixes the current date, including the day of the month.
                    strJinTime = DateTime.Now.ToString("yyyy-MM-dd") + " " + dtbegin.ToString("HH:mm:ss");
                    break;
                case RunCycle.Yearly:
                    // Month, day and time are kept: a begin of 03-15 06:00 is checked against that
                    // moment in the current year.
                    strJinTime = DateTime.Now.Year.ToString() + "-" + dtbegin.ToString("MM-dd HH:mm:ss");
                    break;
            }
            // A cycle matched by no case leaves strJinTime empty, and DateTime.Parse then throws
            // FormatException.
            DateTime startTime = DateTime.Parse(strJinTime);
            if (startTime > DateTime.Now)//如果任务开始时间大于当前时间，则不允许运行
            {
                return false;
            }
            //判断任务何时结束
            if (!string.IsNullOrEmpty(TaskRunCycleConfig.FailureTime))
            {
                // Once now passes FailureTime, the task is never due again.
                DateTime dtEnd = Convert.ToDateTime(TaskRunCycleConfig.FailureTime);
                if (DateTime.Now > dtEnd)
                {
                    return false;
                }
            }

            //可以运行，但LastRunEndTime为空
            if (string.IsNullOrEmpty(this.LastRunEndTime))
            {
                // A task with no recorded end is due as soon as its start moment has passed.
                return true;
            }

            //获取计划任务的下一次运行时间
            CGetRunTime curGetRunTime = new CGetRunTime(TaskRunCycleConfig.taskRunCycle, TaskRunCycleConfig.taskRunCount, TaskRunCycleConfig.taskRunInterval, DateTime.Parse(LastRunEndTime));
            DateTime NextRunTime = curGetRunTime.GetNextRunTime();
            // A next time exactly equal to now still counts as due.
            if (NextRunTime > DateTime.Now)//如果计划任务下一次的运行时间大于当前时间，则不允许运行
            {
                return false;
            }
            return true;
        }
    }
}
