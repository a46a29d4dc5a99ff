/*
 * Carries four string values, each stored in its own field with no checks or conversion. There is
 * no constructor, so all four start as null until a caller sets them.
 */
namespace LorlaLio.PTApi
{
    public class UserDefinedInfo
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

        private string fUnitCode;
        public string UnitCode
        {
            get
            {
                return fUnitCode;
            }
            set
            {
                fUnitCode = value;
            }
        }

        /// <summary>
        /// Stored exactly as given; nothing here parses or validates the configuration text.
        /// </summary>
        private string fDbConfig;
        public string DbConfig
        {
            get
            {
                return fDbConfig;
            }
            set
            {
                fDbConfig = value;
            }
        }

        private string fNodeGuid;
        public string NodeGuid
        {
            get
            {
                return fNodeGuid;
            }
            set
            {
                fNodeGuid = value;
            }
        }
    }
}
