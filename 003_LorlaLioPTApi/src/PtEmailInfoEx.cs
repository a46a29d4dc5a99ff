/*
 * Carries one mail record, either built empty or filled from a DataRow whose column names match
 * the properties, except the recipient address, which is read from the email column. The row
 * constructor decodes the mail body from a byte array as UTF-8. It converts the flag and date
 * columns only when they hold a value, so missing values keep their defaults. Each instance gets
 * its own empty ChildUnitInfoList, which can hold further records of the same type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace LorlaLio.PTApi
{
    /// <summary>
    /// 邮件信息
    /// </summary>
    public class PtEmailInfoEx
    {
        #region C# Private Properies Define C# Code C# Sample
        private string m_WaitID = "";

        private string m_EmailID = "";

        private string m_MailTitle = "";

        private string m_Login = "";

        private string m_LoginName = "";

        /// <summary>
        /// Unlike the other strings this has no initializer, so it stays null after the
        /// parameterless constructor, or when the row's MailDetail is DBNull.
        /// </summary>
        private string m_MailDetail;

        private int m_Issend = 0;

        /// <summary>
        /// SendTime and SumitDate stay DateTime.MinValue until set, and the row constructor also
        /// leaves that value when the column is empty.
        /// </summary>
        private DateTime m_SendTime;

        private DateTime m_SumitDate;

        private int m_IsRead = 0;

        /// <summary>
        /// These two are public fields and are also exposed through the EmailStr and SendErrMsg
        /// properties, so both routes read and change the same value.
        /// </summary>
        public string m_EmailStr = "";
        public string m_SendErrMsg = "";

        #endregion End 

        #region C# Public Properies Define C# Code C# Sample

        /// <summary>
        /// 提交ID
        /// </summary>
        public string WaitID
        {
            get { return m_WaitID; }
            set { m_WaitID = value; }
        }

        /// <summary>
        /// 邮件ID
        /// </summary>
        public string EmailID
        {
            get { return m_EmailID; }
            set { m_EmailID = value; }
        }

        /// <summary>
        /// 邮件标题
        /// </summary>
        public string MailTitle
        {
            get { return m_MailTitle; }
            set { m_MailTitle = value; }
        }

        /// <summary>
        /// 邮件来源登陆号
        /// </summary>
        public string Login
        {
            get { return m_Login; }
            set { m_Login = value; }
        }

        /// <summary>
        /// 邮件来源登陆名
        /// </summary>
        public string LoginName
        {
            get { return m_LoginName; }
            set { m_LoginName = value; }
        }

        /// <summary>
        /// 邮件详情
        /// </summary>
        public string MailDetail
        {
            get { return m_MailDetail; }
            set { m_MailDetail = value; }
        }

        /// <summary>
        /// 是否自动发送到公共邮箱(1发送,0不发送)
        /// </summary>
        public int Issend
        {
            get { return m_Issend; }
            set { m_Issend = value; }
        }

        /// <summary>
        /// 邮件的发送时间,(关联到M_Issend为1 ,把此时间改为发送时间)
        /// </summary>
        public DateTime SendTime
        {
            get { return m_SendTime; }
            set { m_SendTime = value; }
        }

        /// <summary>
        /// 邮件发送时间
        /// </summary>
        public DateTime SumitDate
        {
            get { return m_SumitDate; }
            set { m_SumitDate = value; }
        }

        /// <summary>
        /// 是否已读(默认为0)
        /// </summary>
        public int IsRead
        {
            get { return m_IsRead; }
            set { m_IsRead = value; }
        }

        /// <summary>
        /// 收件人地址
        /// </summary>
        public string EmailStr
        {
            get { return m_EmailStr; }
            set { m_EmailStr = value; }
        }

        /// <summary>
        /// 发送错误信息
        /// </summary>
        public string SendErrMsg
        {
            get { return m_SendErrMsg; }
            set { m_SendErrMsg = value; }
        }

        #endregion
        /// <summary>
        /// 子节点类
        /// </summary>
        public List<PtEmailInfoEx> ChildUnitInfoList;

        /// <summary>
        /// 构造函数(datarow类型转换)
        /// </summary>
        /// <param name="newrow"></param>
        public PtEmailInfoEx(DataRow newrow)
        {
            m_WaitID = "";
            m_EmailID = "";
            m_MailTitle = "";
            m_Login = "";
            m_LoginName = "";
            m_EmailStr = "";
            m_SendErrMsg = "";
            // Both constructors create this list empty, so callers can add children without a null
            // check.
            ChildUnitInfoList = new List<PtEmailInfoEx>();
            // The DataRow indexer throws if a column is absent, so the row must carry every column
            // read here; Convert.ToString turns a DBNull value into an empty string.
            m_WaitID = Convert.ToString(newrow["WaitID"]);
            m_EmailID = Convert.ToString(newrow["EmailID"]);
            m_MailTitle = Convert.ToString(newrow["MailTitle"]);
            m_Login = Convert.ToString(newrow["Login"]);

            // The body is stored as raw bytes; the cast throws if the column holds any other type,
            // and a DBNull value leaves the body null.
            if (newrow["MailDetail"] != null && newrow["MailDetail"] != DBNull.Value)
            {
                m_MailDetail = Encoding.UTF8.GetString((byte[])newrow["MailDetail"]);
            }

            m_LoginName = Convert.ToString(newrow["LoginName"]);


            // DBNull.ToString() returns an empty string, so this test skips null columns and keeps
            // the 0 default; a non-empty value that is not numeric makes Convert.ToInt32 throw.
            if (!string.IsNullOrEmpty(newrow["Issend"].ToString()))
            {
                m_Issend = Convert.ToInt32(newrow["Issend"]);
            }
            // The same guard applies to both date columns; an empty column leaves
            // DateTime.MinValue.
            if (!string.IsNullOrEmpty(newrow["SendTime"].ToString()))
            {
                m_SendTime = Convert.ToDateTime(newrow["SendTime"]);
            }
            
            if (!string.IsNullOrEmpty(newrow["SumitDate"].ToString()))
            {
                m_SumitDate = Convert.ToDateTime(newrow["SumitDate"]);
            }
            if (!string.IsNullOrEmpty(newrow["IsRead"].ToString()))
            {
                m_IsRead = Convert.ToInt32(newrow["IsRead"]);
            }

            // The recipient address comes from the column named email, not EmailStr.
            m_EmailStr = Convert.ToString(newrow["email"]);
            m_SendErrMsg = Convert.ToString(newrow["SendErrMsg"]);


        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public PtEmailInfoEx()
        {
            // Matches the reset at the start of the row constructor, so both paths start from the
            // same empty strings and a fresh child list.
            m_WaitID = "";
            m_EmailID = "";
            m_MailTitle = "";
            m_Login = "";
            m_LoginName = "";
            m_EmailStr = "";
            m_SendErrMsg = "";
            ChildUnitInfoList = new List<PtEmailInfoEx>();
        }
           
    }
}
