/*
 * Holds one address-book entry as a plain mutable record. Each property reads and writes only its
 * own backing field, with no validation, conversion or change notification. Nothing in the class
 * computes or links values, so the code that fills an instance decides what the fields contain.
 */
using System;

namespace LorlaLio.PTApi
{
    /// <summary>
    /// 通讯录人员信息
    /// </summary>
    public class AddressBookInfo
    {
        
        private string fUserID;
        public string UserID
        {
            get
            {
                return fUserID;
            }
            set
            {
                fUserID = value;
            }
        }
        
        private string fNAME;
        public string NAME
        {
            get
            {
                return fNAME;
            }
            set
            {
                fNAME = value;
            }
        }

        /// <summary>
        /// DateTime is a value type, so an entry whose date is never set reports DateTime.MinValue
        /// rather than null. Code that tests for a missing date must compare against that value.
        /// </summary>
        private DateTime fLASTALTERDATE;
        public DateTime LASTALTERDATE
        {
            get
            {
                return fLASTALTERDATE;
            }
            set
            {
                fLASTALTERDATE = value;
            }
        }

        private string fAPPOINTMENT;
        public string APPOINTMENT
        {
            get
            {
                return fAPPOINTMENT;
            }
            set
            {
                fAPPOINTMENT = value;
            }
        }

        private string fQQ;
        public string QQ
        {
            get
            {
                return fQQ;
            }
            set
            {
                fQQ =  value;
            }
        }

        private string fRTX;
        public string RTX
        {
            get
            {
                return fRTX;
            }
            set
            {
                fRTX = value;
            }
        }

        private string fEmail;
        public string Email
        {
            get
            {
                return fEmail;
            }
            set
            {
                fEmail = value;
            }
        }
        
        private string fMOBILE;
        public string MOBILE
        {
            get 
            {
                return fMOBILE;
            }
            set
            {
                fMOBILE = value;
            }
        }

        private string fAddress;
        public string Address
        {
            get
            {
                return fAddress;
            }
            set
            {
                fAddress = value;
            }
        }

        /// <summary>
        /// Defaults to 0 when never assigned, so a real 0 cannot be told apart from an unset value.
        /// </summary>
        private int fXH;
        public int XH
        {
            get
            {
                return fXH;
            }
            set
            {
                fXH = value;
            }
        }
        /// <summary>
        /// Leaves every field at its type default. The string properties start as null, not empty,
        /// so callers should check for null before using them.
        /// </summary>
        public AddressBookInfo()
        {

        }
    }
}
