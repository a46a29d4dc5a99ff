/*
 * Holds one modification record made of a login, a time, a reason, content, a name and an IP, plus
 * nested records in ChildUserModifyInfoList. Each property only reads and writes its own field.
 * The constructor does nothing except create the empty child list.
 */
using System;
using System.Collections.Generic;

namespace LorlaLio.PTApi
{
    public class UserModifyInfo
    {
        private string fLogin;
        public string Login
        {
            get
            {
                return fLogin;
            }
            set
            {
                fLogin = value;
            }
        }

        /// <summary>
        /// Reads DateTime.MinValue until set, since DateTime cannot be null.
        /// </summary>
        private DateTime fMODIFYTIME;
        public DateTime MODIFYTIME
        {
            get
            {
                return fMODIFYTIME;
            }
            set
            {
                fMODIFYTIME = value;
            }
        }

        private string fMODIFYREASON;
        public string MODIFYREASON
        {
            get
            {
                return fMODIFYREASON;
            }
            set
            {
                fMODIFYREASON =  value;
            }
        }

        private string fMODIFYCONTENT;
        public string MODIFYCONTENT
        {
            get
            {
                return fMODIFYCONTENT;
            }
            set
            {
                fMODIFYCONTENT = value;
            }
        }

        private string fMODIFYNAME;
        public string MODIFYNAME
        {
            get
            {
                return fMODIFYNAME;
            }
            set
            {
                fMODIFYNAME = value;
            }
        }

        private string fIP;
        public string IP
        {
            get
            {
                return fIP;
            }
            set
            {
                fIP = value;
            }
        }

        /// <summary>
        /// Starts as an empty list, but the public setter accepts any value, including null. After
        /// a replacement, callers cannot assume the list is non-null.
        /// </summary>
        private List<UserModifyInfo> fChildUserModifyInfoList;
        public List<UserModifyInfo> ChildUserModifyInfoList
        {
            get
            {
                return fChildUserModifyInfoList;
            }
            set
            {
                fChildUserModifyInfoList = value;
            }
        }

        /// <summary>
        /// The strings stay null here; only the child list is given a value.
        /// </summary>
        public UserModifyInfo()
        {
            this.fChildUserModifyInfoList = new List<UserModifyInfo>();
        }
        
    }
}
