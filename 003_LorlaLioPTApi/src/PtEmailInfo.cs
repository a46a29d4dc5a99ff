/*
 * Holds one record of mailbox and proxy settings and can be built directly from a DataRow whose
 * column names match the property names. The row constructor first sets every string to empty and
 * then copies each column in. Integer columns are converted only when their text is non-empty, so
 * a null database value leaves them at 0. The parameterless constructor gives the same
 * empty-string and empty-list defaults without reading a row.
 */
using System;
using System.Collections.Generic;

namespace LorlaLio.PTApi
{
    public class PtEmailInfo
    {
        /// <summary>
        /// The row must contain every column read below, spelled exactly as written, including
        /// UserLgoin. A missing column makes the DataRow indexer throw ArgumentException.
        /// </summary>
        public PtEmailInfo(System.Data.DataRow newrow)
        {
            this.Docid = "";
            this.EmailName = "";
            this.EmailPwd = "";
            this.EmailServer = "";
            this.ProxyIp = "";
            this.ProxyPassWord = "";
            this.ProxyUser = "";
            this.UserLgoin = "";
            this.ChildUnitInfoList = new List<PtEmailInfo>();
            // Convert.ToString turns DBNull.Value into an empty string, so null text columns end
            // up as "" rather than null.
            this.Docid = Convert.ToString(newrow["Docid"]);
            this.EmailName = Convert.ToString(newrow["EmailName"]);
            this.EmailPwd = Convert.ToString(newrow["EmailPwd"]);
            this.EmailServer = Convert.ToString(newrow["EmailServer"]);
            // DBNull.ToString() is empty, so a null ServerPort skips conversion and stays 0. A
            // value such as "25" becomes 25, while non-numeric text makes Convert.ToInt32 throw
            // FormatException.
            if (!string.IsNullOrEmpty(newrow["ServerPort"].ToString()))
            {
                this.ServerPort = Convert.ToInt32(newrow["ServerPort"]);
            }
            this.ProxyIp = Convert.ToString(newrow["ProxyIp"]);
            this.ProxyPassWord = Convert.ToString(newrow["ProxyPassWord"]);
            if (!string.IsNullOrEmpty(newrow["ProxyPort"].ToString()))
            {
                this.ProxyPort = Convert.ToInt32(newrow["ProxyPort"]);
            }
            this.ProxyUser = Convert.ToString(newrow["ProxyUser"]);
            // Type and State follow the same rule as the ports: empty column text leaves them at
            // 0, so 0 cannot be told apart from a missing value.
            if (!string.IsNullOrEmpty(newrow["Type"].ToString()))
            {
                this.Type = Convert.ToInt32(newrow["Type"]);
            }
            this.UserLgoin = Convert.ToString(newrow["UserLgoin"]);
            if (!string.IsNullOrEmpty(newrow["State"].ToString()))
            {
                this.State = Convert.ToInt32(newrow["State"]);
            }

        }

        private string fDocid;
        public string Docid
        {
            get
            {
                return fDocid;
            }
            set
            {
                fDocid = value;
            }
        }

        private string fEmailName;
        public string EmailName
        {
            get
            {
                return fEmailName;
            }
            set
            {
                fEmailName = value;
            }
        }

        private string fEmailPwd;
        public string EmailPwd
        {
            get
            {
                return fEmailPwd;
            }
            set
            {
                fEmailPwd = value;
            }
        }

        private string fEmailServer;
        public string EmailServer
        {
            get
            {
                return fEmailServer;
            }
            set
            {
                fEmailServer = value;
            }
        }

        private int fServerPort;
        public int ServerPort
        {
            get
            {
                return fServerPort;
            }
            set
            {
                fServerPort = value;
            }
        }

        private string fProxyIp;
        public string ProxyIp
        {
            get
            {
                return fProxyIp;
            }
            set
            {
                fProxyIp = value;
            }
        }

        private string fProxyPassWord;
        public string ProxyPassWord
        {
            get
            {
                return fProxyPassWord;
            }
            set
            {
                fProxyPassWord = value;
            }
        }


        private int fProxyPort;
        public int ProxyPort
        {
            get
            {
                return fProxyPort;
            }
            set
            {
                fProxyPort = value;
            }
        }

        private string fProxyUser;
        public string ProxyUser
        {
            get
            {
                return fProxyUser;
            }
            set
            {
                fProxyUser = value;
            }
        }

        private int fType;
        public int Type
        {
            get
            {
                return fType;
            }
            set
            {
                fType = value;
            }
        }

        /// <summary>
        /// Spelled the same as the UserLgoin column that the row constructor reads. That column
        /// literal must keep this spelling even if the property is renamed.
        /// </summary>
        private string fUserLgoin;
        public string UserLgoin
        {
            get
            {
                return fUserLgoin;
            }
            set
            {
                fUserLgoin = value;
            }
        }

        private int fState;
        public int State
        {
            get
            {
                return fState;
            }
            set
            {
                fState = value;
            }
        }

        /// <summary>
        /// Both constructors create this list empty, and this class never fills it. Any nesting of
        /// records under this one is built by the caller.
        /// </summary>
        public List<PtEmailInfo> ChildUnitInfoList;
        /// <summary>
        /// Gives the same defaults as the row constructor, so instances from either path have
        /// non-null strings and a usable list. A new string property should be initialised in both
        /// constructors.
        /// </summary>
        public PtEmailInfo()
        {
            this.Docid = "";
            this.EmailName = "";
            this.EmailPwd = "";
            this.EmailServer = "";
            this.ProxyIp = "";
            this.ProxyPassWord = "";
            this.ProxyUser = "";
            this.UserLgoin = "";
            this.ChildUnitInfoList = new List<PtEmailInfo>();
        }
    }
}
