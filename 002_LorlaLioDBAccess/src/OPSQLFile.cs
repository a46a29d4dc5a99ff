/*
 * Loads an XML file of named SQL statements into a DataSet, hands out the statement text that
 * suits a database kind, and can add statements and write the set back to disk. Every constructor
 * except the parameterless one fixes the database kind, either directly or from a ManageDBConfig
 * connection, and then calls InitialSQL. InitialSQL reads the file with FileToStr, whose encoding
 * is guessed by GetType and IsUTF8Bytes, parses it with XMLStrToDataSet and adds missing columns
 * to the SQLList table. GetSpecSQL picks one row by its Name and a column by the kind, falls back
 * to the Normal column, and decrypts through MySecurity when the row's EnCrypt is "1".
 * InsertNewSql and InsertNewSqlToNormal only add rows to the shared curSet, which reaches disk
 * only when SaveFile is called.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

namespace LorlaLio.DBAccess
{
    /// <summary>
    /// 为软件研制的SQL文件管理器。有储快捷，数据库无关优点。
    /// 具体格式参考软件开发库帮助
    /// </summary>
    [Serializable]
    public class OPSQLFile
    {
        //数据库类型
        private DBKind curDBKind;
        //文件名
        private string curSQLFilePath;
		//存储全部SQL语句
		public DataSet curSet;
        //DB设置信息管理器
        private ManageDBConfig curDBConfigMger;
        //加解密属性，增加SQLAnyWhere支持
        public bool EnEncrypt;
        /// <summary>
        /// 构造函数，如不继续调用InitialSQL会发生错误
        /// </summary>
        public OPSQLFile()
        {
            // Leaves the path empty and curSet without a SQLList table, so GetSpecSQL and the
            // insert methods have nothing to index until a table of that name is placed in the
            // public curSet.
            curDBKind = DBKind.None;
            curSQLFilePath = "";
            curSet = new DataSet();
            //默认设置
            EnEncrypt = true;
        }
        /// <summary>
        /// 构造函数，完成SQL文件初始化工作
        /// </summary>
        /// <param name="SQLFilePath">SQL文件路径及名称</param>
        /// <param name="curDBKind">数据库类型</param>
        public OPSQLFile(string SQLFilePath, DBKind curDBKind)
        {
            this.curDBKind = DBKind.None;
            curSQLFilePath = "";
            curSet = new DataSet();
            //默认设置
            EnEncrypt = true;
            //特殊类型
            this.curDBKind = curDBKind;
            if (curDBKind == DBKind.OracleDisUserClient)
            {
                curDBKind = DBKind.Oracle;
            }
            //
            curSQLFilePath = SQLFilePath;
            // The file is loaded at once, so a missing or unreadable file makes construction
            // throw.
            InitialSQL();
        }
        /// <summary>
        /// 构造函数，完成SQL文件初始化工作
        /// </summary>
        /// <param name="SQLFilePath">SQL文件路径及名称</param>
        /// <param name="DBConfigFilePath">数据库配置文件路径</param>
        public OPSQLFile(string SQLFilePath,string DBConfigFilePath)
        {
            curDBKind = DBKind.None;
            curSQLFilePath = "";
            curSet = new DataSet();
            //默认设置
            EnEncrypt = true;
            //
            curDBConfigMger = new ManageDBConfig(DBConfigFilePath);
            // The kind comes back through the out argument from the configuration's current
            // connection; OracleDisUserClient is then kept as Oracle, whose column GetSpecSQL
            // reads for both kinds.
            string errStr=curDBConfigMger.GetCurDBConn(out curDBKind);
            //特殊类型
            if (curDBKind == DBKind.OracleDisUserClient)
            {
                curDBKind = DBKind.Oracle;
            }
            //
            curSQLFilePath = SQLFilePath;
            InitialSQL();
        }
        /// <summary>
        /// 构造函数，完成SQL文件初始化工作
        /// </summary>
        /// <param name="SQLFilePath">SQL文件路径及名称</param>
        /// <param name="DBConfigFilePath">数据库配置文件路径</param>
        /// <param name="ConnID">连接标识</param>
        public OPSQLFile(string SQLFilePath, string DBConfigFilePath,string ConnID)
        {
            curDBKind = DBKind.None;
            curSQLFilePath = "";
            curSet = new DataSet();
            //默认设置
            EnEncrypt = true;
            //
            curDBConfigMger = new ManageDBConfig(DBConfigFilePath);
            // Same as the two-argument constructor, except that the connection is chosen by ConnID
            // rather than taken as the current one.
            string errStr = curDBConfigMger.GetCurDBConn(ConnID,out curDBKind);
            //特殊类型
            if (curDBKind == DBKind.OracleDisUserClient)
            {
                curDBKind = DBKind.Oracle;
            }
            //
            curSQLFilePath = SQLFilePath;
            InitialSQL();
        }
        /// <summary>
        /// 文件转字符串
        /// </summary>
        /// <param name="FilePath">文件路径</param>
        /// <param name="curEncoding">读写编码</param>
        /// <returns></returns>
        public string FileToStr(string FilePath,Encoding curEncoding)
        {
            string RetStr="";
            // Any failure in opening or reading, a missing file included, yields an empty string
            // instead of an exception; FileShare.ReadWrite lets the file be read while another
            // process holds it open for writing.
            try
            {
                FileStream curFS = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                StreamReader curSR = new StreamReader(curFS, curEncoding);
                RetStr = curSR.ReadToEnd();
                curSR.Close();
                curFS.Close();
                curSR.Dispose();
                curFS.Dispose();
            }
            catch (Exception ex)
            {
                string errInfo = ex.Message;
                return "";
            }
            return RetStr;
        }

        public string FileToStr(string FilePath)
        {
            string RetStr = "";
            try
            {
                FileStream curFS = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // GetType reads the whole stream and its BinaryReader closes it, so the file is
                // opened a second time to read the text from the start.
                Encoding curEncoding=GetType(curFS);
                curFS.Close();
                curFS = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // This StreamReader constructor also checks for a byte order mark, so a mark at
                // the start of the file is skipped and not returned in the text.
                StreamReader curSR = new StreamReader(curFS, curEncoding);
                RetStr = curSR.ReadToEnd();
                curSR.Close();
                curFS.Close();
                curSR.Dispose();
                curFS.Dispose();
            }
            catch (Exception ex)
            {
                // This also catches the exception IsUTF8Bytes throws for data that ends partway
                // through a multi-byte sequence, so such a file reads as an empty string.
                string errInfo = ex.Message;
                return "";
            }
            return RetStr;
        }
        /// <summary>
        /// Get type of encoding.
        /// </summary>
        /// <param name="fs">File stream to be detected.</param>
        /// <returns>Encoding of this stream.</returns>
        public Encoding GetType(FileStream fs)
        {
            byte[] Unicode = new byte[] { 0xFF, 0xFE, 0x41 };
            byte[] UnicodeBIG = new byte[] { 0xFE, 0xFF, 0x00 };
            byte[] UTF8 = new byte[] { 0xEF, 0xBB, 0xBF };//带BOM
            // Encoding.Default is returned when none of the checks below match.
            Encoding reVal = Encoding.Default;

            BinaryReader r = new BinaryReader(fs, System.Text.Encoding.Default);
            int i;
            int.TryParse(fs.Length.ToString(), out i);
            // The whole file is read into memory, because IsUTF8Bytes validates every byte rather
            // than a prefix.
            byte[] ss = r.ReadBytes(i);
            // Data that is valid UTF-8, pure ASCII included, is taken as UTF-8 before any other
            // test; otherwise the first three bytes are compared with fixed patterns to choose
            // big-endian or little-endian UTF-16.
            if (IsUTF8Bytes(ss) || (ss[0] == 0xEF && ss[1] == 0xBB && ss[2] == 0xBF))
            {
                reVal = Encoding.UTF8;
            }
            else if (ss[0] == 0xFE && ss[1] == 0xFF && ss[2] == 0x00)
            {
                reVal = Encoding.BigEndianUnicode;
            }
            else if (ss[0] == 0xFF && ss[1] == 0xFE && ss[2] == 0x41)
            {
                reVal = Encoding.Unicode;
            }
            // Closing the reader also closes fs, which is why FileToStr reopens the file
            // afterwards.
            r.Close();
            return reVal;

        }
        /// <summary>
        /// Walks the bytes as a UTF-8 state machine: charByteCounter is 1 while a lead byte is
        /// expected, and otherwise it is one more than the number of continuation bytes still due.
        /// Empty input returns true.
        /// </summary>
        private bool IsUTF8Bytes(byte[] data)
        {
            int charByteCounter = 1;//计算当前正分析的字符应还有的字节数  
            byte curByte;//当前分析的字节.  
            for (int i = 0; i < data.Length; i++)
            {
                curByte = data[i];
                if (charByteCounter == 1)
                {
                    // Bytes below 0x80 are single-byte characters and leave the counter at 1. For
                    // a lead byte the loop counts leading 1 bits: 0xE4 is 11100100, shifting gives
                    // 11001000 (counter 2), 10010000 (counter 3), then 00100000, which stops it,
                    // so two continuation bytes must follow.
                    if (curByte >= 0x80)
                    {
                        //判断当前  
                        while (((curByte <<= 1) & 0x80) != 0)
                        {
                            charByteCounter++;
                        }
                        //标记位首位若为非0 则至少以2个1开始 如:110XXXXX...........1111110X    
                        if (charByteCounter == 1 || charByteCounter > 6)
                        {
                            // A stray 10xxxxxx byte leaves the counter at 1 and is rejected, as is
                            // a byte with seven or eight leading 1 bits.
                            return false;
                        }
                    }
                }
                else
                {
                    //若是UTF-8 此时第一位必须为1  
                    if ((curByte & 0xC0) != 0x80)
                    {
                        // A byte not of the form 10xxxxxx where a continuation is due means the
                        // data is not UTF-8.
                        return false;
                    }
                    // For the 0xE4 example the counter goes 3, 2, 1 over its two continuation
                    // bytes, after which the next byte is read as a lead byte again.
                    charByteCounter--;
                }
            }
            if (charByteCounter > 1)
            {
                // Input that stops before a sequence is complete throws rather than returning
                // false, and GetType does not catch it.
                throw new Exception("非预期的byte格式");
            }
            return true;
        }
        /// <summary>
        /// 字符串转数据集
        /// </summary>
        /// <param name="XMLStr">数据集Xml</param>
        /// <returns>数据集</returns>
        static public DataSet XMLStrToDataSet(string XMLStr)
        {
            StringReader curStrReader = null;
            System.Xml.XmlTextReader curXMLReader = null;
            try
            {
                //添加读取接口，简化时间
                DataSet curSet = new DataSet();
                curStrReader = new StringReader(XMLStr);
                curXMLReader = new System.Xml.XmlTextReader(curStrReader);
                // A null XmlResolver stops the reader from fetching external DTDs or entities that
                // the text refers to.
                curXMLReader.XmlResolver = null;
                curSet.ReadXml(curXMLReader);
                return curSet;
            }
            catch (Exception ex)
            {
                string errInfo = ex.Message;
                // Any parse failure is reported as a null result, not as an exception.
                return null;
            }
            finally
            {
                if (curXMLReader != null)
                    curXMLReader.Close();
            }
        }
        /// <summary>
        /// 文件初始化
        /// </summary>
        private void InitialSQL()
        {
            // An empty path returns without loading and leaves curSet as it is.
            if (this.curSQLFilePath == "")
            {
                //表示继续使用原始文件路径及名称，进行实例更新
                return;
            }
            if (File.Exists(this.curSQLFilePath))
            {
                try
                {
                    string XMLStr = FileToStr(this.curSQLFilePath);
                    // One leading question mark is removed before parsing, since XML text may not
                    // have other characters before its declaration or root element.
                    if (XMLStr.StartsWith("?"))
                    {
                        XMLStr = XMLStr.Substring(1);
                    }
                    // If XMLStrToDataSet returns null, the next use of curSet throws and the catch
                    // below reports it as a load failure, leaving curSet null.
                    curSet = XMLStrToDataSet(XMLStr);
					//升级处理
					//1、升级SQLAnyWhere到SQLite
					//3、MySQL保留
					//4、新增Industrial工控机数据库收集列
					if(curSet.Tables.Contains("SQLList"))
					{
						// A table without a SQLite column has its SQLAnyWhere column renamed,
						// which keeps its data; a SQLList with neither column fails here and is
						// reported as a load failure.
						if(!curSet.Tables["SQLList"].Columns.Contains("SQLite"))
						{
							curSet.Tables["SQLList"].Columns["SQLAnyWhere"].ColumnName="SQLite";
						}
						// The MySQL and Industrial columns are added empty when absent, so
						// GetSpecSQL and InsertNewSql can index them on every row.
						if(!curSet.Tables["SQLList"].Columns.Contains("MySQL"))
						{
							curSet.Tables["SQLList"].Columns.Add("MySQL",typeof(System.String));
						}
						if (!curSet.Tables["SQLList"].Columns.Contains("Industrial"))
						{
							curSet.Tables["SQLList"].Columns.Add("Industrial", typeof(System.String));
						}
					}
                }
                catch (Exception ex)
                {
                    // Every load error is rethrown as a plain Exception that carries only the
                    // original message.
                    throw new Exception("载入文件失败，错误：\n" + ex.Message);
                }

            }
            else
            {
                throw new Exception("文件不存在，无法初始化！");
            }
        }
        /// <summary>
        /// 根据标识名称获取SQL语句
        /// </summary>
        /// <param name="Name">SQL标识名称</param>
        /// <returns>SQL语句</returns>
        public string GetSpecSQL(string Name)
        {
            // Quotes in the name are doubled for the DataTable filter syntax, so it's becomes
            // Name='it''s'; a null name looks for an empty name.
            string strSelect = "Name='" + (Name ?? "").Replace("'", "''") + "'";
            DataRow[] arrayRes = curSet.Tables["SQLList"].Select(strSelect);
            // Exactly one matching row is required; zero or several matches throw.
            if (arrayRes.Length == 0)
            {
                throw new Exception("标识" + Name + "无对应的SQL语句！");
            }
            if (arrayRes.Length > 1)
            {
                throw new Exception("标识" + Name + "在文件中存在" + arrayRes.Length.ToString() + "处对应，SQL标识不唯一，请核对并修改相应文件！");
            }
            //
            string TabStr = "";
            // OLEDB shares the Access column, and OracleDisUserClient and WebService share the
            // Oracle column; any other kind leaves the text empty, so the Normal column is used.
            switch (curDBKind)
            {
                case DBKind.OLEDB:
				case DBKind.Access:
                    TabStr = arrayRes[0]["Access"].ToString();
                    break;
                case DBKind.SQLServer:
                    TabStr = arrayRes[0]["SQLServer"].ToString();
                    break;
                case DBKind.Oracle:
                case DBKind.OracleDisUserClient:
                case DBKind.WebService:
                    TabStr = arrayRes[0]["Oracle"].ToString();
                    break;
                case DBKind.SQLite:
                    TabStr = arrayRes[0]["SQLite"].ToString();
                    break;
                case DBKind.MySQL:
                    TabStr = arrayRes[0]["MySQL"].ToString();
                    break;
                case DBKind.Industrial:
                    TabStr = arrayRes[0]["Industrial"].ToString();
                    break;
                default:
                    break;
            }
            // bSameQue records that Normal was already taken, so the second fallback below does
            // not read it again.
            bool bSameQue = false;
            // A missing cell is DBNull, whose ToString is empty, so it counts as blank too.
            if (TabStr.Trim() == "")
            {
                TabStr = arrayRes[0]["Normal"].ToString();
                bSameQue = true;
            }
            //
            if (arrayRes[0]["EnCrypt"].ToString() == "1")
            {
                //解密
                TabStr = MySecurity.SDecryptString(TabStr);
            }
            //
            if (TabStr.Trim() == "")
            {
                // A kind-specific cell that is not blank but decrypts to blank also falls back to
                // Normal, decrypted the same way: MySQL text that decrypts to empty gives the
                // decrypted Normal text.
                if (!bSameQue)
                {
                    TabStr = arrayRes[0]["Normal"].ToString();
                    if (arrayRes[0]["EnCrypt"].ToString() == "1")
                    {
                        //解密
                        TabStr = MySecurity.SDecryptString(TabStr);
                    }
                }
            }
			//
            return TabStr;
        }
        /// <summary>
        /// 根据标识名称名称获取SQL语句
        /// </summary>
        /// <param name="Name">SQL标识名称</param>
        /// <returns>SQL语句</returns>
        public string GetSpecSQL(string Name,DBKind dbkind)
        {
            // Same lookup as the other overload, but for the given kind instead of curDBKind, and
            // with no second fallback: a kind-specific cell that decrypts to blank is returned
            // blank.
            string strSelect = "Name='" + (Name ?? "").Replace("'", "''") + "'";
            DataRow[] arrayRes = curSet.Tables["SQLList"].Select(strSelect);
            if (arrayRes.Length == 0)
            {
                throw new Exception("标识" + Name + "无对应的SQL语句！");
            }
            if (arrayRes.Length > 1)
            {
                throw new Exception("标识" + Name + "在文件中存在" + arrayRes.Length.ToString() + "处对应，SQL标识不唯一，请核对并修改相应文件！");
            }
            //
            string TabStr = "";
            switch (dbkind)
            {
                case DBKind.OLEDB:
                case DBKind.Access:
                    TabStr = arrayRes[0]["Access"].ToString();
                    break;
                case DBKind.SQLServer:
                    TabStr = arrayRes[0]["SQLServer"].ToString();
                    break;
                case DBKind.Oracle:
                case DBKind.OracleDisUserClient:
                case DBKind.WebService:
					// As in the overload above, OracleDisUserClient and WebService read the Oracle column.
					TabStr = arrayRes[0]["Oracle"].ToString();
                    break;
                case DBKind.SQLite:
                    TabStr = arrayRes[0]["SQLite"].ToString();
                    break;
                case DBKind.MySQL:
                    TabStr = arrayRes[0]["MySQL"].ToString();
                    break;
                case DBKind.Industrial:
                    TabStr = arrayRes[0]["Industrial"].ToString();
                    break;
                default:
                    break;
            }
            if (TabStr.Trim() == "")
            {
                TabStr = arrayRes[0]["Normal"].ToString();
            }
            //
            if (arrayRes[0]["EnCrypt"].ToString() == "1")
            {
                //解密
                TabStr = MySecurity.SDecryptString(TabStr);
            }
            return TabStr;
        }
        /// <summary>
        /// 添加新的SQL记录
        /// </summary>
        /// <param name="Name">SQL标识名称</param>
        /// <param name="StrSql">SQL语句</param>
        /// <returns>正确</returns>
        public bool InsertNewSql(string Name, string StrSql)
        {
            // The row is only added to curSet and is not written until SaveFile; no check is made
            // for an existing Name, so a duplicate makes later GetSpecSQL calls for that name
            // throw.
            DataRow newSqlRow = this.curSet.Tables["SQLList"].NewRow();
            //
            newSqlRow["ID"] = Guid.NewGuid();
            newSqlRow["Name"] = Name;
            string StrToSet = StrSql;
            if (EnEncrypt)
            {
                StrToSet = MySecurity.SEncryptString(StrSql);
            }
            // Only the column for curDBKind is filled and Normal stays empty unless the kind
            // matches no case, so a lookup for another kind finds both cells blank.
            switch (curDBKind)
            {
					//兼容SQL语言
				case DBKind.OLEDB:
				case DBKind.Access:
        			newSqlRow["Access"] = StrToSet;
					break;
				case DBKind.Oracle:
				case DBKind.OracleDisUserClient:
                // WebService statements are stored in the Oracle column, which GetSpecSQL also
                // reads for them.
                case DBKind.WebService:
					newSqlRow["Oracle"] = StrToSet;
					break;
                case DBKind.SQLServer:
                    newSqlRow["SQLServer"] = StrToSet;
                    break;
                case DBKind.SQLite:
                    newSqlRow["SQLite"] = StrToSet;
                    break;
                case DBKind.MySQL:
                    newSqlRow["MySQL"] = StrToSet;
                    break;
                case DBKind.Industrial:
                    newSqlRow["Industrial"] = StrToSet;
                    break;
                default:
                    newSqlRow["Normal"] = StrToSet;
                    break;
            }
            // EnCrypt follows EnEncrypt, so GetSpecSQL decrypts only text that was stored
            // encrypted.
            newSqlRow["EnCrypt"] = EnEncrypt ? "1" : "0";
            // The timestamp is text in the current culture's short date and time formats, so its
            // layout depends on machine settings.
            newSqlRow["UpdateTime"] = (DateTime.Now).ToShortDateString() + " " + (DateTime.Now).ToShortTimeString();
            this.curSet.Tables["SQLList"].Rows.Add(newSqlRow);
            return true;
        }
        /// <summary>
        /// 添加新的SQL记录,默认存放在Normal中
        /// </summary>
        /// <param name="Name">SQL标识名称</param>
        /// <param name="StrSql">SQL语句</param>
        /// <returns>正确</returns>
        public bool InsertNewSqlToNormal(string Name, string StrSql)
        {
            // Only Normal is filled, so GetSpecSQL returns this text for every kind whose own
            // column is blank.
            DataRow newSqlRow = this.curSet.Tables["SQLList"].NewRow();
            //
            newSqlRow["ID"] = Guid.NewGuid();
            newSqlRow["Name"] = Name;
            if (EnEncrypt)
            {
                newSqlRow["Normal"] = MySecurity.SEncryptString(StrSql);
            }
            else
            {
                newSqlRow["Normal"] = StrSql;
            }
            // As in InsertNewSql, the row is marked encrypted only when the text is stored encrypted.
            newSqlRow["EnCrypt"] = EnEncrypt ? "1" : "0";
            newSqlRow["UpdateTime"] = (DateTime.Now).ToShortDateString() + " " + (DateTime.Now).ToShortTimeString();
            this.curSet.Tables["SQLList"].Rows.Add(newSqlRow);
            return true;
        }
        /// <summary>
        /// 如果进入错误状态则记录对象的当前对象
        /// </summary>
        public static void WirteLog(string FileName, string ex)
        {
            // The file is created first if it is missing; an error while creating it is ignored,
            // but an error opening it for appending below reaches the caller.
            if (!File.Exists(FileName))
            {
                try
                {
                    FileStream ff = File.Create(FileName);
                    ff.Close();
                    ff.Dispose();
                }
                catch (Exception)
                {
                }
            }
            //追加模式，创建并追加
            FileStream fs = new FileStream(FileName, FileMode.Append);
            StreamWriter sw = new StreamWriter(fs);
            // Each call appends the text followed by a line break.
            sw.WriteLine(ex);
            sw.Close();
            fs.Close();
            sw.Dispose();
            fs.Dispose();
        }

        /// <summary>
        /// 如果进入错误状态则记录对象的当前对象
        /// </summary>
        void WriteMonitorLog(string info)
        {
            // Entries go to a fixed path with the current time and a marker in front and no line
            // break after, so successive entries run together.
            string newPath = @"C:\\lorlaLioServer.txt";
            if (File.Exists(newPath) == true)
            {
                StreamWriter sw = new StreamWriter(newPath, true);
                sw.Write(System.DateTime.Now + "监测 " + info);
                sw.Close();
            }
            else
            {
                FileStream fs2 = new FileStream(newPath, FileMode.Create, FileAccess.Write);
                StreamWriter sw = new StreamWriter(newPath, true);
                sw.Write(System.DateTime.Now + "监测 " + info);
                sw.Close();
                fs2.Close();
            }
        }
        /// <summary>
        /// 保存文件
        /// </summary>
        /// <returns>正确性</returns>
        public bool SaveFile()
        {
            // The old file is deleted and the whole set is rewritten with its schema, so a later
            // load keeps column types and the columns added on load; errors come out as
            // exceptions, since the method otherwise returns true.
            File.Delete(curSQLFilePath);
            curSet.WriteXml(curSQLFilePath, XmlWriteMode.WriteSchema);
            return true;
        }
    }
}
