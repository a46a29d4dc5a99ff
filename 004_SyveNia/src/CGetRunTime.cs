/*
 * Works out when a scheduled task is next due from four values fixed in the constructor: its
 * cycle, its run-count mode, an interval in minutes and the time its last run ended.
 * GetNextRunTime picks one of four private calculators by cycle, and the result depends only on
 * those values and the current clock. Loop, and the other cycles when the count is not Once, add
 * the interval to the last run time. With Once, the result is either now or the start of the next
 * day, month or year. A cycle value outside the four handled ones yields the current time.
 */
namespace SyveNia
{
    using ETLWebInterface;
    using System;

    /// <summary>
    /// 获取运行时间
    /// </summary>
    public class CGetRunTime
    {
        private RunCycle curRunCycle;
        private RunCount curRunCount;
        /// <summary>
        /// Interval in minutes, applied with AddMinutes; zero makes the next time equal the last
        /// run time.
        /// </summary>
        private int intRunInterval;
        private DateTime LastRunTime;

        public CGetRunTime(RunCycle curRunCycle, RunCount curRunCount, int RunInterval, DateTime LastRunTime)
        {
            this.curRunCycle = curRunCycle;
            this.curRunCount = curRunCount;
            this.intRunInterval = RunInterval;
            this.LastRunTime = LastRunTime;
        }

        /// <summary>
        /// 获取下一次运行时间
        /// </summary>
        public DateTime GetNextRunTime()
        {
            // Default for a cycle matched by no case below: the current time, which a caller
            // comparing against now treats as due.
            DateTime CurrRunTime = DateTime.Now;
            switch (curRunCycle)
            {
                case RunCycle.Loop:
                    CurrRunTime = GetLoopRunTime();
                    break;
                case RunCycle.EveryDay:
                    CurrRunTime = GetEveryDayRunTime();
                    break;
                case RunCycle.Monthly:
                    CurrRunTime = GetMonthlyRunTime();
                    break;
                case RunCycle.Yearly:
                    CurrRunTime = GetYearlyRunTime();
                    break;
            }
            return CurrRunTime;
        }

        /// <summary>
        /// 获取循环执行的时间
        /// </summary>
        private DateTime GetLoopRunTime()
        {
            // Example: a last run ending at 10:00 with an interval of 30 gives 10:30.
            DateTime curDateTime = LastRunTime.AddMinutes(intRunInterval);
            return curDateTime;
        }

        /// <summary>
        /// 获取每天执行的时间
        /// </summary>
        private DateTime GetEveryDayRunTime()
        {
            string curRunTime = "";
            DateTime curDateTime = DateTime.Now;
            // With RunCount.Once the returned time is either now, which makes the task due, or
            // the start of tomorrow when the task last finished today.
            if (curRunCount == RunCount.Once)
            {
                curDateTime = DateTime.Now;
                // Midnight at the start of today, built as text and parsed back. If the last run
                // ended at 08:15 today, midnight is at or before it, so the result is tomorrow's
                // midnight; if it ended yesterday, the result is now.
                curRunTime = curDateTime.ToString("yyyy-MM-dd") + " " + "00:00:00";
                if (DateTime.Parse(curRunTime) <= LastRunTime)
                {
                    curDateTime = DateTime.Now;
                    curDateTime = curDateTime.AddDays(1.0);
                    curRunTime = curDateTime.ToString("yyyy-MM-dd") + " " + "00:00:00";
                    curDateTime = DateTime.Parse(curRunTime);
                }
                else
                {
                    curDateTime = DateTime.Now;
                }
                return curDateTime;
            }
            // Counts other than Once ignore the day boundary and repeat every interval minutes
            // from the last run end, exactly as Loop does.
            curDateTime = LastRunTime.AddMinutes(intRunInterval);
            return curDateTime;
        }

        /// <summary>
        /// 获取没月执行的时间
        /// </summary>
        private DateTime GetMonthlyRunTime()
        {
            string curRunTime = "";
            DateTime curDateTime = DateTime.Now;
            if (curRunCount == RunCount.Once)
            {
                curDateTime = DateTime.Now;
                // A task that finished this month is next due at the start of next month.
                curRunTime = curDateTime.ToString("yyyy-MM") + "-01" + " " + "00:00:00";
                if (DateTime.Parse(curRunTime) <= LastRunTime)
                {
                    curDateTime = DateTime.Now;
                    // The month is added before the day is dropped by the "yyyy-MM" format, so the
                    // rollover works on any day, including the 31st.
                    curDateTime = curDateTime.AddMonths(1);
                    curRunTime = curDateTime.ToString("yyyy-MM") + "-01" + " " + "00:00:00";
                    curDateTime = DateTime.Parse(curRunTime);
                }
                else
                {
                    curDateTime = DateTime.Now;
                }
                return curDateTime;
            }
            // Same interval rule as the daily and loop cases.
            curDateTime = LastRunTime.AddMinutes(intRunInterval);
            return curDateTime;
        }

        /// <summary>
        /// 获取每年执行的时间
        /// </summary>
        private DateTime GetYearlyRunTime()
        {
            string curRunTime = "";
            DateTime curDateTime = DateTime.Now;
            if (curRunCount == RunCount.Once)
            {
                curDateTime = DateTime.Now;
                // A task that finished this year is next due at the start of next year.
                curRunTime = curDateTime.ToString("yyyy") + "-01-01" + " " + "00:00:00";
                if (DateTime.Parse(curRunTime) <= LastRunTime)
                {
                    curDateTime = DateTime.Now;
                    // Only the year survives the "yyyy" format, so adding a year to now gives
                    // January 1 of next year at midnight.
                    curDateTime = curDateTime.AddYears(1);
                    curRunTime = curDateTime.ToString("yyyy") + "-01-01" + " " + "00:00:00";
                    curDateTime = DateTime.Parse(curRunTime);
                }
                else
                {
                    curDateTime = DateTime.Now;
                }
                return curDateTime;
            }
            curDateTime = LastRunTime.AddMinutes(intRunInterval);
            return curDateTime;
        }
    }
}
