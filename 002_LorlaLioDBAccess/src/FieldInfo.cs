/*
 * Holds the description of one table column: its name, key flag, type text, large-object flags and
 * several text fragments, all kept as plain strings and booleans.
 */
namespace LorlaLio.DBAccess {
    public class FieldInfo {
        public string Name;
        public string HeadStr;
        public string EndStr;
        public bool PrimaryKey;
        public string FiledType;
        public bool IsBLOB;
        public bool IsCLOB;
        public string FieldHeadStr;
        public string FieldEndStr;
        /// <summary>
        /// Every string starts empty and every flag false, so a new instance needs no null checks.
        /// </summary>
        public FieldInfo() {
            this.Name = "";
            this.HeadStr = "";
            this.EndStr = "";
            this.PrimaryKey = false;
            this.FiledType = "";
            this.IsBLOB = false;
            this.IsCLOB = false;
            this.FieldHeadStr = "";
            this.FieldEndStr = "";
        }
    }

}
