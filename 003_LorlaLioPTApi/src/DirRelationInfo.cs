/*
 * Plain record of three values kept together: a FILEID, a UserId and an integer FromType, each
 * stored in its own field without checks.
 */
namespace LorlaLio.PTApi
{
    public class DirRelationInfo
    {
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

        private string fUserId;
        public string UserId
        {
            get
            {
                return fUserId;
            }
            set
            {
                fUserId = value;
            }
        }

        /// <summary>
        /// Being an int, FromType reads 0 until set, so 0 also means unset.
        /// </summary>
        private int fFromType;
        public int FromType
        {
            get
            {
                return fFromType;
            }
            set
            {
                fFromType = value;
            }
        }
    }
}
