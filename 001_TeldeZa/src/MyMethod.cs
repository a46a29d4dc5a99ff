using System;
using System.Text;
using System.Windows.Forms;

using System.Data;
using System.Drawing;
using System.Xml;
using BDExcelOperation;

using System.Collections;
using System.IO;
using System.Management;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using LorlaLio.Components;
using LorlaLio.DBAccess;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace TeldeZa
{
    /// <summary>
    /// Not static, so the instance members Test, AutoValue2Down, AutoValue2Up and ChangToAFen need
    /// an object; everything else is called on the class itself.
    /// </summary>
    public class MyMethod
    #region 类
    {
        //弹出提示
        static public void ShowMessage(string Msg)
        {
            // Message length doesn't change what is shown: both paths open the same OK box with an
            // information icon and the caption GetUserSel also uses. A null Msg throws at
            // Msg.Length before any dialog appears.
            if (Msg.Length < 500)
            {
                MessageBox.Show(Msg, "确认", MessageBoxButtons.OK, MessageBoxIcon.Information);

                return;
            }


            MessageBox.Show(Msg, "确认", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        //弹出提示，form在顶部
        static public void ShowMessage(IWin32Window form, string Msg)
        {
            // Passing the owner window keeps the box modal to that form and above it; as in the
            // overload above, a null Msg throws.
            if (Msg.Length < 500)
            {
                MessageBox.Show(form, Msg, "确认", MessageBoxButtons.OK, MessageBoxIcon.Information);

                return;
            }


            MessageBox.Show(form, Msg, "确认", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        //弹出提示层
        static public void ShowHitInfo(string Title, string Msg)
        {
            // Each call builds a new InfoHint and shows it modelessly, so the method returns at
            // once and repeated calls stack separate windows rather than reusing one.
            InfoHint f = new InfoHint();
            f.label_Title.Text = Title;
            f.UpdateLinkBtn.Text = Msg;
            f.Show();
        }
        //弹出提示层
        static public void ShowHitInfo(string Msg)
        {
            // Falls back to the fixed title "提示".
            ShowHitInfo("提示", Msg);
        }
        //确认
        static public bool GetUserSel(string Msg)
        {
            // A YesNo box offers no cancel result, so only an explicit No gives false and every
            // other result counts as consent.
            if (MessageBox.Show(Msg, "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                return false;
            return true;
        }
        /// <summary>
        /// Same as above, but the box is modal to the given owner window.
        /// </summary>
        static public bool GetUserSel(IWin32Window form, string Msg)
        {
            if (MessageBox.Show(form, Msg, "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                return false;
            return true;
        }
        static public string GetGUID()
        {
            // Produces the default 36-character hyphenated form, so every call yields a new
            // string.
            return System.Guid.NewGuid().ToString();
        }
        //运行程序
        static public void RunForm(string DllFile, string FormName, int RunKind)
        {
            // The type is created through its parameterless constructor by full name; if the name
            // isn't found or the object isn't a Form, f is null and ShowDialog throws. Nothing
            // here catches, so load and construction errors reach the caller.
            System.Reflection.Assembly aa = System.Reflection.Assembly.LoadFrom(DllFile);
            object o = aa.CreateInstance(FormName);
            Form f = o as Form;
            f.ShowDialog();
        }
        //运行程序
        static public void RunApp(string FilePath, string FileName)
        {
            System.Diagnostics.ProcessStartInfo MyProcessStartInfo = new System.Diagnostics.ProcessStartInfo();
            // Setting the working directory lets the started program resolve relative paths
            // against its own folder; unlike the one-argument overload, a start failure is thrown,
            // not shown.
            MyProcessStartInfo.WorkingDirectory = FilePath;
            MyProcessStartInfo.FileName = FilePath + "\\" + FileName;//要启动的应用程序
            System.Diagnostics.Process.Start(MyProcessStartInfo);
        }
        //运行应用程序
        static public void RunApp(string FilePath)
        {
            // Start failures such as a missing file are reported in a message box and swallowed,
            // so callers can't tell whether the program started.
            System.Diagnostics.ProcessStartInfo MyProcessStartInfo = new System.Diagnostics.ProcessStartInfo();
            MyProcessStartInfo.FileName = FilePath;//要启动的应用程序

            try
            {
                System.Diagnostics.Process.Start(MyProcessStartInfo);
            }
            catch (Exception ee)
            {
                MyMethod.ShowMessage(ee.Message);
            }
        }
        //运行应用程序,携带参数
        static public void RunAppEx(string FilePath, string Args)
        {
            System.Diagnostics.ProcessStartInfo MyProcessStartInfo = new System.Diagnostics.ProcessStartInfo();
            // Args is handed over as a single command-line string, so any quoting of arguments
            // containing spaces must already be in it.
            MyProcessStartInfo.Arguments = Args;
            MyProcessStartInfo.FileName = FilePath;//要启动的应用程序
            try
            {
                System.Diagnostics.Process.Start(MyProcessStartInfo);
            }
            catch (Exception ee)
            {
                MyMethod.ShowMessage(ee.Message);
            }
        }
        //检查文件是否存在
        static public bool CheckFileExists(string FilePath)
        {
            // File.Exists never throws; it reports false for a directory, a null or malformed
            // path, or a path the process can't access.
            if (!File.Exists(FilePath))
            {
                return false;
            }
            return true;
        }
        //检查文件夹是否存在,不存在则创建文件夹
        static public bool CheckDectoryExists(string DectoryName)
        {
            // Creates the folder and any missing parents; any failure becomes false instead of an
            // exception. WirteLogEx, WirteLog and StrToFile rely on this before writing.
            if (Directory.Exists(DectoryName))
            {
                return true;
            }

            try
            {
                Directory.CreateDirectory(DectoryName);
            }
            catch
            {
                return false;
            }

            return true;
        }
        //删除文件夹
        static public bool DelDectory(string DectoryName)
        {
            // An absent folder counts as success, and the recursive delete removes all its
            // contents; a locked file or denied access turns into false.
            if (!Directory.Exists(DectoryName))//文件不存在
            {
                return true;
            }

            try
            {
                Directory.Delete(DectoryName, true);
            }
            catch
            {
                return false;
            }
            return true;
        }
        //删除文件
        static public bool DelFile(string FilePath)
        {
            // An absent file counts as success, which is what lets ByteToFile call this
            // unconditionally before writing.
            if (!File.Exists(FilePath))
            {
                return true;
            }

            try
            {
                File.Delete(FilePath);
            }
            catch (Exception ee)
            {
                // The exception text stays in a local, so the caller learns only that deletion
                // failed.
                string Str = ee.Message;
                return false;
            }

            return true;
        }

        //获取用户选择的文件
        static public string GetUserSelFileName()
        {
            // Returns the chosen path, or an empty string when the user cancels; the dialog is
            // disposed on both paths.
            OpenFileDialog MyDlg = new OpenFileDialog();
            string FilePath = "";
            if (MyDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FilePath = MyDlg.FileName;

            }
            else
            {
                FilePath = "";
            }
            MyDlg.Dispose();
            return FilePath;
        }
        //获取用户选择的文件
        static public string GetUserSelFileName(string Filter)
        {
            OpenFileDialog MyDlg = new OpenFileDialog();
            // Filter takes "description|pattern" pairs separated by '|'; a malformed string makes
            // the assignment throw before the dialog opens.
            MyDlg.Filter = Filter;
            string FilePath = "";
            if (MyDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FilePath = MyDlg.FileName;

            }
            else
            {
                FilePath = "";
            }
            MyDlg.Dispose();
            return FilePath;
        }
        //获取用户另存为的文件
        static public string GetUserSelSaveFileName(string Filter)
        {
            // A save dialog only picks a name; nothing is created or written here, and cancel
            // gives an empty string.
            SaveFileDialog MyDlg = new SaveFileDialog();
            MyDlg.Filter = Filter;
            string FilePath = "";
            if (MyDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FilePath = MyDlg.FileName;

            }
            else
            {
                FilePath = "";
            }
            MyDlg.Dispose();
            return FilePath;
        }
        //获取用户另存为的文件
        static public string GetUserSelSaveFileName(string Filter, string DefaultFileName)
        {
            SaveFileDialog MyDlg = new SaveFileDialog();
            // Pre-fills the name box so the user can accept the suggested file name.
            MyDlg.FileName = DefaultFileName;
            MyDlg.Filter = Filter;
            string FilePath = "";
            if (MyDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FilePath = MyDlg.FileName;

            }
            else
            {
                FilePath = "";
            }
            MyDlg.Dispose();
            return FilePath;
        }
        //获取用户选择的文件
        static public string GetUserSelPath()
        {
            // Returns the selected folder, or an empty string on cancel.
            FolderBrowserDialog MyDlg = new FolderBrowserDialog();
            string FilePath = "";
            if (MyDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FilePath = MyDlg.SelectedPath;

            }
            else
            {
                FilePath = "";
            }
            MyDlg.Dispose();
            return FilePath;
        }
        //从整个路径获取文件名
        static public string GetPathFileName(string FilePath)
        {
            // Splits on the last backslash only, e.g. "C:\a\b.txt" gives LastPos 4 and
            // Substring(5, 5) = "b.txt"; with no backslash LastPos is -1 and the whole string
            // comes back, and forward slashes aren't treated as separators.
            int LastPos = FilePath.LastIndexOf('\\');

            string Str = FilePath.Substring(LastPos + 1, FilePath.Length - LastPos - 1);
            return Str;
        }
        //文件不存在则创建
        static public bool CheckFile(string Path)
        {
            // An existing file is left untouched; a missing one is created empty and its handle
            // closed at once, so the FileStream the log writers open next can get the file.
            if (!File.Exists(Path))
            {
                try
                {
                    FileStream MyFile = File.Create(Path);
                    MyFile.Close();
                    MyFile.Dispose();
                }
                catch
                {
                    return false;
                }


            }
            return true;
        }
        //写入LOG文件
        static public void WirteLogEx(string ex)
        {
            // Entries go to the AppLog folder under the startup path; if that folder can't be
            // created the message is dropped silently.
            if (!CheckDectoryExists(Application.StartupPath + "\\AppLog")) return;

            // One file per calendar month: the year, "年", the month number without zero padding,
            // then "月.txt", so all entries of a month land in the same file.
            string LogFilePath = DateTime.Now.Year.ToString() + "年" + DateTime.Now.Month.ToString() + "月.txt";
            LogFilePath = Application.StartupPath + "\\AppLog\\" + LogFilePath;
            if (!CheckFile(LogFilePath)) return;


            // Append mode positions at the end so earlier entries are kept; closing the writer
            // also closes the underlying stream, so the later Close and Dispose calls have nothing
            // left to release.
            FileStream fs = new FileStream(LogFilePath, FileMode.Append);

            StreamWriter sw = new StreamWriter(fs);
            // Each line starts with the current local time in the culture's default format and a
            // full-width colon.
            ex = DateTime.Now.ToString() + "：" + ex;
            sw.WriteLine(ex);
            sw.Close();
            fs.Close();

            sw.Dispose();
            fs.Dispose();
        }
        //写入LOG文件
        static public void WirteLog(string FileName, string ex)
        {
            // A name without ':' is treated as relative and placed in AppLog (e.g. "err.txt"
            // becomes StartupPath\AppLog\err.txt), while a drive-qualified path is used as given;
            // unlike WirteLogEx, no timestamp is added.
            if (FileName.IndexOf(":") == -1)
            {
                if (!CheckDectoryExists(Application.StartupPath + "\\AppLog")) return;
                FileName = Application.StartupPath + "\\AppLog\\" + FileName;
            }

            if (!CheckFile(FileName)) return;

            FileStream fs = new FileStream(FileName, FileMode.Append);

            StreamWriter sw = new StreamWriter(fs);

            sw.WriteLine(ex);
            sw.Close();
            fs.Close();

            sw.Dispose();
            fs.Dispose();
        }
        //判断IP地址是否有违法输入，如192.168.0.a;大致判断
        static private bool CheckIP(string s)
        {
            string t = ".";
            string[] str = s.Split(t.ToCharArray());
            if (str.Length != 4)
            {
                MyMethod.ShowMessage("IP地址位数不对，请参考192.168.0.1这种格式");
                return false;
            }
            int Res = 0;
            try
            {
                Res = int.Parse(str[0]);
                if ((Res <= 0) || (Res > 254))
                {
                    MyMethod.ShowMessage("IP地址输入错误，请参考192.168.0.1这种格式");
                    return false;
                }
                Res = int.Parse(str[1]);
                if ((Res < 0) || (Res > 254))
                {
                    MyMethod.ShowMessage("IP地址输入错误，请参考192.168.0.1这种格式");
                    return false;
                }
                Res = int.Parse(str[2]);
                if ((Res < 0) || (Res > 254))
                {
                    MyMethod.ShowMessage("IP地址输入错误，请参考192.168.0.1这种格式");
                    return false;
                }
                Res = int.Parse(str[3]);
                if ((Res < 0) || (Res > 254))
                {
                    MyMethod.ShowMessage("IP地址输入错误，请参考192.168.0.1这种格式");
                    return false;
                }
            }
            catch (Exception err)
            {
                MyMethod.ShowMessage(err.Message);
                return false;
            }
            return true;
        }
        //IP是否在区间内,大致判断
        static public bool CheckIP(string BeginIP, string EndIP, string curIP)
        {
            string s = ".";
            try
            {
                string[] CurIP = curIP.Split(s.ToCharArray());
                string[] B_IP = BeginIP.Split(s.ToCharArray());
                string[] E_IP = EndIP.Split(s.ToCharArray());
                // Only the bounds are length-checked; a current address with fewer than four parts
                // fails on indexing, and the catch turns that into false.
                if ((B_IP.Length < 4) || (E_IP.Length < 4))
                    return false;

                int P1 = 0;
                int P1_b = 0;
                int P1_e = 0;

                //如果第1段成绩内，则不用再做判断
                P1 = int.Parse(CurIP[0]);
                P1_b = int.Parse(B_IP[0]);
                P1_e = int.Parse(E_IP[0].ToString());
                bool bgraber = false;
                bool sgraber = false;
                // A first octet strictly between the bounds settles the answer immediately, e.g.
                // 11 between 10 and 12 is in range whatever follows.
                if ((P1 > P1_b) && (P1 < P1_e)) return true;
                if ((P1 < P1_b) || (P1 > P1_e)) return false;

                //如果上下限的值都是一样的，表示下一段是不需要判断的
                if ((P1 >= P1_b) && (P1 <= P1_b))
                    bgraber = false;
                else
                    bgraber = true;
                // Each flag records whether the address has left that bound's edge: bgraber stays
                // false while every octet so far equals the lower bound, sgraber while every octet
                // equals the upper bound. Once set, later octets are no longer compared against
                // that bound.
                if ((P1 >= P1_e) && (P1 <= P1_e))
                    sgraber = false;
                else
                    sgraber = true;

                P1 = int.Parse(CurIP[1]);
                P1_b = int.Parse(B_IP[1]);
                P1_e = int.Parse(E_IP[1].ToString());
                if ((P1 > P1_b) && (P1 < P1_e))
                    return true;
                // Falling below the lower bound only matters while still on its edge, and
                // exceeding the upper bound only while still on that edge.
                if (((P1 < P1_b) && !bgraber) || ((P1 > P1_e) && !sgraber))
                    return false;
                if (!bgraber)
                {
                    if ((P1 >= P1_b) && (P1 <= P1_b))
                        bgraber = false;
                    else
                        bgraber = true;
                }
                if (!sgraber)
                {
                    if ((P1 >= P1_e) && (P1 <= P1_e))
                        sgraber = false;
                    else
                        sgraber = true;
                }

                P1 = int.Parse(CurIP[2]);
                P1_b = int.Parse(B_IP[2]);
                P1_e = int.Parse(E_IP[2].ToString());
                if ((P1 > P1_b) && (P1 < P1_e))
                    return true;
                if (((P1 < P1_b) && !bgraber) || ((P1 > P1_e) && !sgraber))
                    return false;

                if (!bgraber)
                {
                    if ((P1 >= P1_b) && (P1 <= P1_b))
                        bgraber = false;
                    else
                        bgraber = true;
                }
                if (!sgraber)
                {
                    if ((P1 >= P1_e) && (P1 <= P1_e))
                        sgraber = false;
                    else
                        sgraber = true;
                }

                P1 = int.Parse(CurIP[3]);
                P1_b = int.Parse(B_IP[3]);
                P1_e = int.Parse(E_IP[3].ToString());
                if ((P1 > P1_b) && (P1 < P1_e))
                    return true;


                // After the last octet, anything not rejected here counts as inside the range,
                // which makes both bounds themselves pass.
                if (((P1 < P1_b) && !bgraber) || ((P1 > P1_e) && !sgraber))
                    return false;

            }
            catch
            {
                return false;
            }


            return true;
        }
        //获取操作系统版本
        static public string GetOSVer()
        {
            // Gives the four-part major.minor.build.revision text of the version the runtime
            // reports.
            return System.Environment.OSVersion.Version.ToString();
            //Microsoft Windows NT 6.1.7100.0
        }
        //获取操作系统类型
        static public string GetOSName()
        {
            // Only major/minor pairs 5.0 to 5.2 and 6.0 to 6.1 are recognised; any other pair,
            // such as 6.2, returns the unknown text.
            System.Version vs = System.Environment.OSVersion.Version;
            string OS_Ver = "";
            if ((vs.Major == 5) && (vs.Minor == 0))
            {
                OS_Ver = "Windows 2000";
                return OS_Ver;
            }
            else if ((vs.Major == 5) && (vs.Minor == 1))
            {
                OS_Ver = "Windows XP";
                return OS_Ver;
            }
            else if ((vs.Major == 5) && (vs.Minor == 2))
            {
                OS_Ver = "Windows 2003";
                return OS_Ver;
            }
            else if ((vs.Major == 6) && (vs.Minor == 0))
            {
                OS_Ver = "Windows Vista";
                return OS_Ver;
            }
            else if ((vs.Major == 6) && (vs.Minor == 1))
            {
                OS_Ver = "Windows7";
                return OS_Ver;
            }
            else
            {
                OS_Ver = "未知";
                return OS_Ver;
            }
        }
        //获取本机IP
        static public string GetLocalIP()
        {
            try
            {
                // Resolves the host's own name. With several addresses it returns the first whose
                // text is at most 15 characters, the longest dotted IPv4 form, so IPv6 entries are
                // passed over; with a single address that one is returned as is. An empty list or
                // any resolution error ends in the loopback address.
                System.Net.IPHostEntry ipHost = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
                if (ipHost.AddressList.Length > 1)
                {
                    foreach (System.Net.IPAddress ipAddr in ipHost.AddressList)
                    {
                        if (ipAddr.ToString().Length > 15)
                        {
                            continue;
                        }
                        return ipAddr.ToString();
                    }
                    return "127.0.0.1";

                }
                return ipHost.AddressList[0].ToString();

            }
            catch
            {
                return "127.0.0.1";
            }

        }
        //检查是否安装了Orcle客户端，只判断是否安装，并没有判断其数据正确性
        static public bool CheckOrcleClient()
        {
            // Checks only that the key opens, that its home-path value is non-empty, and that the
            // folder it names exists. A missing value makes ToString throw, and the catch turns
            // that into false.
            string aKey = @"SOFTWARE\ORACLE";
            string HomePath = "";
            try
            {
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(aKey);

                if (key == null)
                {
                    return false;
                }
                HomePath = key.GetValue("ORACLE_HOME").ToString();
                if (HomePath == "")
                {
                    key.Close();
                    return false;
                }

                if (!Directory.Exists(HomePath))
                {
                    key.Close();
                    return false;
                }


                key.Close();

                return true;

            }
            catch
            {
                return false;
            }

        }
        //判断文件是否存在
        static public bool JugeFilePath(string Path)
        {
            // Same test as CheckFileExists.
            if (!File.Exists(Path)) return false;
            return true;
        }
        //解密一段加过密的字符串
        static public string GetDecryptStr(string Str)
        {
            // Both wrappers forward to DesSec, so the text format and what happens on bad input
            // are decided there.
            return DesSec.Decrypt(Str);
        }
        //加密一段字符串
        static public string GetEecryptStr(string Str)
        {
            return DesSec.Encrypt(Str);
        }
        //按照进程名称强制关闭应用程序
        static public void CloseApplication(string fileName)
        {
            // Takes the process name without extension and kills only the first match; with no
            // match nothing happens, and Kill errors are not caught here.
            System.Diagnostics.Process[] aa = System.Diagnostics.Process.GetProcessesByName(fileName);
            if (aa.Length > 0) aa[0].Kill();
        }

        /// <summary>
        /// DataSet存储为文件
        /// </summary>
        /// <param name="FilePath">要创建的文件名</param>
        /// <param name="ds">要写入文件中的DataSet</param>
        /// <returns>true是成功，false是失败</returns>
        static public bool DataSetToFile(string FilePath, DataSet ds)
        {
            try
            {
                byte[] Data = null;
                // Binary remoting format makes the DataSet store its tables in binary inside the
                // BinaryFormatter output. Serializing into memory first means a serialization
                // failure returns false before the target file is opened.
                ds.RemotingFormat = SerializationFormat.Binary; //以2进制数据传递 
                MemoryStream fs = new MemoryStream();
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize(fs, ds);

                Data = fs.ToArray();

                //以流写入pFileName
                FileStream fstream = new FileStream(FilePath, FileMode.OpenOrCreate);
                // These bytes are what FileToDataSet deserializes back; any exception in either
                // stage returns false without details.
                fstream.Write(Data, 0, Data.Length);
                fstream.Flush();
                fstream.Close();
                fstream.Dispose();
                fs.Close();
            }
            catch
            {
                return false;
            }
            return true;
        }
        //将DataSet转成XML文本流返回
        static public string DataSetToXMLStr(DataSet xmlDS)
        {
            // Writing the schema along with the data lets XMLStrToDataSet rebuild column types,
            // not just values. The text is written as UTF-16 into memory and decoded with the
            // matching UnicodeEncoding; any failure returns string.Empty.
            MemoryStream stream = null;
            XmlTextWriter writer = null;
            try
            {
                stream = new MemoryStream();
                //从stream装载到XmlTextReader
                writer = new XmlTextWriter(stream, Encoding.Unicode);

                //用WriteXml方法写入文件.
                xmlDS.WriteXml(writer, System.Data.XmlWriteMode.WriteSchema);
                int count = (int)stream.Length;
                byte[] arr = new byte[count];
                stream.Seek(0, SeekOrigin.Begin);

                stream.Read(arr, 0, count);


                UnicodeEncoding utf = new UnicodeEncoding();

                // The reader side cuts everything before the first '<', so characters ahead of the
                // XML declaration never reach the parser.
                string serStr = utf.GetString(arr).Trim();


                return serStr;
            }
            catch
            {
                return string.Empty;
            }
            finally
            {
                if (writer != null) writer.Close();
            }
        }
        //将XML文本流转成DataSet
        static public DataSet XMLStrToDataSet(string XMLStr)
        {
            // A string with no '<' makes IndexOf return -1 and Substring throw; this step sits
            // outside the try, so that exception reaches the caller rather than becoming null.
            XMLStr = XMLStr.Substring(XMLStr.IndexOf('<'));
            System.IO.StringReader stream = null;
            XmlTextReader xmlReader = null;
            try
            {
                DataSet xmlDS = new DataSet();
                stream = new StringReader(XMLStr.Trim());
                //从stream装载到XmlTextReader
                xmlReader = new XmlTextReader(stream);
                // With DTDs prohibited and no resolver, a DOCTYPE makes ReadXml throw (returned as
                // null) and no external resource is fetched while parsing.
                xmlReader.DtdProcessing = DtdProcessing.Prohibit;
                xmlReader.XmlResolver = null;
                xmlDS.ReadXml(xmlReader);
                return xmlDS;
            }
            catch (Exception ee)
            {
                string Str = ee.Message;
                return null;
            }
            finally
            {
                if (xmlReader != null) xmlReader.Close();
            }
        }
        //将Excel文件转换成DataTable，可以编辑后返回
        static public DataTable ExcelEditDataTable(DataTable curTable)
        {
            // Writes curTable to a fixed temp file in the startup folder, deleting the previous
            // one first so repeated calls replace it; the table handed back is the freshly created
            // ResTable, not data read from that file.
            DataTable ResTable = new DataTable();



            string TempPath = Application.StartupPath + "\\TempDataTable.tmp";
            DelFile(TempPath);

            DataTableToExcelFile(TempPath, curTable);

            return ResTable;
        }
        //将DataTable转成Excel文件
        static public void DataTableToExcelFile(string FilePath, DataTable curTable)
        {
            // File format and writing are handled entirely by ExcelReadClass.WriteToXLS.
            ExcelReadClass aa = new ExcelReadClass();

            aa.WriteToXLS(curTable, FilePath);

        }
        //将DataGridView中数据转成Excel文件
        static public void DataGridViewToExcelFile(string FilePath, DataGridView curGrid)
        {
            DataTable curTable = null;
            // Dispatches on the runtime type name: only a DataTable, or a BindingSource whose
            // DataSource is a DataTable, is handled; any other source throws, a null DataSource
            // throws on GetType, and a BindingSource over something else fails the cast.
            switch (curGrid.DataSource.GetType().Name)
            {
                case "DataTable":
                    curTable = (DataTable)curGrid.DataSource;
                    break;
                case "BindingSource":
                    curTable = (DataTable)((BindingSource)curGrid.DataSource).DataSource;
                    break;
                default:
                    throw new Exception("未处理的数据源类型");
            }
            // Renaming happens on a copy, so the bound table keeps its column names and the grid
            // binding stays intact.
            DataTable TempTable = curTable.Copy();


            string ReadPath = "";
            string ExTitle = "";
            foreach (DataGridViewColumn dc in curGrid.Columns)
            {
                ReadPath = dc.DataPropertyName;
                ExTitle = dc.HeaderText;
                // Each grid column's DataPropertyName must name a table column, or the indexer
                // returns null and this line throws. The export then carries header text as column
                // names, while table columns not shown in the grid keep their own names and are
                // still exported.
                TempTable.Columns[ReadPath].ColumnName = ExTitle;
            }
            ExcelReadClass aa = new ExcelReadClass();
            aa.WriteToXLS(TempTable, FilePath);
        }
        //将带有树形头的DataGridView中数据转成Excel文件
        static public void DataGridViewToExcelFile(string FilePath, LorlaLio.Components.TreeHeadDataGridView curGrid)
        {

            // Multi-level headers are handled by OpTreeHeadDataGridViewToExcelClass, which does
            // all the work in BeginOp.
            OpTreeHeadDataGridViewToExcelClass aa = new OpTreeHeadDataGridViewToExcelClass(FilePath, curGrid);
            aa.BeginOp();
        }
        //读取Excel文件，转成DataTable,第１行做列名处理
        static public DataTable ExcelFileToDataTable(string FilePath)
        {
            DataSet ExcelTable = new DataSet();
            ExcelReadClass aa = new ExcelReadClass();

            // Only the first sheet's table is used; a null result or no tables gives null.
            ExcelTable = aa.GetExcelDataSet(FilePath);
            if ((ExcelTable == null) || (ExcelTable.Tables.Count < 1)) return null;

            DataTable ResTable = ExcelTable.Tables[0];
            // After this call the first row's text is in the column captions and that row is gone,
            // while column names are unchanged.
            SetCaptionFromFirstRow(ResTable);
            return ResTable;
        }
        //把DataTables编辑成可以适应导入的DataTable格式
        static private void SetCaptionFromFirstRow(DataTable ResTable)
        {
            // An empty or null table is left untouched. For a first row ["Name", "Age"], column 0
            // gets caption "Name" and column 1 "Age", then RemoveAt drops the row outright instead
            // of marking it deleted.
            if ((ResTable == null) || (ResTable.Rows.Count < 1)) return;
            DataRow dr = ResTable.Rows[0];
            for (int i = 0; i < ResTable.Columns.Count; i++)
            {
                DataColumn dc = ResTable.Columns[i];
                dc.Caption = dr[i].ToString();
            }
            ResTable.Rows.RemoveAt(0);
        }
        //读取Excel文件到DataTable,并根据DataGridView重新编读取后的DataTable的列名
        static public DataTable ExcelFileToDataTable(string FilePath, DataGridView curGrid)
        {
            DataSet ExcelTable = new DataSet();
            ExcelReadClass aa = new ExcelReadClass();
            // Reverses DataGridViewToExcelFile: columns arrive named after header text and are
            // renamed back to DataPropertyName so the table can be bound to the grid. Every grid
            // header must exist as a column in the file, or the indexer returns null and renaming
            // throws.
            ExcelTable = aa.GetExcelDataSetEx(FilePath);

            string ReadPath = "";
            string ExTitle = "";
            foreach (DataGridViewColumn dc in curGrid.Columns)
            {
                ReadPath = dc.DataPropertyName;
                ExTitle = dc.HeaderText;
                ExcelTable.Tables[0].Columns[ExTitle].ColumnName = ReadPath;
            }
            return ExcelTable.Tables[0];
        }

        /// <summary>
        /// 读取Excel文件到DataTable,并根据DataGridView重新编读取后的DataTable的列名
        /// </summary>
        /// <param name="FilePath">Excel文件路径</param>
        /// <param name="curGrid">带有树形头的DataGridView</param>
        static public DataTable ExcelFileToDataTable(string FilePath, LorlaLio.Components.TreeHeadDataGridView curGrid)
        {
            DataSet ExcelTable = new DataSet();
            ExcelReadClass aa = new ExcelReadClass();
            ExcelTable = aa.GetExcelDataSetEx(FilePath);

            string ReadPath = "";
            int I = 0;

            // Renames by position, so the file's column order must match the order of leaf
            // columns; more leaves than file columns throws on the index.
            foreach (DataGridViewColumnNode dc in curGrid.TreeHeadRootColumn.GetLstLeafColumn())
            {
                ReadPath = dc.DataPropertyName;
                ExcelTable.Tables[0].Columns[I].ColumnName = ReadPath;
                I++;
            }
            // The top Deep - 1 rows hold the multi-level header. With Deep 3, Count is 2 and rows
            // 1 then 0 are deleted; going from the highest index down keeps each remaining index
            // pointing at the intended row whether Delete removes it or only marks it.
            int Count = curGrid.TreeHeadRootColumn.Deep - 1;
            if (Count > 0)
            {
                for (int J = Count - 1; J >= 0; J--)
                {
                    ExcelTable.Tables[0].Rows[J].Delete();
                }
            }
            return ExcelTable.Tables[0];
        }


        //字符串写入文件
        static public bool StrToFile(string FilePath, string Str)
        {
            try
            {
                // The folder is everything before the last backslash; a path with none makes
                // Substring throw and the catch returns false. If the folder can't be created,
                // opening the stream fails and the method returns false the same way.
                string LogDectory = FilePath.Substring(0, FilePath.LastIndexOf("\\"));
                MyMethod.CheckDectoryExists(LogDectory);


                FileStream fs = new FileStream(FilePath, FileMode.Append);

                // Appends one line in the system default encoding, the same one FileToStr reads
                // with.
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);
                sw.WriteLine(Str);
                sw.Close();
                fs.Close();

                sw.Dispose();
                fs.Dispose();
                return true;
            }
            catch
            {
                return false;
            }


        }
        //读取文件中的字符串
        static public string FileToStr(string FilePath)
        {
            string Str = "";
            try
            {
                // Any failure, such as a missing or locked file, returns an empty string, which
                // callers can't tell apart from an empty file.
                FileStream fs = new FileStream(FilePath, FileMode.Open);

                StreamReader sw = new StreamReader(fs, System.Text.Encoding.Default);
                Str = sw.ReadToEnd();
                sw.Close();
                fs.Close();

                sw.Dispose();
                fs.Dispose();
            }
            catch
            {
                return "";
            }
            return Str;
        }
        //读取文件中的字符串
        static public string FileToStr(string FilePath, System.Text.Encoding curEncolde)
        {
            string Str = "";
            try
            {
                // Same as above with a caller-chosen encoding for files not written by StrToFile.
                FileStream fs = new FileStream(FilePath, FileMode.Open);

                StreamReader sw = new StreamReader(fs, curEncolde);
                Str = sw.ReadToEnd();
                sw.Close();
                fs.Close();

                sw.Dispose();
                fs.Dispose();
            }
            catch
            {
                return "";
            }
            return Str;
        }
        //读取文件到字节
        static public byte[] FileToByte(string FilePath)
        {
            // A missing file gives null; the whole file is then read with one Read call into a
            // buffer of its length, and open errors are not caught.
            if (!CheckFileExists(FilePath))
            {
                return null;
            }
            FileStream fs = new FileStream(FilePath, FileMode.Open);
            long Length = fs.Length;
            byte[] Data = new byte[Length];
            fs.Read(Data, 0, (int)Length);
            fs.Close();
            fs.Dispose();
            return Data;

        }
        //字节数据转成文件
        static public bool ByteToFile(Byte[] Data, string SaveFilePath)
        {
            //删除文件
            if (!MyMethod.DelFile(SaveFilePath)) return false;

            //以流写入pFileName
            FileStream fstream = new FileStream(SaveFilePath, FileMode.OpenOrCreate);
            // Because the old file was deleted first, OpenOrCreate starts from an empty file and
            // the result is exactly Data.Length bytes long; if deletion fails, false comes back
            // before anything is written.
            fstream.Write(Data, 0, Data.Length);
            fstream.Flush();
            fstream.Close();
            fstream.Dispose();
            return true;

        }
        //从文件中取回DataSet数据
        static public bool FileToDataSet(string FilePath, ref DataSet ds, ref string Err)
        {
            // A missing file gives false with a fixed message in Err; ds is replaced only when the
            // content deserializes and casts to DataSet, and any other object type lands in the
            // catch.
            if (!MyMethod.CheckFileExists(FilePath))
            {
                Err = "指定数据文件不存在，可能已被意外删除！";
                return false;
            }
            try
            {
                FileStream fs = new FileStream(FilePath, FileMode.Open);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                Object bbb = formatter.Deserialize(fs);
                ds = (DataSet)bbb;
                fs.Close();
            }
            catch (Exception ee)
            {
                Err = ee.Message;
                return false;
            }
            return true;
        }
        /// <summary> 
        /// 实例化对象调用指定对象中的指定方法,适合于处理返回值为void的情况，只能用于UI层 
        /// </summary> 
        /// <param name="curReturn">传给回调方法的参数值</param> 
        /// <param name="callback">回调方法的名空间、类名和方法名</param> 
        [System.Security.Permissions.ReflectionPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.ReflectionPermissionFlag.MemberAccess)]
        static public void InvokeMethodThroughReflection(ResultValue curReturn, CallBackFunction callback)
        {
            // All three names must be non-null and non-empty or the call silently does nothing,
            // even when ParentCall supplies the object and the namespace and class are never used.
            if (callback == null) return;
            if (callback.ClassName == null) return;
            if (callback.MothedName == null) return;
            if (callback.NameSpace == null) return;
            if (callback.ClassName == "") return;
            if (callback.MothedName == "") return;
            if (callback.NameSpace == "") return;

            try
            {
                object obj;
                // An existing ParentCall is used as the target; otherwise
                // Activator.CreateInstance(string, string) treats its first argument as an
                // assembly name, so NameSpace must name a loadable assembly and ClassName the full
                // type name.
                if (callback.ParentCall != null)
                    obj = callback.ParentCall;
                else
                    obj = Activator.CreateInstance(callback.NameSpace, callback.ClassName).Unwrap();
                // The lookup covers public and non-public instance methods by name alone; the
                // method must take one parameter that accepts a ResultValue. A missing name makes
                // methodInfo null, a name with overloads throws ambiguity, and both end in the
                // message box.
                System.Reflection.MethodInfo methodInfo = obj.GetType().GetMethod(callback.MothedName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);//  IsPrivate   
                // Exceptions thrown inside the callback arrive wrapped in a
                // TargetInvocationException, so the message shown is the wrapper's rather than the
                // callback's own.
                methodInfo.Invoke(obj, new object[] { curReturn });
            }
            catch (Exception ee)
            {
                MyMethod.ShowMessage("载入回调函数失败！\n-------------------------------------------------------\n" + ee.Message);
            }
        }
        /// <summary> 
        /// 实例化对象调用指定对象中的指定方法,适合于处理返回值为void的情况 
        /// </summary> 
        /// <param name="curReturn">传给回调方法的参数值</param> 
        /// <param name="callback">回调方法的名空间、类名和方法名</param> 
        /// <param name="createdObject">已创建的、要调用其方法的对象</param> 
        [System.Security.Permissions.ReflectionPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.ReflectionPermissionFlag.MemberAccess)]
        static public void InvokeMethodThroughReflection(ResultValue curReturn, CallBackFunction callback, object createdObject)
        {
            // The namespace and class must still be non-empty although only the method name is
            // used against createdObject; a null createdObject throws inside the try and is
            // reported in the message box.
            if (callback == null) return;
            if (callback.ClassName == null) return;
            if (callback.MothedName == null) return;
            if (callback.NameSpace == null) return;
            if (callback.ClassName == "") return;
            if (callback.MothedName == "") return;
            if (callback.NameSpace == "") return;
            try
            {
                System.Reflection.MethodInfo methodInfo = createdObject.GetType().GetMethod(callback.MothedName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);//  IsPrivate   
                methodInfo.Invoke(createdObject, new object[] { curReturn });
            }
            catch (Exception ee)
            {
                MyMethod.ShowMessage("载入回调函数失败！\n-------------------------------------------------------\n" + ee.Message);
            }
        }
        ///构建列表的Columns
        static public void BuildListViewColumn(ListView curlistview, bool ShowSqu, string ColumnList, string WidthList)
        {
            // Existing columns are always cleared first; the optional sequence column is 50 pixels
            // wide.
            curlistview.Columns.Clear();
            if (ShowSqu)
                curlistview.Columns.Add("序号", 50, HorizontalAlignment.Left);//序号列

            string s = "|";
            // Names and widths are both split on '|' and paired by position.
            string[] ColumnArray = ColumnList.Split(s.ToCharArray());
            string[] WidthArray = null;
            if ((WidthList != "") && (WidthList != null))
                WidthArray = WidthList.Split(s.ToCharArray());
            int I = 0;
            foreach (string tet in ColumnArray)
            {
                if ((tet == null) || (tet == ""))
                {
                    // The index still advances for empty names so widths stay aligned: names
                    // "A||B" with widths "80|90|100" give A at 80 and B at 100.
                    I++;
                    continue;
                }

                int Wid = 0;
                if ((WidthList != "") && (WidthList != null))
                {
                    if (WidthArray.Length > 0)
                    {

                        try
                        {
                            // A non-numeric width, or fewer widths than names (index out of
                            // range), falls back to 150, as does an empty width list.
                            Wid = int.Parse(WidthArray[I].ToString());
                        }
                        catch
                        {
                            Wid = 150;
                        }

                    }
                }
                else
                {
                    Wid = 150;
                }

                curlistview.Columns.Add(tet, Wid);

                I++;
            }
        }
        //判断URL是否有效
        static public bool JugeWebSeviceURL(string URL)
        {
            // True only when a response arrives within the 15-second timeout; a malformed URL, a
            // timeout or an HTTP error status all raise an exception and give false.
            if (URL == "") return false;
            if (URL == null) return false;

            System.Net.WebRequest testRequest = null;
            bool Res = true;
            try
            {
                testRequest = System.Net.WebRequest.Create(URL);
                testRequest.Timeout = 15000;
                System.Net.WebResponse testResponse = testRequest.GetResponse();
            }
            catch
            {
                Res = false;
            }
            finally
            {
                // Aborting in finally cancels the request whether or not a response arrived.
                if (testRequest != null)
                    testRequest.Abort();
            }
            return Res;

        }
        //获取CPUID
        public static string GetCPUID()
        {
            // The first processor with a non-empty ProcessorId wins; if none has one, the MAC text
            // from OPMac is used. WMI errors and null property values are not caught here.
            string strCPUID = "";
            ManagementClass cimobject2 = new ManagementClass("Win32_Processor");
            ManagementObjectCollection moc2 = cimobject2.GetInstances();

            foreach (ManagementObject mo in moc2)
            {
                strCPUID = mo.Properties["ProcessorId"].Value.ToString();
                if (!string.IsNullOrEmpty(strCPUID.Trim()))
                {
                    break;
                }
            }
            if (string.IsNullOrEmpty(strCPUID))
            {
                OPMac curMac = new OPMac();
                strCPUID = curMac.GetMac();
            }
            return strCPUID;

        }
        //获取硬盘ID
        public static string GetHddID()
        {
            // Alias kept so both names return the same value.
            return GetHardDiskID();
        }
        static public string GetHardDiskID()
        {
            // Uses the first non-empty trimmed serial number among physical media; any WMI error,
            // including a null serial, resets to empty, and an empty or null result falls back to
            // OPMac's MAC text.
            string strHardDiskID = null;
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
                foreach (ManagementObject mo in searcher.Get())
                {
                    strHardDiskID = mo["SerialNumber"].ToString().Trim();
                    if (!string.IsNullOrEmpty(strHardDiskID.Trim()))
                    {
                        break;
                    }
                }
            }
            catch
            {
                strHardDiskID = "";
            }

            if (string.IsNullOrEmpty(strHardDiskID))
            {
                OPMac curMac = new OPMac();
                strHardDiskID = curMac.GetMac();
            }
            return strHardDiskID;

        }
        static public string GetNetworkAdapterID()
        {
            // Every adapter configuration with IP enabled adds its MAC address, joined by '|', so
            // two enabled adapters give "mac1|mac2" and none gives an empty string.
            ManagementClass MC = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection MOC = MC.GetInstances();
            string Mac = "";

            foreach (ManagementObject mo in MOC)
            {
                if ((bool)mo["IPEnabled"] == true)
                {
                    if (Mac != "") Mac += "|";
                    Mac += mo["MacAddress"].ToString();
                }

                // Each WMI object is disposed right after it is inspected, whether or not it
                // contributed.
                mo.Dispose();
            }
            return Mac;
        }
        //获取本机IP列表,只返回IP格式为10和192的IP,多个用|连接
        //只返回IP地址为192或10开始的地址一般是本地电脑的IP,其它地址一般不是本地电脑的IP
        static public string GetLocalIPEx()
        {
            // Keeps only addresses whose text starts with "10." or "192.", joined by '|'. The test
            // is on the text prefix, so any 192.x address passes and IPv6 addresses never do; DNS
            // errors are not caught.
            string LocalIP = "";

            System.Net.IPHostEntry ipHost = System.Net.Dns.GetHostEntry(System.Environment.MachineName);
            string IP = "";
            if (ipHost.AddressList.Length != 0)
            {
                foreach (System.Net.IPAddress ipAddr in ipHost.AddressList)
                {
                    IP = ipAddr.ToString();
                    if ((!IP.StartsWith("10.")) && (!IP.StartsWith("192.")))
                    {
                        continue;
                    }
                    if (LocalIP != "")
                    {
                        LocalIP += "|";
                    }
                    LocalIP += IP;
                }

            }


            return LocalIP;
        }
        //压缩一个DataSet
        static public byte[] CompressDataSet(System.Data.DataSet input)
        {
            // RemotingFormat is left as the DataSet has it, unlike DataSetToFile.
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                bf.Serialize(ms, input);
                // GetBuffer returns the stream's whole internal array, which can be longer than
                // the serialized bytes; the extra bytes are compressed too, but DecompressDataSet
                // stops at the end of the object graph and never reads them.
                return CompressBytes(ms.GetBuffer());
            }
        }
        //压缩二进制流
        static public byte[] CompressBytes(byte[] data)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // leaveOpen keeps ms usable after the GZip stream closes; closing that stream writes
            // the final block, so ToArray below returns complete GZip data.
            using (System.IO.Compression.GZipStream compressedzipStream = new System.IO.Compression.GZipStream(ms, System.IO.Compression.CompressionMode.Compress, true))
            {
                compressedzipStream.Write(data, 0, data.Length);
                compressedzipStream.Close();
            }
            return ms.ToArray();

        }
        //解压一个DataSet
        static public System.Data.DataSet DecompressDataSet(byte[] input)
        {
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

            // Reverses CompressDataSet; data that isn't valid GZip, or doesn't hold a DataSet,
            // throws to the caller.
            byte[] Data = DecompressBytes(input);

            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(Data))
            {
                return (System.Data.DataSet)bf.Deserialize(ms);
            }
        }
        //解压二进制流
        static public byte[] DecompressBytes(byte[] data)
        {
            System.IO.MemoryStream instream = new System.IO.MemoryStream();
            instream.Write(data, 0, data.Length);
            // Rewinding is required because writing left the position at the end, where the GZip
            // reader would find nothing to read.
            instream.Position = 0;
            System.IO.Compression.GZipStream compressedzipStream = new System.IO.Compression.GZipStream(instream, System.IO.Compression.CompressionMode.Decompress, true);
            System.IO.MemoryStream outstream = new System.IO.MemoryStream();
            byte[] buff = new byte[4096];
            int count = -1;
            // Reads at most 4096 bytes per call until Read returns 0; e.g. 10000 decompressed
            // bytes need at least three reads before the final 0.
            count = compressedzipStream.Read(buff, 0, buff.Length);
            while (count > 0)
            {
                outstream.Write(buff, 0, count);
                count = compressedzipStream.Read(buff, 0, buff.Length);
            }
            compressedzipStream.Close();
            return outstream.ToArray();
        }
        //压缩文件
        static public byte[] CompressFile(string FilePath)
        {
            // Reads the whole file and returns its GZip form, which DecompressFile turns back into
            // a file.
            FileStream fs = new FileStream(FilePath, FileMode.Open);
            long Length = fs.Length;
            byte[] Data = new byte[Length];
            fs.Read(Data, 0, (int)Length);
            byte[] NewData = CompressBytes(Data);
            fs.Close();
            return NewData;
        }
        //解压文件
        static public bool DecompressFile(byte[] CompressData, string SavePath)
        {
            // FileMode.Create replaces any existing file; the method returns true whenever it
            // finishes, because failures are thrown rather than reported.
            byte[] DeCompData = DecompressBytes(CompressData);
            //保存到本地
            FileStream fstream = new FileStream(SavePath, FileMode.Create);
            fstream.Write(DeCompData, 0, DeCompData.Length);
            fstream.Flush();
            fstream.Close();
            fstream.Dispose();
            return true;
        }
        //打开目录
        static public void OpenDirectory(string DirectoryPath)
        {
            // The path is handed to explorer without checking it, so a missing folder is handled
            // by explorer itself.
            System.Diagnostics.Process.Start("explorer.exe", DirectoryPath);

        }
        //返回一个字符串的首字母拼音
        static public string GetPYString(string str)
        {

            // A null string throws at Trim and an all-whitespace one gives "". Printable ASCII
            // from '!' to '~' is copied unchanged and every other character goes to GetPYChar, so
            // "a1 b" becomes "a1b" because the space maps to nothing.
            if (str.Trim() == "") return "";
            string tempstr = "";
            string strTemp = str;
            for (int i = 0; i < strTemp.Length; i++)
            {
                char chr = strTemp[i];
                if ((chr >= '!') && (chr <= '~'))
                {
                    tempstr += chr.ToString();
                    continue;
                }
                try
                {
                    tempstr += GetPYChar(chr.ToString());
                }
                catch
                {
                    // Characters whose lookup throws are shown as "*", which keeps the output
                    // length tied to the input.
                    tempstr += "*";
                }

            }
            return tempstr;

        }
        //获取一个中文字符的首拼，如果不是中文返回*
        static private string GetPYChar(string c)
        {
            if (c.Trim() == "") return "";
            byte[] array = new byte[2];
            // Encodes the character in code page 936 and, for a two-byte result, forms first byte
            // * 256 + second byte. A one-byte result makes array[1] throw, which GetPYString turns
            // into "*".
            array = System.Text.Encoding.GetEncoding(936).GetBytes(c);
            int i = (short)(array[0] - '\0') * 256 + ((short)(array[1] - '\0'));
            // The thresholds rise in order, so the first one the value falls below picks the
            // letter; the letters i, u and v never appear.
            if (i < 0xB0A1) return "*";
            if (i < 0xB0C5) return "a";
            if (i < 0xB2C1) return "b";
            if (i < 0xB4EE) return "c";
            if (i < 0xB6EA) return "d";
            if (i < 0xB7A2) return "e";
            if (i < 0xB8C1) return "f";
            if (i < 0xB9FE) return "g";
            if (i < 0xBBF7) return "h";
            if (i < 0xBFA6) return "j";
            if (i < 0xC0AC) return "k";
            if (i < 0xC2E8) return "l";
            if (i < 0xC4C3) return "m";
            if (i < 0xC5B6) return "n";
            if (i < 0xC5BE) return "o";
            if (i < 0xC6DA) return "p";
            if (i < 0xC8BB) return "q";
            if (i < 0xC8F6) return "r";
            if (i < 0xCBFA) return "s";
            if (i < 0xCDDA) return "t";
            if (i < 0xCEF4) return "w";
            if (i < 0xD1B9) return "x";
            if (i < 0xD4D1) return "y";
            if (i < 0xD7FA) return "z";
            // Past the last threshold only these two exact codes map to a letter; every other
            // value gives "*".
            if (i == 0xECCB) return "m";
            if (i == 0xF5BF)
            {
                return "b";
            }
            return "*";
        }
        /// 根据输入的汉字（不包括非汉字）显示它的拼音 如果你的程序加了区位码，源代码中不会出现汉字　小心乱码
        static public string GetPYAll(string HZ)
        {

            // The whole conversion is done by Hz2Py.Convert.
            return Hz2Py.Convert(HZ);
        }
        //运行一个Dll的函数，返回值为此函数返回值
        static public object RunDllFuction(string DllPath, string NamespaceAndClass, string MethodName, object[] Params)
        {
            object ReturnObject = null;
            System.Reflection.Assembly objAss = null;
            Type objType = null;
            object obj = null;
            try
            {
                bool HaveRetrun = true;

                // Each call loads the assembly and creates a fresh instance through the
                // parameterless constructor; GetMethod by name finds public methods only and
                // throws if the name is overloaded.
                objAss = System.Reflection.Assembly.LoadFrom(DllPath);
                objType = objAss.GetType(NamespaceAndClass);
                System.Reflection.MethodInfo objMethodInfo = objType.GetMethod(MethodName);//() 无返回
                obj = objAss.CreateInstance(NamespaceAndClass);

                // Chooses by the method's signature text: a method with no parameters prints as
                // "Void Run()", containing "()", and is invoked with null, while "Int32 Sum(Int32,
                // Int32)" is invoked with Params.
                if (objMethodInfo.ReturnParameter.Member.ToString().IndexOf("()") > 0)
                    HaveRetrun = false;
                if (HaveRetrun)
                {
                    ReturnObject = objMethodInfo.Invoke(obj, Params);
                }
                else
                {
                    ReturnObject = objMethodInfo.Invoke(obj, null);
                }
                objMethodInfo = null;
            }
            catch (Exception Err)
            {
                // Errors are shown with the inner exception's message, which holds the target
                // method's own exception, and null is returned.
                MessageBox.Show("运行DLL函数出错，错误：" + Err.Message + "\n" + (Err.InnerException != null ? Err.InnerException.Message : "") + "\nDLL地址：" + DllPath + "    名空间：" + NamespaceAndClass + "   函数名：" + MethodName);
            }
            finally
            {
                objAss = null;
                objType = null;
                obj = null;
            }

            return ReturnObject;

        }
        //运行一个Dll中的窗体
        static public void RunDllForm(string DllPath, string NamespaceAndClass, object[] Params)
        {
            Form OpenForm = null;
            // Without Params the form is created through its parameterless constructor by exact
            // name; with Params, CreateInstance matches the name ignoring case and picks the
            // constructor fitting the argument types. A missing type makes the first path yield
            // null and the second throw on TForm.FullName.
            System.Reflection.Assembly objAss = System.Reflection.Assembly.LoadFrom(DllPath);
            if ((Params == null) || (Params.Length == 0))
            {
                object Ojb = null;
                Ojb = objAss.CreateInstance(NamespaceAndClass.Trim());
                OpenForm = Ojb as Form;
            }
            else
            {
                Type TForm = objAss.GetType(NamespaceAndClass.Trim());
                System.Reflection.BindingFlags a = System.Reflection.BindingFlags.CreateInstance;
                OpenForm = (Form)objAss.CreateInstance(TForm.FullName, true, a, null, Params, null, null);
            }
            // Shown modally and disposed once it closes, so nothing about the form survives this
            // call.
            OpenForm.ShowDialog();
            OpenForm.Dispose();
        }



        //得到一个Dll中的窗体
        static public Form GetDllForm(string DllPath, string NamespaceAndClass, object[] Params)
        {
            Form OpenForm = null;
            // Builds the form the same way as RunDllForm but neither shows nor disposes it,
            // leaving both to the caller; a missing type without Params returns null.
            System.Reflection.Assembly objAss = System.Reflection.Assembly.LoadFrom(DllPath);

            if ((Params == null) || (Params.Length == 0))
            {
                object Ojb = null;
                Ojb = objAss.CreateInstance(NamespaceAndClass.Trim());
                OpenForm = Ojb as Form;
            }
            else
            {
                Type TForm = objAss.GetType(NamespaceAndClass.Trim());
                System.Reflection.BindingFlags a = System.Reflection.BindingFlags.CreateInstance;
                OpenForm = (Form)objAss.CreateInstance(TForm.FullName, true, a, null, Params, null, null);

            }
            return OpenForm;
        }

        //运行一个Dll中的窗体,窗体打开之后即为ParentForm的子窗体
        static public void RunDllForm(string DllPath, string NamespaceAndClass, object[] Params, Form ParentForm)
        {
            Form OpenForm = null;
            System.Reflection.Assembly objAss = System.Reflection.Assembly.LoadFrom(DllPath);
            if ((Params == null) || (Params.Length == 0))
            {
                object Ojb = null;
                Ojb = objAss.CreateInstance(NamespaceAndClass.Trim());
                OpenForm = Ojb as Form;
            }
            else
            {
                Type TForm = objAss.GetType(NamespaceAndClass.Trim());
                System.Reflection.BindingFlags a = System.Reflection.BindingFlags.CreateInstance;
                OpenForm = (Form)objAss.CreateInstance(TForm.FullName, true, a, null, Params, null, null);
            }
            // Inside an MDI container the form opens maximized and modeless, and this method
            // returns at once without disposing it; otherwise it is shown modally and disposed
            // once it closes.
            if ((ParentForm != null) && ParentForm.IsMdiContainer)
            {
                OpenForm.MdiParent = ParentForm;
                OpenForm.WindowState = FormWindowState.Maximized;
                OpenForm.Show();
            }
            else
            {
                OpenForm.ShowDialog();
                OpenForm.Dispose();
            }
        }
        //返回一个文件大小的描述
        static public string GetFileSize(string FilePath)
        {
            if (!File.Exists(FilePath))
            {
                return "";
            }
            string Res = "";
            System.IO.FileInfo FT = new FileInfo(FilePath);
            // Tiers switch at powers of 1000 but divide by powers of 1024. E.g. 1500 bytes gives
            // 1.46, formatted "1.5", shown "1.5KB"; 2048 gives "2.0" and, after ".0" is removed,
            // "2KB". A missing file gives an empty string.
            if (FT.Length < 1000)
            {
                return "小于1K";
            }
            else if (FT.Length < 1000000)
            {
                Res = string.Format("{0:0.0}", (float)FT.Length / 1024);
                Res = Res.Replace(".0", "");
                Res = Res + "KB";
            }
            else if (FT.Length < 1000000000)
            {
                Res = string.Format("{0:0.0}", (float)FT.Length / (1024 * 1024));
                Res = Res.Replace(".0", "");
                Res = Res + "MB";
            }
            else
            {
                Res = string.Format("{0:0.0}", (float)FT.Length / (1024 * 1024 * 1024));
                Res = Res.Replace(".0", "");
                Res = Res + "GB";
            }

            return Res;
        }
        //返回一个Double数的特殊位数方法
        static public string GetSpecScaleStr(object SourceValue, int Scale)
        {
            // Null or empty input gives "". The value's text is parsed as double and rounded with
            // the default to-even rule, and ToString drops trailing zeros: 3.14159 with Scale 2
            // gives "3.14", and 2.5 with Scale 0 gives "2". Non-numeric text throws.
            if ((SourceValue == null) || (string.IsNullOrEmpty(SourceValue.ToString())))
            {
                return "";
            }
            string Res = "";
            Res = Math.Round((double)Double.Parse(SourceValue.ToString()), Scale).ToString();
            return Res;
        }
        //返回要指定的位数的结果,不足位数的补０
        static public string GetSpecScaleStrIncludeZero(object SourceValue, int Scale)
        {
            if ((SourceValue == null) || (string.IsNullOrEmpty(SourceValue.ToString())))
            {
                return "";
            }
            string Res = "";
            Res = Math.Round((double)Double.Parse(SourceValue.ToString()), Scale).ToString();
            // Pads with zeros up to Scale decimals: 3.1 with Scale 3 rounds to "3.1", has one
            // decimal and gains two zeros to "3.100"; 5 with Scale 2 has no point, gets one
            // appended and becomes "5.00".
            int yu = Scale;
            int Pos = Res.IndexOf(".");
            if (Pos > 0)
            {
                yu = Res.Length - Pos - 1;
            }
            else
            {
                Res = Res + ".";
                yu = 0;
            }
            if (Scale > yu)
            {
                for (int i = Scale - yu; i > 0; i--)
                {
                    Res += "0";
                }
            }
            return Res;
        }
        //获取一个文件后缀名图标
        static public System.Drawing.Icon GetFileIcon(string fileName, bool smallIcon)
        {
            // A bare extension like "txt" becomes ".txt"; because the flags include
            // SHGFI_USEFILEATTRIBUTES the shell works from the name alone, so the file need not
            // exist.
            if (fileName.IndexOf(".") == -1)
            {
                fileName = "." + fileName;
            }
            SHFILEINFO fileInfo = new SHFILEINFO();

            System.Drawing.Icon icon = null;
            int result = SHGetFileInfo(fileName,
                100,
                ref fileInfo,
                0,
                (uint)(smallIcon ? SHGFI_SMALLICON | SHGFI_ICON | SHGFI_USEFILEATTRIBUTES : SHGFI_LARGEICON | SHGFI_ICON | SHGFI_USEFILEATTRIBUTES));
            //如果有结果
            if (result > 0)
            {
                icon = System.Drawing.Icon.FromHandle(fileInfo.hIcon);
            }
            return icon;

        }
        //判断一个路径是否是目录
        static public Boolean CheckIsDirectory(string curPath)
        {
            // Decides from the Directory bit of the path's attributes alone.
            System.IO.FileInfo fInfo = new FileInfo(curPath);

            //文件属性中，带有文件路径标识的,为目录
            if ((fInfo.Attributes & FileAttributes.Directory) != 0) return true;

            return false;
        }
        //返回字符串的长度，中文符算2个长度
        static public int GetStrLenth(string curStr)
        {
            // Null or empty gives 0. Each char above 255 counts twice, so "aé中" gives 3 + 1 = 4,
            // since é is at most 255 and counts once; each half of a surrogate pair also counts
            // twice.
            if ((curStr == null) || (curStr == "")) return 0;
            int l = curStr.Length;
            char chr;
            for (int i = 0; i < curStr.Length; i++)
            {
                chr = curStr[i];
                if (chr > 255)
                {
                    l++;
                }

            }
            return l;
        }
        /// <summary>
        /// 获取当前主程序的运行路径
        /// </summary>
        static public string GetCurRunPath()
        {
            string locationPath = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
            locationPath = locationPath.Substring(8, locationPath.Length - 8);
            string[] LocPath = locationPath.Split(new char[] { '/' });
            string CPath = "";
            for (int i = 0; i < LocPath.Length - 1; i++)
            {
                CPath = CPath + LocPath[i] + @"/";
            }
            CPath = CPath.Replace("/", "\\");
            return CPath;
        }

        public string Test(string value)
        {
            // A null value yields just the label, since concatenating null adds nothing.
            return "获取值：" + value;
        }
        //判断DataTable中的值是否已经修改过
        static public bool DataTableIsModify(DataTable curTable)
        {
            bool Res = false;
            // Any row not Unchanged, whether added, modified or marked deleted, returns true at
            // once; an empty table gives false.
            foreach (DataRow dr in curTable.Rows)
            {
                if (dr.RowState != DataRowState.Unchanged)
                {
                    Res = true;
                    return Res;
                }
            }
            return Res;
        }
        //序列化指定对象到文件
        static public void SerializeBinary<T>(T @object, string file, out string Err)
        {
            // Errors are returned in Err, prefixed with the method name, instead of being thrown;
            // T must be serializable for BinaryFormatter, and the file is closed in finally either
            // way.
            Err = "";
            if (!File.Exists(file))
                File.Delete(file);
            FileStream aFile = null;
            try
            {
                // FileMode.Create truncates an existing file, so a failure partway through can
                // leave a partial file behind.
                aFile = new FileStream(file, FileMode.Create);
                BinaryFormatter binary = new BinaryFormatter();
                binary.Serialize(aFile, @object);
            }
            catch (Exception ee)
            {
                Err = "SerializeBinary" + ee.Message;
            }
            finally
            {
                if (aFile != null)
                    aFile.Close();
            }
        }
        static public T DeSerializeBinary<T>(string file, out string Err) where T : class
        {
            // Same as the overload below without a binder, so types resolve only through normal
            // assembly loading.
            return DeSerializeBinary<T>(file, "", out Err);
        }
        static public T DeSerializeBinary<T>(string file, string DllBackUpPath, out string Err) where T : class
        {
            Err = "";
            T Res = default(T);
            FileStream aFile = null;
            try
            {
                // Opened read-only with shared read access, so other readers can hold the file at
                // the same time.
                aFile = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
                BinaryFormatter binary = new BinaryFormatter();
                if (!string.IsNullOrEmpty(DllBackUpPath))
                    binary.Binder = new SerializeBinder(DllBackUpPath);
                // A stored object of another type becomes null through the as-cast without any
                // error, so a null result with an empty Err means a type mismatch.
                Res = binary.Deserialize(aFile) as T;
                aFile.Close();
            }
            catch (Exception ee)
            {
                Err = "DeSerializeBinary" + ee.Message;
            }
            finally
            {

                if (aFile != null)
                    aFile.Close();
            }
            return Res;
        }
        //自定义序列化器
        public class SerializeBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Folder searched for assemblies that can't be loaded by their recorded name.
            /// </summary>
            string curDllBackUpPath = "";
            public SerializeBinder(string PDllBackUpPath)
            {
                this.curDllBackUpPath = PDllBackUpPath;
            }
            /// <summary>
            /// Tries the assembly by its full recorded name first; if that load fails, the type
            /// name must have exactly two dot-separated parts, e.g. "Lib.Settings" loads Lib.dll
            /// from the backup folder. Any other shape returns null, which leaves the formatter to
            /// its own default type resolution.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type typeToDeserialize = null;
                System.Reflection.Assembly assembly;
                try
                {
                    assembly = System.Reflection.Assembly.Load(assemblyName);
                }
                catch (Exception)
                {


                    string[] Arr = typeName.Split(new char[] { '.' });
                    if (Arr.Length != 2) return null;

                    string filename = Path.Combine(this.curDllBackUpPath, Arr[0] + ".dll");
                    // If the backup file can't be loaded either, this throws inside
                    // deserialization and DeSerializeBinary reports it in Err.
                    assembly = System.Reflection.Assembly.LoadFrom(filename);
                }
                typeToDeserialize = assembly.GetType(typeName);
                return typeToDeserialize;
            }
        }
        //将剪贴板中的数据粘贴到DataGridView上
        public static void PasterToDataGridView(DataGridView DataGridView_cur, bool EnAutoAddRow)
        {
            string Str = Clipboard.GetText();
            DataTable dt = null;
            // The data source is checked before the clipboard, so an unsupported source throws
            // even when there is nothing to paste.
            switch (DataGridView_cur.DataSource.GetType().Name)
            {
                case "DataTable":
                    dt = (DataTable)DataGridView_cur.DataSource;
                    break;
                case "BindingSource":
                    dt = (DataTable)((BindingSource)DataGridView_cur.DataSource).DataSource;
                    break;
                default:
                    throw new Exception("未处理的数据源类型");
            }

            if (string.IsNullOrEmpty(Str))
            {
                return;
            }

            if (DataGridView_cur.SelectedCells.Count == 0)
            {
                MyMethod.ShowMessage(DataGridView_cur.FindForm() as IWin32Window, "请选择要粘贴的单元格！");
                return;
            }
            int RowPos = DataGridView_cur.SelectedCells[0].RowIndex;
            int ColPos = DataGridView_cur.SelectedCells[0].ColumnIndex;


            // Rows split on carriage return, so "a\tb\r\nc\td\r\n" gives "a\tb", "\nc\td" and a
            // lone "\n"; that last piece is skipped below and the leading line feeds are stripped
            // from each cell.
            string[] Rows = Str.Split((char)13);
            int LoopRow = -1;
            int LoopCol = -1;
            string ErrMSG = "";

            // Clearing the current cell takes the grid out of any cell edit before the bound rows
            // change; the start cell is reselected afterwards, and a failure there is ignored.
            DataGridView_cur.CurrentCell = null;

            foreach (string er in Rows)
            {
                if (er == (char)10 + "")
                {
                    continue;
                }

                LoopRow++;
                DataRow dr = null;
                // Past the last grid row, or on a row with no bound item, a new table row is added
                // when EnAutoAddRow is set; otherwise pasting stops there.
                if ((RowPos + LoopRow >= DataGridView_cur.Rows.Count) || ((DataRowView)DataGridView_cur.Rows[RowPos + LoopRow].DataBoundItem) == null)//数据为空
                {
                    if (!EnAutoAddRow)
                    {
                        break;
                    }
                    dr = dt.NewRow();
                    dt.Rows.Add(dr);
                }
                else
                {
                    dr = ((DataRowView)DataGridView_cur.Rows[RowPos + LoopRow].DataBoundItem).Row;
                }


                string[] TdArray = er.Split((char)9);
                LoopCol = -1;
                string CellValue = "";
                string vh = "";

                foreach (string IsV in TdArray)
                {
                    LoopCol++;
                    // Cells beyond the grid's last column are dropped.
                    if (!(ColPos + LoopCol < DataGridView_cur.ColumnCount))
                    {
                        break;
                    }

                    CellValue = IsV.Replace((char)10 + "", "");


                    try
                    {
                        vh = DataGridView_cur.Columns[ColPos + LoopCol].DataPropertyName;

                        // Values are written by DataPropertyName; an empty cell becomes DBNull,
                        // and a value the column can't accept is collected in ErrMSG with its row
                        // number and header instead of stopping the paste.
                        if (string.IsNullOrEmpty(CellValue))
                        {
                            dr[vh] = DBNull.Value;
                        }
                        else
                        {
                            dr[vh] = CellValue;
                        }
                    }
                    catch (Exception ee)
                    {
                        if (!string.IsNullOrEmpty(ErrMSG))
                        {
                            ErrMSG += "\n";
                        }
                        ErrMSG += "粘贴第" + (LoopRow + 1) + "行数据的[" + DataGridView_cur.Columns[ColPos + LoopCol].HeaderText + "]列时出错，错误：" + ee.Message;
                    }

                    dr.EndEdit();
                }

            }

            try
            {
                DataGridView_cur.CurrentCell = DataGridView_cur.Rows[RowPos].Cells[ColPos];
            }
            catch
            {
            }

            if (!string.IsNullOrEmpty(ErrMSG))
            {
                MessageBox.Show(ErrMSG);
            }
        }
        //将剪贴板中的数据粘贴到DataGridView上
        public static string PasterToDataGridView(DataGridView DataGridView_cur, bool EnAutoAddRow, ref int rowsCount, ref int ColumnsCount)
        {
            // Returns an empty string when there is no current cell and a fixed message when the
            // clipboard is empty; conversion errors come back in the returned string rather than a
            // message box.
            if (DataGridView_cur.CurrentCell == null) return "";
            string Str = Clipboard.GetText();
            if (string.IsNullOrEmpty(Str))
            {
                return "剪切板无数据！";
            }

            DataTable dt = null;
            switch (DataGridView_cur.DataSource.GetType().Name)
            {
                case "DataTable":
                    dt = (DataTable)DataGridView_cur.DataSource;
                    break;
                case "BindingSource":
                    dt = (DataTable)((BindingSource)DataGridView_cur.DataSource).DataSource;
                    break;
                default:
                    throw new Exception("未处理的数据源类型");
            }


            int RowPos = DataGridView_cur.CurrentCell.RowIndex;
            int ColPos = DataGridView_cur.CurrentCell.ColumnIndex;
            // The paste starts at the selection's top-left corner from GetSelCellBeginPos,
            // replacing the position read from the current cell.
            GetSelCellBeginPos(DataGridView_cur, out ColPos, out RowPos);



            string[] Rows = Str.Split((char)13);
            // Counts pieces after splitting on carriage return minus one, so "a\r\nb\r\n" gives 3
            // pieces and rowsCount 2.
            rowsCount = Rows.Length - 1;
            int LoopRow = -1;
            int LoopCol = -1;
            string ErrMSG = "";
            foreach (string er in Rows)
            {
                if (er == (char)10 + "")
                {
                    continue;
                }

                LoopRow++;
                DataRow dr = null;
                if ((RowPos + LoopRow >= DataGridView_cur.Rows.Count))//数据为空
                {
                    if (!EnAutoAddRow)
                    {
                        break;
                    }
                    dr = dt.NewRow();
                    dt.Rows.Add(dr);
                }
                else
                {
                    if (DataGridView_cur.Rows[RowPos + LoopRow].DataBoundItem == null)
                    {
                        dr = dt.NewRow();
                        dt.Rows.Add(dr);
                    }
                    else
                    {
                        dr = ((DataRowView)DataGridView_cur.Rows[RowPos + LoopRow].DataBoundItem).Row;
                        // A bound row not yet in the table, as with the grid's new-row
                        // placeholder, is added so its pasted values are kept.
                        if (dr.RowState == DataRowState.Detached)
                        {
                            dt.Rows.Add(dr);
                        }
                    }
                }

                string[] TdArray = er.Split((char)9);
                // ColumnsCount only ever grows to the widest pasted row, so the caller's starting
                // value is the minimum reported.
                if (ColumnsCount < TdArray.Length) ColumnsCount = TdArray.Length;
                LoopCol = -1;


                string CellValue = "";
                string vh = "";

                foreach (string IsV in TdArray)
                {
                    LoopCol++;
                    if (!(ColPos + LoopCol < DataGridView_cur.ColumnCount))
                    {
                        break;
                    }

                    CellValue = IsV.Replace((char)10 + "", "");


                    try
                    {
                        vh = DataGridView_cur.Columns[ColPos + LoopCol].DataPropertyName;

                        if (string.IsNullOrEmpty(CellValue))
                        {
                            dr[vh] = DBNull.Value;
                        }
                        else
                        {
                            dr[vh] = CellValue;
                        }
                    }
                    catch (Exception ee)
                    {
                        if (!string.IsNullOrEmpty(ErrMSG))
                        {
                            ErrMSG += "\n";
                        }
                        ErrMSG += "粘贴第" + (LoopRow + 1) + "行数据的[" + DataGridView_cur.Columns[ColPos + LoopCol].HeaderText + "]列时出错，错误：" + ee.Message;
                    }

                    dr.EndEdit();
                }

            }

            return ErrMSG;
        }
        //获取选择区域的左上角的坐标,注：调用此方法前请判断Grid中是否有选择区域
        static private void GetSelCellBeginPos(DataGridView curGrid, out int curCol, out int curRow)
        {
            // Both start at 1000 and are lowered separately to the smallest column and row index
            // among selected cells, which for a rectangular selection is its top-left corner; with
            // no selection both stay 1000.
            curRow = 1000;
            curCol = 1000;
            foreach (DataGridViewCell dgvc in curGrid.SelectedCells)
            {
                if (curCol > dgvc.ColumnIndex) curCol = dgvc.ColumnIndex;
                if (curRow > dgvc.RowIndex) curRow = dgvc.RowIndex;
            }
        }
        //将DataGridView中要求的区域的值搁进剪切板
        public static void CopyFromDataGridView(DataGridView DataGridView_cur)
        {
            DataGridViewSelectedCellCollection SelCells = DataGridView_cur.SelectedCells;
            if (SelCells.Count <= 0) return;
            // Builds the bounding rectangle of the selection, so every cell inside it is copied
            // even where the selection isn't rectangular.
            int minRow = SelCells[0].RowIndex;
            int minCol = SelCells[0].ColumnIndex;
            int maxRow = SelCells[SelCells.Count - 1].RowIndex;
            int maxCol = SelCells[SelCells.Count - 1].ColumnIndex;
            foreach (DataGridViewCell dgvCell in SelCells)
            {
                if (dgvCell.RowIndex < minRow)
                {
                    minRow = dgvCell.RowIndex;
                }
                if (dgvCell.RowIndex > maxRow)
                {
                    maxRow = dgvCell.RowIndex;
                }
                if (dgvCell.ColumnIndex < minCol)
                {
                    minCol = dgvCell.ColumnIndex;
                }
                if (dgvCell.ColumnIndex > maxCol)
                {
                    maxCol = dgvCell.ColumnIndex;
                }
            }
            string Values = "";
            string RowStr = "";
            string ColStr = "";
            for (int I = minRow; I <= maxRow; I++)
            {
                if (!string.IsNullOrEmpty(Values))
                {
                    // Rows are joined by CRLF and cells by tab, e.g. a 2x2 block a, b / c, d
                    // becomes "a\tb\r\nc\td", the layout PasterToDataGridView splits.
                    Values += "\r\n";
                }
                RowStr = "";
                for (int J = minCol; J <= maxCol; J++)
                {
                    DataRowView dr = (DataRowView)DataGridView_cur.Rows[I].DataBoundItem;
                    // Rows without a bound item or whose row is detached contribute an empty line,
                    // keeping the row count of the copied block.
                    if (dr == null) continue;
                    if (dr.Row.RowState == DataRowState.Detached)
                        continue;
                    if (!string.IsNullOrEmpty(RowStr))
                    {
                        RowStr += "\t";
                    }
                    ColStr = DataGridView_cur.Rows[I].Cells[J].Value.ToString();
                    if (!string.IsNullOrEmpty(ColStr))
                    {
                        RowStr += ColStr;
                    }
                }
                Values += RowStr;
            }
            Clipboard.SetText(Values);
        }
        //将DataGridView中要求的区域的值清掉
        static public void ClearDataGridViewSelCell(DataGridView DataGridView_cur)
        {
            DataRowView dr = null;
            DataGridViewSelectedCellCollection SelCells = DataGridView_cur.SelectedCells;
            int Pos = -1;
            // Needs at least one selected cell, since SelectedCells[0] is read before any check.
            int colPos = DataGridView_cur.SelectedCells[0].ColumnIndex;
            int yn_col = colPos;
            int yn_row = DataGridView_cur.SelectedCells[0].RowIndex;
            DataGridView_cur.CurrentCell = null;
            foreach (DataGridViewCell dgvCell in SelCells)
            {
                Pos = dgvCell.RowIndex;

                dr = (DataRowView)DataGridView_cur.Rows[Pos].DataBoundItem;
                if (dr == null)
                    continue;
                // Unbound rows and read-only columns are skipped.
                if (dgvCell.OwningColumn.ReadOnly)
                {
                    continue;
                }
                // Only non-empty values are written, so cells already empty don't put their row
                // into edit.
                if (!string.IsNullOrEmpty(dr[dgvCell.OwningColumn.DataPropertyName].ToString()))
                {
                    dr[dgvCell.OwningColumn.DataPropertyName] = DBNull.Value;
                }

            }
            try
            {
                DataGridView_cur.CurrentCell = DataGridView_cur.Rows[yn_row].Cells[yn_col];
            }
            catch
            {
            }
        }
        //将数据根据选择区域内值一致向下
        private void AutoValue2Down(DataGridView curgrid)
        {
            DataGridViewSelectedCellCollection SelCells = curgrid.SelectedCells;
            DataRowView dr = null;
            int colPos = curgrid.SelectedCells[0].ColumnIndex;
            int yn_col = colPos;
            int yn_row = curgrid.SelectedCells[0].RowIndex;
            // Moves the current cell to a neighbouring column of the same row (column 1 when the
            // selection starts at 0, else one to the left) so no selected cell is being edited
            // while values change.
            if (colPos == 0)
            {
                colPos += 1;
            }
            else
            {
                colPos -= 1;
            }
            curgrid.CurrentCell = curgrid.Rows[yn_row].Cells[colPos];

            int row = SelCells[0].RowIndex;
            object Val = SelCells[0].Value;
            int Pos = -1;

            // Takes the value from the selected cell with the largest row index; e.g. with rows 3
            // to 6 selected and "X" in row 6, rows 3 to 5 receive "X".
            foreach (DataGridViewCell dgvCell in SelCells)
            {
                if (dgvCell.RowIndex > row)
                {
                    row = dgvCell.RowIndex;
                    Val = dgvCell.Value;
                }
            }

            foreach (DataGridViewCell dgvCell in SelCells)
            {
                Pos = dgvCell.RowIndex;

                dr = (DataRowView)curgrid.Rows[Pos].DataBoundItem;

                if (dgvCell.OwningColumn.ReadOnly)
                {
                    continue;
                }
                // Writable cells already holding the same text are skipped, so only differing
                // cells are changed.
                if (dr[dgvCell.OwningColumn.DataPropertyName].ToString() == Val.ToString())
                {
                    continue;
                }

                dr[dgvCell.OwningColumn.DataPropertyName] = Val;

            }


            try
            {
                curgrid.CurrentCell = curgrid.Rows[yn_row].Cells[yn_col];
            }
            catch
            {
            }
        }
        //将数据根据选择区域内值一致向上
        private void AutoValue2Up(DataGridView curgrid)
        {
            DataGridViewSelectedCellCollection SelCells = curgrid.SelectedCells;
            DataRowView dr = null;
            int colPos = curgrid.SelectedCells[0].ColumnIndex;
            int yn_col = colPos;
            int yn_row = curgrid.SelectedCells[0].RowIndex;

            if (colPos == 0)
            {
                colPos += 1;
            }
            else
            {
                colPos -= 1;
            }
            curgrid.CurrentCell = curgrid.Rows[yn_row].Cells[colPos];

            int row = SelCells[0].RowIndex;
            object Val = SelCells[0].Value;
            int Pos = -1;

            // Takes the value from the selected cell with the smallest row index; e.g. with rows 3
            // to 6 selected and "X" in row 3, rows 4 to 6 receive "X".
            foreach (DataGridViewCell dgvCell in SelCells)
            {
                if (dgvCell.RowIndex < row)
                {
                    row = dgvCell.RowIndex;
                    Val = dgvCell.Value;
                }
            }




            foreach (DataGridViewCell dgvCell in SelCells)
            {
                Pos = dgvCell.RowIndex;

                dr = (DataRowView)curgrid.Rows[Pos].DataBoundItem;

                if (dgvCell.OwningColumn.ReadOnly)
                {
                    continue;
                }
                // As in AutoValue2Down, read-only columns and cells already matching the value are
                // left alone.
                if (dr[dgvCell.OwningColumn.DataPropertyName].ToString() == Val.ToString())
                {
                    continue;
                }

                dr[dgvCell.OwningColumn.DataPropertyName] = Val;

            }

            try
            {
                curgrid.CurrentCell = curgrid.Rows[yn_row].Cells[yn_col];
            }
            catch
            {
            }
        }

        /// <summary>
        /// 将dataTable中的ValueFiled列的值不重复搁到InField列化SQL中IN部分的区域中，当值的个数超过了999时,会以(xx) or (xx)的形式返回
        /// </summary>
        /// <param name="curTable"></param>
        /// <param name="ValueFiled"></param>
        /// <param name="InField"></param>
        static public string BuilderInSQLCondition(DataTable curTable, string ValueFiled, string InField)
        {
            string Res = "";
            int Iden = 0;
            //将值分成几段，每段最多为999个
            ArrayList Arr = new ArrayList();
            StringBuilder InSql = new StringBuilder();
            bool EnSql = true;
            string curVal = "";
            string oldVal = "";
            // Rows are read sorted by the value column, so duplicates are adjacent and only
            // consecutive repeats need skipping; values are trimmed and empty ones dropped.
            foreach (DataRow dr in curTable.Select("", ValueFiled))
            {
                curVal = dr[ValueFiled].ToString().Trim();
                if (string.IsNullOrEmpty(curVal)) continue;
                if (curVal == oldVal) continue;
                oldVal = curVal;
                Iden++;

                // When the counter passes 999 the current batch is stored and a new one started.
                // With 1500 distinct values the first IN list holds 999 and the second 501.
                if (((Iden) > 999))
                {
                    Arr.Add(InSql.ToString());
                    InSql.Clear();
                    EnSql = true;
                    Iden = 0;
                }

                if (!EnSql)
                {
                    InSql.Append(",");
                }
                else
                {
                    EnSql = false;
                }
                InSql.Append("'");
                // Single quotes are doubled so each value stays one SQL string literal.
                InSql.Append(curVal.Replace("'", "''"));
                InSql.Append("'");


            }
            Arr.Add(InSql.ToString());

            // One batch gives "F in (...)"; several give "( ( F in (...)) or ( F in (...)))". With
            // no usable values the result is "F in ()".
            if (Arr.Count == 1)
                Res = InField + " in (" + Arr[0].ToString() + ")";
            else
            {
                for (int I = 0; I < Arr.Count; I++)
                {
                    if (!string.IsNullOrEmpty(Res))
                    {
                        Res += " or ";
                    }
                    Res = Res + "( " + InField + " in (" + Arr[I].ToString() + "))";
                }
                Res = "( " + Res + ")";
            }
            return Res;
        }

        //将时间差变成分，秒字符
        private string ChangToAFen(DateTime strat, DateTime end)
        {
            string str = "";
            TimeSpan ts = end - strat;
            // Picks two units by the span's size: 45 s gives "45秒", 90 s gives "1分30秒", 3725 s
            // gives "1小时2分", and anything a day or longer gives days and hours. An end before the
            // start yields negative seconds.
            if (ts.TotalMinutes < 1)
            {
                str = str + ((int)ts.TotalSeconds).ToString() + "秒";
            }
            else if (ts.TotalHours < 1)
            {
                str = str + ts.Minutes.ToString() + "分" + ts.Seconds.ToString() + "秒";
            }
            else if (ts.TotalDays < 1)
            {
                str = str + ts.Hours.ToString() + "小时" + ts.Minutes.ToString() + "分";
            }
            else
            {
                str = str + ts.Days.ToString() + "天" + ts.Hours.ToString() + "小时";
            }
            return str;
        }


    #endregion
    #region DLL引入

        /// <summary>
        /// Returns non-zero on success and fills the structure passed by reference, including the
        /// icon handle.
        /// </summary>
        [DllImport("Shell32.dll")]
        private static extern int SHGetFileInfo(
            string pszPath,
            uint dwFileAttributes,
            ref SHFILEINFO psfi,
            uint cbSizeFileInfo,
            uint uFlags
            );

        //声明一个结构
        private struct SHFILEINFO
        {
            /// <summary>
            /// GetFileIcon reads only hIcon from the filled structure.
            /// </summary>
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            public char szDisplayName;
            public char szTypeName;
        }
    #endregion
    #region 静态变量
    #region DLL引入的常数

        // constants for GetFileIcon
        private const uint SHGFI_ICON = 0x000000100;     // get icon
        /// <summary>
        /// With this flag the shell takes the icon from the name and given attributes instead of
        /// the file on disk, which is why GetFileIcon can pass just an extension.
        /// </summary>
        private const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;     // use passed dwFileAttribute
        /// <summary>
        /// Large is the zero flag, so it is chosen simply by not setting SHGFI_SMALLICON.
        /// </summary>
        private const uint SHGFI_LARGEICON = 0x000000000;     // get large icon
        private const uint SHGFI_SMALLICON = 0x000000001;     // get small icon

    #endregion
    #endregion
    }
}
