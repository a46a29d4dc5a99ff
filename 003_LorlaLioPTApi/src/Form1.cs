/*
 * Test window for the platform API. It holds a PTPublicInfo, which is either filled with fixed
 * Oracle defaults or handed in by a caller. Its button builds a DBAccessEx from a local file path
 * and passes it to PtTransitLoginClass for a login check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorlaLio.DBAccess;
using LorlaLio.PublicModule;
namespace LorlaLio.PTApi
{
    public partial class Form1 : Form
    {
        private PTPublicInfo m_PTPublicInfo;//公用信息
        public Form1()
        {
            InitializeComponent();
            m_PTPublicInfo = new PTPublicInfo();
            m_PTPublicInfo.curDBKind =DBKind.Oracle ;
            m_PTPublicInfo.ConnStr = "....";
            m_PTPublicInfo.LoginName = "dbadmin";
            m_PTPublicInfo.UnitCode = "35020001";
        }
        /// <summary>
        /// Keeps the caller's PTPublicInfo instead of building defaults, so the form works with
        /// whatever database settings the caller prepared.
        /// </summary>
        public Form1(PTPublicInfo curPTInfo)
        {
            InitializeComponent();
            m_PTPublicInfo =curPTInfo ;
        }
      

        //窗体初始化
        private void Form1_Load(object sender, EventArgs e)
        {
          

            PtLogClass ptLog=new PtLogClass("dbadmin");
            List < LogType > type = new  List< LogType >();
            type.Add(LogType.StartModule);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string strPTDBCon = @"C:\\SampleVendor\综合应用服务平台\SysDb.hwdb";
            DBAccessEx m_PTDBAccess = new DBAccessEx("Oracle", strPTDBCon);
            PtTransitLoginClass TransLogin = new PtTransitLoginClass(m_PTDBAccess);
            UserInfo userinfo = new UserInfo();
            // userinfo is passed by ref, so the check may fill it in or replace it with another
            // instance.
            TransLogin.CheckLoginInfoFunction("6e1367fa-744c-4f05-b56f-445778855713","",ref userinfo);

        }
    }
}
