/*
 * Holds one product's registration and trial state as public mutable fields, together with the
 * current machine's CPU and disk identifiers, IP and application version; a new instance describes
 * an unbound trial until other code overwrites its fields.
 */
using System;
using System.Management;

namespace TeldeZa
{
    #region Reg info Structure
    public class RegInfoStruct
    {
        /// <summary>
        /// All string fields start as empty strings rather than null.
        /// </summary>
        public RegInfoStruct()
        {
            RegInfoVer = "";
            RegUnit = "";
            RegUser = "";

            // The trial date is set to the moment of construction, while the allowances are fixed
            // defaults: 10 days and 200 uses, with all 200 uses still remaining.
            TrialLimiteTime = DateTime.Now;
            TrialRemainingDays = 10;
            TrialLimiteCount = 200;
            TrialRemainingCounts = 200;

            curBindType = RegBindHDType.NoneBind;
            HDMarkCode = "";

            LimiteDataUpdateFromServer = false;

            CYCID = "";
            // No uses are counted yet, and the check result starts as trial rather than
            // registered.
            AlreadyUseCount = 0;

            curRegCheckResult = RegCheckResult.TrialVer;
            
            str_Err = "";

            CPUID = "";
            HDDID = "";

            CurIP = "";
         
            CurAppVer = "";
        }


        #region Product Base Reg Info member

        public string RegInfoVer;
        public string RegUnit; //注册单位
        public string RegUser; //注册用户

        public DateTime TrialLimiteTime; //当前系统试用有效日期
        public int TrialRemainingDays; //当前系统试用时间若是天剩余的天计

        public int TrialLimiteCount;//当前系统试用总次数
        public int TrialRemainingCounts;//当前系统试用剩余使用次数

        //bind info
        public RegBindHDType curBindType; //绑定方式
        public string HDMarkCode; //注册码绑定对应的加密后码，是CPU，HDD等的加密码


        //Opt info
        public bool LimiteDataUpdateFromServer;//当前系统试用限制周期、总数从服务器更新标记
        public string CYCID;//当前系统的 CYCID 标识
        public int AlreadyUseCount;//当前系统试用限制周期中的已使用的次数

        public RegCheckResult curRegCheckResult;//最终检查注册结果

        /// <summary>
        /// Stays empty until an error message is stored.
        /// </summary>
        public string str_Err;


        #endregion

        #region Current info

        public string CPUID;
        public string HDDID;

        public string CurIP;

        public string CurAppVer;

        #endregion
    }


    #endregion
}
