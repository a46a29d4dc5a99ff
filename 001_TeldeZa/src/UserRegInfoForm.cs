/*
 * Lets a user file a registration request and shows the status of their last request. On Shown,
 * the unit list is filled from the local database and earlier entries are loaded from a buffer
 * file under Temp. A background worker then looks up the stored application ID through the web
 * service, and the row it finds decides whether submitting is allowed. A valid submit makes a new
 * ID, saves the fields to the buffer file, and inserts a row on a second worker. Both workers
 * share sAppID, sErrorInfo and m_Prog with the UI-thread handlers, and Shown must run before any
 * submit because it creates AddConfig.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using LorlaLio.DBAccess;
using LorlaLio.PTApi;

namespace TeldeZa
{
    /// <summary>
    /// 用户申请注册窗体类……
    /// </summary>
    public partial class UserRegInfoForm : Form
    {
        /// <summary>
        /// Created in ReadRegInfoFromConfig during Shown; SaveRegInfoToConfig uses it without a
        /// check, so a submit relies on Shown having run.
        /// </summary>
        private OpConfigFileClass AddConfig = null;  //附加信息配置文件指针
        /// <summary>
        /// The constructor sets a GUID, Shown replaces it with the saved AppID, and each valid
        /// submit replaces it again; it is the RegID used by both the insert and the history query.
        /// </summary>
        private string sAppID = "";                  //本地申请ID
        private string CPUID = "";                   //本机CPUID
        private string HddID = "";                   //本机硬盘ID
        private string LocalIP = "";                 //本机IP
        private DBKind m_CurDBKind = DBKind.OLEDB;   //当前数据库类型
        private string ConnString = "";              //数据库连接字符串
        /// <summary>
        /// Set by the insert worker through its ref argument and by the history worker's catch
        /// block; the completion handlers read it.
        /// </summary>
        private string sErrorInfo = "";              //错误信息
        /// <summary>
        /// Shown opens one progress form, which the history completion closes; each submit opens
        /// another, which the insert completion closes.
        /// </summary>
        private ProgressForm m_Prog = null;
        /// <summary>
        /// Replaced by the history worker; a null value tells the completion handler that the query
        /// failed.
        /// </summary>
        DataSet ds = new DataSet();

        /// <summary>
        /// 构造函数
        /// </summary>
        public UserRegInfoForm(DBKind curDBKind, string ConnStr)
        {
            m_CurDBKind = curDBKind;
            ConnString = ConnStr;
            InitializeComponent();
            sAppID = MyMethod.GetGUID();

            // Setting Parent to null removes the history page from the tab control, so it is not
            // shown, while the field still holds it.
            tabPage_History.Parent = null;
        }

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public UserRegInfoForm()
        {
        }

        #region 注册提交方法

        /// <summary>
        /// 添加或修改注册信息
        /// </summary>
        private void UpdateDataBaseRegInfo()
        {
            m_Prog = new ProgressForm("正在提交注册信息……");
            m_Prog.Show(this);

            // RunWorkerAsync throws InvalidOperationException if an earlier submit is still
            // running on this worker.
            bw_UpdateBook.RunWorkerAsync(); 
        }

        /// <summary>
        /// 获取本地电脑信息
        /// </summary>
        private void GetPCInfo()
        {
            CPUID = MyMethod.GetCPUID();
            HddID = MyMethod.GetHddID();
            string sLocalIP = MyMethod.GetLocalIPEx();
            string sIP = MyMethod.GetLocalIP();

            string[] ips = sLocalIP.Split('|');
            if (ips.Length == 1)
            {
                LocalIP = sLocalIP;
            }
            else
            {
                foreach (string ip in ips)
                {
                    if (ip.StartsWith("10."))
                    {
                        LocalIP = ip;
                        break;
                    }
                }

                if (string.IsNullOrEmpty(LocalIP))
                {
                    foreach (string ip in ips)
                    {
                        if (ip.StartsWith("192."))
                        {
                            LocalIP = ip;
                            break;
                        }
                    }
                }

                if (string.IsNullOrEmpty(LocalIP))
                {
                    LocalIP = sLocalIP;
                }
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling single quotes keeps text inside its SQL literal, so O'Neil becomes O''Neil;
            // null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 生成注册信息插入语句
        /// </summary>
        private string SqlCreate()
        {
            string sql;

            // The fourteen columns must stay in step with the values appended below; the last one,
            // Handle, is always the constant 0.
            sql = "insert into UserApplyRegInfo(RegID,RegApplyDate,SystemVer,RegUserName,RegUserUnitName,RegUserUnitID,RegUserTel,RegUserQQ,RggUserMail,RegPCCPU,RegPCHDD,RegPCIP,RegRemark,Handle) values('";
            sql += EscapeSql(sAppID) + "',#";
            // The timestamp goes between # delimiters, not quotes, so the receiving SQL dialect
            // must accept that date-literal form.
            sql += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,'";

            FileVersionInfo finfo = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
            sql += finfo.FileVersion + "','";

            //用户姓名
            sql += EscapeSql(text_UserName.Text) + "','";
            //所属单位
            sql += EscapeSql(combo_Unit.Text) + "','";
            // SelectedValue is the bound ID column; Convert.ToString turns a null value into "",
            // for example when no list item is selected.
            sql += EscapeSql(Convert.ToString(combo_Unit.SelectedValue)) + "','";
            //电话
            sql += EscapeSql(text_Tel.Text) + "','";
            //QQ
            sql += EscapeSql(text_QQ.Text) + "','";
            //邮箱
            sql += EscapeSql(text_Mail.Text) + "','";

            //终端CPU序列
            sql += EscapeSql(CPUID) + "','";

            //终端硬盘序列
            sql += EscapeSql(HddID) + "','";

            //终端IP地址
            sql += EscapeSql(LocalIP) + "','";

            //注册备注
            sql += EscapeSql(text_Remark.Text);

            // Handle 0 is the value the history handler reads as waiting for review.
            sql += "',0)";

            return sql;
        }
        private void bw_UpdateBook_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs first because SqlCreate embeds CPUID, HddID and LocalIP, which GetPCInfo fills.
            GetPCInfo();
            string strsql = SqlCreate();
            RemoteImport.OPWebServer m_OPWeb = new RemoteImport.OPWebServer();

            // Failures reported by the service come back in sErrorInfo; exceptions thrown here
            // reach the completion handler as e.Error.
            m_OPWeb.ExecSql(strsql, ref sErrorInfo);
        }

        private void bw_UpdateBook_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            m_Prog.Close();
            // An exception from DoWork replaces any message the service reported.
            if (e.Error != null) sErrorInfo = e.Error.Message;

            // Success is judged only by sErrorInfo being empty.
            if (!string.IsNullOrEmpty(sErrorInfo))
            {
                MyMethod.ShowMessage(this, "注册失败，原因：\n" + sErrorInfo);
            }
            else 
            {
                MyMethod.ShowMessage(this, "注册申请信息提交成功！请耐心等待，或联系软件开发商！");
            }
        }

        #endregion

        #region 按钮事件

        /// <summary>
        /// 更新按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_UpdateRegInfo_Click(object sender, EventArgs e)
        {
            // The unit is checked before the name, and focus moves to the first empty field.
            if (string.IsNullOrEmpty(combo_Unit.Text))
            {
                MyMethod.ShowMessage(this, "用户单位不能为空，请选择！");
                combo_Unit.Focus();
            }
            else if (string.IsNullOrEmpty(text_UserName.Text))
            {
                MyMethod.ShowMessage(this, "用户名称不能为空，请填写！");
                text_UserName.Focus();
            }
            else
            {
                //生成应用ID
                sAppID = MyMethod.GetGUID();

                //保存到附加数据里
                SaveRegInfoToConfig();

                //保存到服务器里
                UpdateDataBaseRegInfo();

            }
        }

        #endregion

        /// <summary>
        /// 填充单位选项
        /// </summary>
        private void FillComboBox()
        {
            // The local database given to the constructor supplies the unit list: CYC is displayed
            // and ID is the value.
            DBAccess db = new DBAccess(m_CurDBKind, ConnString);

            string strSql = "select * from 采油厂";

            DataTable dtComm = new DataTable();

            dtComm = db.GetDataTable(strSql);

            combo_Unit.DataSource = dtComm;
            combo_Unit.DisplayMember = "CYC";
            combo_Unit.ValueMember = "ID";
        }

        /// <summary>
        /// 读取缓存里的附加信息
        /// </summary>
        private void ReadRegInfoFromConfig()
        {
            // The folder is checked before the file name is appended, giving
            // StartupPath\Temp\RegInfobuffer.bd.
            string sPath = Application.StartupPath + "\\Temp\\";

            MyMethod.CheckDectoryExists(sPath);

            sPath += "RegInfobuffer.bd";

            AddConfig = new OpConfigFileClass(sPath);

            text_UserName.Text = AddConfig.GetStartConfigFileItem("UserName");
            combo_Unit.Text = AddConfig.GetStartConfigFileItem("Unit");
            text_Tel.Text = AddConfig.GetStartConfigFileItem("Tel");
            text_QQ.Text = AddConfig.GetStartConfigFileItem("QQ");
            text_Mail.Text = AddConfig.GetStartConfigFileItem("Mail");
            text_Remark.Text = AddConfig.GetStartConfigFileItem("Remark");

            sAppID = AddConfig.GetStartConfigFileItem("AppID");

            // This worker's completion closes the progress form opened in Shown, so both steps
            // must stay paired.
            bgWorker_History.RunWorkerAsync();
        }

        /// <summary>
        /// 保存附加信息到缓存
        /// </summary>
        private void SaveRegInfoToConfig()
        {
            AddConfig.SetStartConfigFileItem("AppID", sAppID);
            AddConfig.SetStartConfigFileItem("UserName", text_UserName.Text);
            AddConfig.SetStartConfigFileItem("Unit", combo_Unit.Text);
            AddConfig.SetStartConfigFileItem("Tel", text_Tel.Text);
            AddConfig.SetStartConfigFileItem("QQ", text_QQ.Text);
            AddConfig.SetStartConfigFileItem("Mail", text_Mail.Text);
            AddConfig.SetStartConfigFileItem("Remark", text_Remark.Text);
        }

        /// <summary>
        /// 显示时加载信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserRegInfoForm_Shown(object sender, EventArgs e)
        {
            m_Prog = new ProgressForm("正在初始化……");
            m_Prog.Show(this);
            // Refresh paints the progress form before FillComboBox blocks the UI thread with a
            // synchronous database read.
            m_Prog.Refresh();

            FillComboBox();

            ReadRegInfoFromConfig();
        }

        /// <summary>
        /// 查询申请历史信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgWorker_History_DoWork(object sender, DoWorkEventArgs e)
        {
            string sql = "select * from UserApplyRegInfo where RegID = '" + EscapeSql(sAppID) + "'";

            try
            {
                RemoteImport.OPWebServer m_OPWeb = new RemoteImport.OPWebServer();
                ds = m_OPWeb.GetDataSet(sql);
            }
            catch (Exception ex) 
            {
                ds = null;
                sErrorInfo = ex.Message;
            }
        }

        /// <summary>
        /// 查询申请历史信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgWorker_History_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            m_Prog.Close();

            // On failure, a message is shown and the submit button stays disabled, as the designer
            // sets it.
            if (ds == null)
            {
                if (string.IsNullOrEmpty(sErrorInfo))
                {
                    MyMethod.ShowMessage("连接服务器意外失败，请稍候再试或联系技术支持。");
                }
                else
                {
                    MyMethod.ShowMessage("连接服务器意外失败，错误：" + sErrorInfo);
                }
                
                return;
            }

            // No row for this RegID means no request is on record, so submitting is allowed.
            if (ds.Tables[0].Rows.Count == 0)
            {
                btn_UpdateRegInfo.Enabled = true;
                return;
            }

            // Only the first matching row is read.
            string sReason = ds.Tables[0].Rows[0]["HandleInfo"].ToString();

            // Handle is compared as text. "" or "0" means pending, so the button is disabled and
            // relabelled. "1" (processed) and "2" (rejected) show the feedback and enable the
            // button. Any other value leaves it disabled with no message.
            switch (ds.Tables[0].Rows[0]["Handle"].ToString())
            {
                case "":
                case "0":
                    btn_UpdateRegInfo.Text = "等待审核";
                    btn_UpdateRegInfo.Enabled = false;
                    break;
                case "1":
                    if (string.IsNullOrEmpty(sReason))
                        MyMethod.ShowMessage("您的申请已处理。");
                    else
                        MyMethod.ShowMessage("您的申请已处理，反馈结果：\n" + sReason);
                    btn_UpdateRegInfo.Enabled = true;
                    break;
                case "2":
                    if (string.IsNullOrEmpty(sReason))
                        MyMethod.ShowMessage("您的申请被拒绝！");
                    else
                        MyMethod.ShowMessage("您的申请被拒绝，原因：\n" + sReason);
                    btn_UpdateRegInfo.Enabled = true;
                    break;
            }
        }


    }
}
