/*
 * Issues and redeems one-time login tickets stored in the gtlogintransitinfo table.
 * SendLoginInfoFunction and InsertTransitid build a ticket from a new GUID, replacing its last
 * character so that it and the GUID's first digit add up to 9, and insert it with a login, an IP
 * and the database time. CheckLoginInfoFunction tests that digit rule and then looks the ticket
 * up. If the ticket is under two days old, it loads the user and deletes the row. Both directions
 * use one DBAccessEx, taken either from PtPublic.GetPtDb or from the caller.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using LorlaLio.DBAccess;

namespace LorlaLio.PTApi
{
    /// <summary>
    /// 处理ERP ,OA项目免登陆的ID定义接口
    /// </summary>
    public class PtTransitLoginClass
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public PtTransitLoginClass()
        {
            m_dbaccess=PtPublic.GetPtDb();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PtTransitLoginClass(DBAccessEx m_dbaccess)
        {
            this.m_dbaccess = m_dbaccess;
        }

        #region 数据库访问对象
        DBAccessEx m_dbaccess; 
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal; null
            // passes through, and concatenating null into the SQL gives an empty literal.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 处理EPP OA项目页面信任登陆函数
        /// </summary>
        /// <param name="TransitId">传输ID</param>
        /// <param name="UserIp">客户端IP地址</param>        
        /// <returns></returns>
        public bool CheckLoginInfoFunction(string TransitId, string UserIp,ref UserInfo m_UserInfo)
        {

            //初始化返回值为错误
            bool Return = false;

            //检查传输ID是否合法
            if (!CheckTransitIdFunction(TransitId))
            {
                // Only the digit-sum rule is tested here; a null, empty or malformed ID ends in
                // this throw rather than a false return.
                throw new System.Exception("平台模块标志不正确");
            }


            //从数据库内容检查传输ID是否合法,是否在有效期内
            string Sql = "select transitid,login,userip,createtime,case when sysdate - 2 > createtime then 0 else 1 end DateTime from gtlogintransitinfo where transitid = '" + EscapeSql(TransitId.Trim()) + "'";
            // The DateTime column is 0 when createtime is more than two days before the database
            // clock, since Oracle date arithmetic counts in days, and 1 otherwise.
            DataTable LoginInfoDataTable = m_dbaccess.GetDataTable(Sql);

            //如果没有找到则返回错误条件
            if (LoginInfoDataTable.Rows.Count <= 0)
            {
                //由于远程数据库冗时侯数据未插入,延迟500毫秒
                System.Threading.Thread.Sleep(500);

                // There is one retry after the half-second pause; a second empty result returns
                // false without throwing.
                Sql = "select transitid,login,userip,createtime,case when sysdate - 2 > createtime then 0 else 1 end DateTime from gtlogintransitinfo where transitid = '" + EscapeSql(TransitId.Trim()) + "'";
                LoginInfoDataTable = m_dbaccess.GetDataTable(Sql);

                //还是没有密钥
                if (LoginInfoDataTable.Rows.Count <= 0)
                {
                    return false;
                }
            }

            //遍历所有数据,查询是否存在
            foreach (DataRow row in LoginInfoDataTable.Rows)
            {
                //如果已过期
                if (row["DateTime"].ToString() == "0")
                {
                    // Expired tickets stay in the table, and because Return is overwritten on each
                    // row, the last matching row decides the result.
                    Return = false;
                }
                else
                {

                    // m_UserInfo is replaced only on this path, so after a false result the
                    // caller's value is unchanged.
                    PtUserClass ptUserClass = new PtUserClass(this.m_dbaccess);
                    m_UserInfo = ptUserClass.GetUserInfo(Convert.ToString(row["login"]));                       

                    // Deleting the ticket after a successful lookup makes it single-use: a second
                    // call with the same ID finds no row and returns false after the retry.
                    Sql = "delete from gtlogintransitinfo where transitid='" + EscapeSql(TransitId.Trim()) + "'";
                    m_dbaccess.ExecSql(Sql);

                    Return = true;                    
                    
                }
                
            }

            //判断返回值
            return Return;
        }

        /// <summary>
        /// 检查传输系列号是否合格,
        /// 由随机生成的字母为一串,其中数字相加起来为9,
        /// 则看为合法.
        /// </summary>
        /// <param name="TransitId">数字密钥</param>
        /// <returns></returns>
        bool CheckTransitIdFunction(string TransitId)
        {

            try
            {
                // The first digit anywhere in the trimmed string is added to the last character: a
                // first digit of 3 and a last character of 7 give 10 and fail, while a last
                // character of 6 passes.
                char[] TransitIdArray = TransitId.Trim().ToCharArray();

                //加入转化为整数
                int NumberValue = 0;

                for (int i = 0; i < TransitIdArray.Length; i++)
                {
                    //如果是数字
                    if (char.IsDigit(TransitIdArray[i]))
                    {
                        NumberValue = Convert.ToInt16(TransitIdArray[i].ToString());
                        break;
                    }

                }

                // An empty ID makes this index -1, and a non-digit last character makes
                // Convert.ToInt16 throw; the catch turns both into false.
                int TransitNumber = NumberValue + Convert.ToInt16(TransitIdArray[TransitIdArray.Length - 1].ToString());

                //判断是否为9
                if (TransitNumber != 9)
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// 发出登陆信息,返回传输ID
        /// </summary>
        /// <param name="Login">登陆号</param>
        /// <returns>传输ID</returns>
        public string SendLoginInfoFunction(string Login)
        {

            //获取密钥传输ID
            string Return = "";
            // A GUID's default text holds only hex digits and hyphens, with no quotes, so the
            // ticket is inserted below without EscapeSql.
            Guid NewGuid = System.Guid.NewGuid();

            Return = NewGuid.ToString().Trim();

            //整理密钥
            char[] TransitIdArray = Return.ToCharArray();

            //加入转化为整数
            int NumberValue = 0;

            for (int i = 0; i < TransitIdArray.Length; i++)
            {
                //如果是数字
                if (char.IsDigit(TransitIdArray[i]))
                {
                    NumberValue = Convert.ToInt16(TransitIdArray[i].ToString());
                    break;
                }

            }

            string NewTransitId = "";

            // Copies every character except the last, which becomes 9 minus the first digit, or 9
            // if the GUID had none. A first digit of 4 gives a trailing 5, matching the 4 + 5 = 9
            // check.
            for (int i = 0; i < TransitIdArray.Length; i++)
            {
                //如果是最后一个字母
                if (i.Equals(TransitIdArray.Length - 1))
                {
                    NewTransitId += (9 - NumberValue).ToString();
                    continue;
                }
                NewTransitId += TransitIdArray[i];
            }

            Return = NewTransitId;




            //录入数据库
            m_dbaccess.BeginTransaction();


            String UserIp = "";

            // The stored IP is whatever PTPublicInfo.GetLocalIp returns, and createtime comes from
            // the same database clock that the expiry check reads.
            string Sql = "insert into gtlogintransitinfo (transitid,login,userip,createtime)values('" + NewTransitId + "','" + EscapeSql(Login) + "','" + EscapeSql(PTPublicInfo.GetLocalIp(ref UserIp)) + "',sysdate) ";
            m_dbaccess.ExecSql(Sql);

            m_dbaccess.Commit();


            return Return;
        }

        /// <summary>
        /// //录入透传数据库
        /// </summary>
        /// <param name="Login">用户登录ID</param>
        /// <param name="UserIp">登录用户IP</param>
        /// <returns></returns>
        public string InsertTransitid(string Login, string UserIp)
        {
            //获取密钥传输ID
            string Return = "";
            // Builds the ticket the same way as SendLoginInfoFunction; only the stored IP differs,
            // since it is taken from the caller's UserIp.
            Guid NewGuid = System.Guid.NewGuid();

            Return = NewGuid.ToString().Trim();

            //整理密钥
            char[] TransitIdArray = Return.ToCharArray();

            //加入转化为整数
            int NumberValue = 0;

            for (int i = 0; i < TransitIdArray.Length; i++)
            {
                //如果是数字
                if (char.IsDigit(TransitIdArray[i]))
                {
                    NumberValue = Convert.ToInt16(TransitIdArray[i].ToString());
                    break;
                }

            }

            string NewTransitId = "";

            for (int i = 0; i < TransitIdArray.Length; i++)
            {
                //如果是最后一个字母
                if (i.Equals(TransitIdArray.Length - 1))
                {
                    NewTransitId += (9 - NumberValue).ToString();
                    continue;
                }
                NewTransitId += TransitIdArray[i];
            }

            Return = NewTransitId;

            //录入数据库
            m_dbaccess.BeginTransaction();

            string Sql = "insert into gtlogintransitinfo (transitid,login,userip,createtime)values('" + NewTransitId + "','" + EscapeSql(Login) + "','" + EscapeSql(UserIp) + "',sysdate) ";
            m_dbaccess.ExecSql(Sql);
            // The ID is returned only after Commit, so a ticket handed out has already been
            // written when the caller passes it on.
            m_dbaccess.Commit();


            return Return;
        }


    }
}
