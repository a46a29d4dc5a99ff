/*
 * Describes one directory entry and carries its child entries, so callers can build a tree of
 * DirInfo objects by adding nodes to ChildDirInfos. The class itself never fills that list and
 * never compares PARENTID with FILEID. The code that creates the nodes does that wiring.
 */
using System.Collections.Generic;

namespace LorlaLio.PTApi
{
    public class DirInfo
    {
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
        
        private string fFILENAME;
        public string FILENAME
        {
            get
            {
                return fFILENAME;
            }
            set
            {
                fFILENAME = value;
            }
        }
        
        private string fFILEID;
        public string FILEID
        {
            get
            {
                return fFILEID;
            }
            set
            {
                fFILEID = value;
            }
        }

        private string fPARENTID;
        public string PARENTID
        {
            get
            {
                return fPARENTID;
            }
            set
            {
                fPARENTID = value;
            }
        }

        private string fLOGIN;
        public string LOGIN
        {
            get
            {
                return fLOGIN;
            }
            set
            {
                fLOGIN = value;
            }
        }

        /// <summary>
        /// A public field created empty in the constructor, so it is non-null unless someone
        /// assigns null to it directly.
        /// </summary>
        public List<DirInfo> ChildDirInfos;
        public DirInfo()
        {
            ChildDirInfos = new List<DirInfo>();
        }
    }
}
