using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace LorlaLio.DBAccess
{
    public class TestDisUserClientToAccessOracleForm : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
        public TestDisUserClientToAccessOracleForm()
		{
            this.dataTable = null;
            this.counter = 0;
            this.dataSet1 = new global::System.Data.DataSet();
            this.dataSet2 = new global::System.Data.DataSet();
            this.dataSet3 = new global::System.Data.DataSet();
            this.components = null;
            this.InitializeComponent();
            string sqlFile = global::System.Windows.Forms.Application.StartupPath + "\\abc.bdsql";
            string configFile = global::System.Windows.Forms.Application.StartupPath + "\\DBConfig.bddb";
            this.dbAccessEx = new global::LorlaLio.DBAccess.DBAccessEx(sqlFile, configFile);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void btn_TestOneBlob_Click(object sender, global::System.EventArgs e)
		{
			this.dataTable = this.dbAccessEx.GetDataTableEx("TestOneBLOB");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void btn_OneBlobAdd_Click(object sender, global::System.EventArgs e)
		{
            global::System.Data.DataRow dataRow = this.dataTable.NewRow();
            dataRow["ID"] = global::System.Guid.NewGuid().ToString();
            int current = this.counter;
            this.counter = current + 1;
            dataRow["Value"] = this.counter.ToString();
            string path = "D:\\单井文档管理.doc";
            global::System.IO.FileStream fileStream = new global::System.IO.FileStream(path, global::System.IO.FileMode.Open);
            long num = fileStream.Length;
            byte[] array = new byte[((long)num)];
            fileStream.Read(array, 0, (int)num);
            dataRow["TestBlob"] = array;
            fileStream.Close();
            path = "D:\\d.bmp";
            global::System.IO.FileStream fileStream2 = new global::System.IO.FileStream(path, global::System.IO.FileMode.Open);
            num = fileStream2.Length;
            byte[] array2 = new byte[((long)num)];
            fileStream2.Read(array2, 0, (int)num);
            dataRow["Blob1"] = array2;
            fileStream2.Close();
            this.dataTable.Rows.Add(dataRow);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void btn_OneBlobSave_Click(object sender, global::System.EventArgs e)
		{
			if (this.dbAccessEx.UpdateDateTable(this.dataTable, ""))
			{
				global::System.Windows.Forms.MessageBox.Show("更新成功！");
			}
			else
			{
				global::System.Windows.Forms.MessageBox.Show(this.dbAccessEx.ErrMsg);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button1_Click(object sender, global::System.EventArgs e)
		{
			string text = "SELECT D.COLUMN_NAME AS COLNAME  FROM USER_CONS_COLUMNS D, USER_CONSTRAINTS M  WHERE M.CONSTRAINT_NAME = D.CONSTRAINT_NAME   AND M.CONSTRAINT_TYPE = 'P' AND M.TABLE_NAME = 'TEST'";
			global::System.Data.DataSet dataSet = new global::System.Data.DataSet();
			OracleAccessDisUserClientClass oracleAccessDisUserClientClass = new OracleAccessDisUserClientClass("devuser", "YOUR_PASSWORD", "203.0.113.10", "1521", "ora9i");
			dataSet = oracleAccessDisUserClientClass.GetDataSet(text);
			this.dataGrid_Test.DataSource = dataSet.Tables[0];
			global::System.Windows.Forms.MessageBox.Show(dataSet.Tables[0].Rows.Count.ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button2_Click(object sender, global::System.EventArgs e)
		{
			string text = "select * from Test where Value = '1'";
			OracleAccessDisUserClientClass oracleAccessDisUserClientClass = new OracleAccessDisUserClientClass("devuser", "YOUR_PASSWORD", "203.0.113.10", "1521", "ora9i");
			bool flag = oracleAccessDisUserClientClass.ToDownLoadLob(text, "TestBlob", global::System.Windows.Forms.Application.StartupPath + "\\bbbb.xml");
			if (flag)
			{
				global::System.Windows.Forms.MessageBox.Show("OK!");
			}
			else
			{
				global::System.Windows.Forms.MessageBox.Show(oracleAccessDisUserClientClass.ErrMsg);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button3_Click(object sender, global::System.EventArgs e)
		{
			string text = "select Blob1 from Test where Value = '1'";
			OracleAccessDisUserClientClass oracleAccessDisUserClientClass = new OracleAccessDisUserClientClass("devuser", "YOUR_PASSWORD", "203.0.113.10", "1521", "ora9i");
			global::System.Data.DataTable dataTable = new global::System.Data.DataTable();
			dataTable = oracleAccessDisUserClientClass.GetDataTable(text);
			string text2 = dataTable.Rows[0]["Blob1"].ToString();
			if (text2 != "")
			{
				byte[] array = new byte[0];
				array = (byte[])dataTable.Rows[0]["Blob1"];
				int num = array.Length;
				global::System.IO.MemoryStream memoryStream = new global::System.IO.MemoryStream();
				memoryStream.Write(array, 0, num);
				memoryStream.Position = 0L;
				global::System.Drawing.Image image = global::System.Drawing.Image.FromStream(memoryStream);
				global::System.Drawing.Bitmap bitmap = new global::System.Drawing.Bitmap(image);
				image.Dispose();
				memoryStream.Close();
				this.pictureBox2.Image = bitmap;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button4_Click(object sender, global::System.EventArgs e)
		{
			string text = "select * from Test";
			OracleAccessDisUserClientClass oracleAccessDisUserClientClass = new OracleAccessDisUserClientClass("devuser", "YOUR_PASSWORD", "203.0.113.10", "1521", "ora9i");
			global::System.Data.DataTable dataTable = new global::System.Data.DataTable();
			dataTable = oracleAccessDisUserClientClass.GetDataTable(text);
			string text2 = dataTable.Rows[0]["TestBlob"].ToString();
			if (text2 != "")
			{
				byte[] array = new byte[0];
				array = (byte[])dataTable.Rows[0]["TestBlob"];
				global::System.IO.FileStream fileStream = new global::System.IO.FileStream("c:\\devuser.doc", global::System.IO.FileMode.Create);
				fileStream.Write(array, 0, array.Length);
				fileStream.Flush();
				fileStream.Close();
				fileStream.Dispose();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button5_Click(object sender, global::System.EventArgs e)
		{
			foreach (global::System.Data.DataColumn dataColumn in this.dataTable.Columns)
			{
				string text = "字段名：" + dataColumn.ColumnName;
				text = text + "\n数据类型：" + dataColumn.DataType.ToString();
				text += "\n数据长度：";
				text += dataColumn.MaxLength.ToString();
				global::System.Windows.Forms.MessageBox.Show(text);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void btn_TestOneCLOB_Click(object sender, global::System.EventArgs e)
		{
			string select = "select a.jh,to_char(a.csrq, 'yyyy-mm-dd') csrq,a.sxzdfh,a.xxzxfh xxzsfh,b.dmmc jsdm,c.dmmc kztsx,a.cc,a.cc1,a.sgt,d.dym,d.jym from ys_dca01 a,fla24 b,fla25 c,";
			select += "(select a.jh, a.csrq, decode(a.dym, -1, '555', a.dym) dym, a.jym jym from ys_dca02 a,(select max(csrq) csrq from ys_dca02 where jh = 'S116-2') b ";
			select += " where a.jh = 'S116-2'  and a.csrq = b.csrq) d where a.jh = d.jh(+) and a.jsdm = b.dm(+) and a.kztsx = c.dm(+)  and a.jh = 'S116-2'";
			DBAccess dBAccess = new DBAccess(DBKind.OracleDisUserClient, "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=203.0.113.10)(PORT=1521)))(CONNECT_DATA=(SID = ora9i)(SERVER = DEDICATED)));User Id=devuser;Password=YOUR_PASSWORD;");
			this.dataTable = dBAccess.GetDataTable_Clob(select);
			this.dataGrid_Test.DataSource = this.dataTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button6_Click(object sender, global::System.EventArgs e)
		{
			this.richTextBox1.Text = this.dataTable.Rows[0]["clob1"].ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button7_Click(object sender, global::System.EventArgs e)
		{
			global::System.Data.DataSet dataSet = new global::System.Data.DataSet();
			string str = "\\Temp\\table.xml";
			dataSet.ReadXml(global::System.Windows.Forms.Application.StartupPath + str);
			this.dataGrid_Test.DataSource = dataSet.Tables[0];
			global::System.Windows.Forms.MessageBox.Show(dataSet.Tables[0].TableName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button8_Click(object sender, global::System.EventArgs e)
		{
			if (this.dbAccessEx.UpdateDateTable(this.dataTable, ""))
			{
				global::System.Windows.Forms.MessageBox.Show("更新成功！");
			}
			else
			{
				global::System.Windows.Forms.MessageBox.Show(this.dbAccessEx.ErrMsg);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button9_Click(object sender, global::System.EventArgs e)
		{
			global::System.Data.DataRow dataRow = this.dataTable.NewRow();
			dataRow["ID"] = global::System.Guid.NewGuid().ToString();
			int current = this.counter;
			this.counter = current + 1;
			dataRow["Value"] = this.counter.ToString();
			global::System.Xml.XmlDocument xmlDocument = new global::System.Xml.XmlDocument();
			xmlDocument.XmlResolver = null;
			xmlDocument.Load("D:\\TableConfigs.xml");
			string value = xmlDocument.OuterXml;
			dataRow["CLOB1"] = value;
			this.dataTable.Rows.Add(dataRow);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button10_Click(object sender, global::System.EventArgs e)
		{
			string select = "  select b.dwdm dm,b.dwmc mc,(case when b.ejdwmc is null or b.dwmc = b.ejdwmc then '1' else  '0' ";
			select += " end) parentNode,c.zhdwdm zhdm from xtb_d002 a, dab14 b, dab15 c where a.dwdm = b.dwdm  and a.dwdm = c.dwdm    and a.login = 'dbadmin'";
			select = "select * from pt_user";
			OracleAccessDisUserClientClass oracleAccessDisUserClientClass = new OracleAccessDisUserClientClass("devuser", "YOUR_PASSWORD", "203.0.113.10", "1521", "ora9i");
			this.dataTable = oracleAccessDisUserClientClass.GetDataTable(select);
			this.dataGrid_Test.DataSource = this.dataTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button11_Click(object sender, global::System.EventArgs e)
		{
			for (int i = 0; i < 10; i++)
			{
				string str = "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=203.0.113.10";
				str += ")(PORT=1521";
				str += ")))";
				str += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=ora9i";
				str += ")));User Id=devuser";
				str += ";Password=YOUR_PASSWORD;";
				str += ";";
				string select = "select test1,F_Date from testlob";
				DBAccess dBAccess = new DBAccess(DBKind.OracleDisUserClient, str);
				OracleDisUserClientRead oracleDisUserClientRead = dBAccess.GetOracleDisUserClientRead(select);
				while (oracleDisUserClientRead.Read())
				{
					global::System.Windows.Forms.MessageBox.Show(oracleDisUserClientRead.GetValue("F_Date").ToString());
					this.listBox1.Items.Add(oracleDisUserClientRead.GetValue("F_Date").ToString());
				}
				oracleDisUserClientRead.Close();
				this.listBox1.Items.Add("--------------" + this.counter.ToString());
				int current = this.counter;
				this.counter = current + 1;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button12_Click(object sender, global::System.EventArgs e)
		{
			this.listBox1.Items.Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button13_Click(object sender, global::System.EventArgs e)
		{
			OracleAccessDisUserClientClass oracleAccessDisUserClientClass = new OracleAccessDisUserClientClass("saveuser", "YOUR_PASSWORD", "203.0.113.10", "1521", "ora9i");
			oracleAccessDisUserClientClass.UpdateDataTable(this.dataTable);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button14_Click(object sender, global::System.EventArgs e)
		{
			string str = "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=203.0.113.10";
			str += ")(PORT=1521";
			str += ")))";
			str += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=ora9i";
			str += ")));User Id=devuser";
			str += ";Password=YOUR_PASSWORD;";
			str += ";";
			DBAccess dBAccess = new DBAccess(DBKind.OracleDisUserClient, str);
			string strSQL = "update testlob set abc = '1'";
			dBAccess.ExecSql(strSQL);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button15_Click(object sender, global::System.EventArgs e)
		{
			string str = "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=203.0.113.40";
			str += ")(PORT=1521";
			str += ")))";
			str += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=ora7";
			str += ")));User Id=readuser";
			str += ";Password=YOUR_PASSWORD;";
			str += ";";
			string select = "select * from DDA01 where JH='GD2-30-232' and RQ= to_date('1999-10-22','yyyy-mm-dd')";
			DBAccess dBAccess = new DBAccess(DBKind.OracleDisUserClient, str);
			OracleDisUserClientRead oracleDisUserClientRead = dBAccess.GetOracleDisUserClientRead(select);
			while (oracleDisUserClientRead.Read())
			{
			}
			oracleDisUserClientRead.Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button16_Click(object sender, global::System.EventArgs e)
		{
			string str = "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=203.0.113.20";
			str += ")(PORT=1521";
			str += ")))";
			str += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=ora92";
			str += ")));User Id=appuser";
			str += ";Password=YOUR_PASSWORD;";
			str += ";";
			string select = " select distinct bm dm, mc dydm, '1' parentNode,'' zhdm   from    xtb_d003    where  (login = 'dbadmin' or bz = '1')   union  select   a.dydm,b.scgs mc, '0' parentNode,bm zhdm from xtb_d003 a,DAB12 b,dab09 c  where  ( login = 'dbadmin' or c.bz = '1')  and a.dydm = b.dydm   and b.dydm = c.dydm(+)  and b.ny=c.ny(+)";
			DBAccessEx dBAccessEx = new DBAccessEx(DBKind.OracleDisUserClient, str);
			DBAccessEx dBAccessEx2 = new DBAccessEx(DBKind.OracleDisUserClient, str);
			DBAccessEx dBAccessEx3 = new DBAccessEx(DBKind.OracleDisUserClient, str);
			global::System.Data.DataSet dataSet = dBAccessEx.GetDataSet(select);
			global::System.Data.DataSet dataSet2 = dBAccessEx2.GetDataSet(select);
			global::System.Data.DataSet dataSet3 = dBAccessEx3.GetDataSet(select);
			global::System.Data.DataSet dataSet4 = dBAccessEx.GetDataSet(select);
			this.dataGrid_Test.DataSource = dataSet.Tables[0];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button17_Click(object sender, global::System.EventArgs e)
		{
			string str = "";
			str = "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=203.0.113.50)(PORT=1521)))(CONNECT_DATA=(SID = ora9i)(SERVER = DEDICATED)));User Id=queryuser;Password=YOUR_PASSWORD;";
			this.connDbAccessEx = new DBAccessEx(DBKind.OracleDisUserClient, str);
			this.connDbAccessEx.Init(DBKind.OracleDisUserClient, str);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button18_Click(object sender, global::System.EventArgs e)
		{
			string select = "";
			select = "select a.zhdydm,a.dydm,nvl(b.scgs,' ') as dymc,nvl(b.dysx,'00') as dysx,nvl(a.xh,'0') as bbb,nvl(b.xh,'0') as ccc from  bb_dab13a  a,bb_dab11 b where a.jjbz = ':bz' and a.nd = ':nd' and b.nd(+) = ':nd' and a.dydm = b.dydm(+)  and a.xh > 0 order by a.xh";
			global::System.Data.DataSet dataSet = this.connDbAccessEx.GetDataSet(select);
			this.dataGrid_Test.DataSource = dataSet.Tables[0];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button19_Click(object sender, global::System.EventArgs e)
		{
			string select = " select distinct bm dm, mc dydm, '1' parentNode,'' zhdm   from    xtb_d003    where  (login = 'dbadmin' or bz = '1')   union  select   a.dydm,b.scgs mc, '0' parentNode,bm zhdm from xtb_d003 a,DAB12 b,dab09 c  where  ( login = 'dbadmin' or c.bz = '1')  and a.dydm = b.dydm   and b.dydm = c.dydm(+)  and b.ny=c.ny(+)";
			global::System.Data.DataSet dataSet = this.secondDbAccessEx.GetDataSet(select);
			this.dataGrid_Test.DataSource = dataSet.Tables[0];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button20_Click(object sender, global::System.EventArgs e)
		{
			string str = "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=203.0.113.20";
			str += ")(PORT=1521";
			str += ")))";
			str += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=ora92";
			str += ")));User Id=appuser";
			str += ";Password=YOUR_PASSWORD;";
			str += ";";
			this.secondDbAccessEx = new DBAccessEx(DBKind.OracleDisUserClient, str);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void backgroundWorker1_DoWork(object sender, global::System.ComponentModel.DoWorkEventArgs e)
		{
			string str = "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=203.0.113.20";
			str += ")(PORT=1521";
			str += ")))";
			str += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=ora92";
			str += ")));User Id=appuser";
			str += ";Password=YOUR_PASSWORD;";
			str += ";";
			DBAccessEx dBAccessEx = new DBAccessEx(DBKind.OracleDisUserClient, str);
			string select = " select distinct bm dm, mc dydm, '1' parentNode,'' zhdm   from    xtb_d003    where  (login = 'dbadmin' or bz = '1')   union  select   a.dydm,b.scgs mc, '0' parentNode,bm zhdm from xtb_d003 a,DAB12 b,dab09 c  where  ( login = 'dbadmin' or c.bz = '1')  and a.dydm = b.dydm   and b.dydm = c.dydm(+)  and b.ny=c.ny(+)";
			this.dataSet1 = dBAccessEx.GetDataSet(select);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void backgroundWorker1_RunWorkerCompleted(object sender, global::System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				global::System.Windows.Forms.MessageBox.Show(e.Error.Message);
				return;
			}
			this.back_DataGridView1.DataSource = this.dataSet1.Tables[0];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void backgroundWorker2_DoWork(object sender, global::System.ComponentModel.DoWorkEventArgs e)
		{
			string str = "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=203.0.113.10";
			str += ")(PORT=1521";
			str += ")))";
			str += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=ora9i";
			str += ")));User Id=devuser";
			str += ";Password=YOUR_PASSWORD;";
			str += ";";
			DBAccessEx dBAccessEx = new DBAccessEx(DBKind.OracleDisUserClient, str);
			string select = "select * from pt_user";
			this.dataSet2 = dBAccessEx.GetDataSet(select);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void backgroundWorker2_RunWorkerCompleted(object sender, global::System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				global::System.Windows.Forms.MessageBox.Show(e.Error.Message);
				return;
			}
			this.back_DataGridView2.DataSource = this.dataSet2.Tables[0];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void backgroundWorker3_DoWork(object sender, global::System.ComponentModel.DoWorkEventArgs e)
		{
			string str = "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=203.0.113.20";
			str += ")(PORT=1521";
			str += ")))";
			str += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=ora92";
			str += ")));User Id=appuser";
			str += ";Password=YOUR_PASSWORD;";
			str += ";";
			DBAccessEx dBAccessEx = new DBAccessEx(DBKind.OracleDisUserClient, str);
			string select = " select distinct bm dm, mc dydm, '1' parentNode,'' zhdm   from    xtb_d003    where  (login = 'dbadmin' or bz = '1')   union  select   a.dydm,b.scgs mc, '0' parentNode,bm zhdm from xtb_d003 a,DAB12 b,dab09 c  where  ( login = 'dbadmin' or c.bz = '1')  and a.dydm = b.dydm   and b.dydm = c.dydm(+)  and b.ny=c.ny(+)";
			this.dataSet3 = dBAccessEx.GetDataSet(select);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void backgroundWorker3_RunWorkerCompleted(object sender, global::System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				global::System.Windows.Forms.MessageBox.Show(e.Error.Message);
				return;
			}
			this.back_DataGridView3.DataSource = this.dataSet3.Tables[0];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button21_Click(object sender, global::System.EventArgs e)
		{
			this.dataSet1.Clear();
			this.dataSet2.Clear();
			this.dataSet3.Clear();
			this.backgroundWorker1.RunWorkerAsync();
			this.backgroundWorker2.RunWorkerAsync();
			this.backgroundWorker3.RunWorkerAsync();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button22_Click(object sender, global::System.EventArgs e)
		{
			string select = "SELECT JH,f_dmtomc(bhyydm, 'xtb_d009', 'dm', 'dmmc') bhyydmmc,yrzy,f_dmtomc(csdm, 'fla16yj', 'dm', 'dmmc') csdmmc,bhyydm,csdm,QSRQ1, ZZRQ1, QSRQ2, ZZRQ2  FROM DYY0040";
			select += " where  DYY0040.dydm2 in (select dydm  from dab50  where ny = (select max(ny) from dab50)) and DYY0040.dwdm in (select dwdm from dab15 where 1=1  union  select zhdwdm ";
			select += " from dab15 where 1=1  ) ";
			select += " and DYY0040.qsrq1 = to_date('2008-01-01', 'yyyy-mm-dd')";
			select += " and DYY0040.zzrq1 = to_date('2008-01-05', 'yyyy-mm-dd')";
			select += " and DYY0040.qsrq2 = to_date('2008-01-06', 'yyyy-mm-dd')";
			select += " and DYY0040.zzrq2 = to_date('2008-01-10', 'yyyy-mm-dd')";
			select += " and DYY0040.jh in('HJH4-C25')   order by DYY0040.jh";
			string str = "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=203.0.113.20";
			str += ")(PORT=1521";
			str += ")))";
			str += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=ora92";
			str += ")));User Id=appuser";
			str += ";Password=YOUR_PASSWORD;";
			str += ";";
			DBAccessEx dBAccessEx = new DBAccessEx(DBKind.OracleDisUserClient, str);
			this.dataSet3 = dBAccessEx.GetDataSet(select);
			this.back_DataGridView3.DataSource = this.dataSet3.Tables[0];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button23_Click(object sender, global::System.EventArgs e)
		{
			string str = "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=203.0.113.20";
			str += ")(PORT=1521";
			str += ")))";
			str += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=ora92";
			str += ")));User Id=appuser";
			str += ";Password=YOUR_PASSWORD;";
			str += ";";
			DBAccessEx dBAccess;
			string sqlFile = global::System.Windows.Forms.Application.StartupPath + "\\RDJDDB.bdsql";
			dBAccess = new DBAccessEx(sqlFile, DBKind.Oracle, str);
			SQLParams[] array = new SQLParams[9];
			array[0] = new SQLParams("strIp", "203.0.113.60");
			array[1] = new SQLParams("strRddbDwdm1", "");
			array[2] = new SQLParams("strRddbDwdm2", "");
			array[3] = new SQLParams("strRddbDydm", "");
			array[4] = new SQLParams("strRq11", "2008-01-01");
			array[5] = new SQLParams("strRq12", "2008-01-05");
			array[6] = new SQLParams("strRq21", "2008-01-06");
			array[7] = new SQLParams("strRq22", "2008-01-10");
			array[8] = new SQLParams("strJh", "'HJH4-C25'");
			string strSQL = dBAccess.GetStrSql("UpYyCsRzy_DYY0040", array);
			global::System.Data.DataSet dataSet = ((DBAccess)dBAccess).GetDataSet(strSQL, true);
			dataSet.WriteXml(global::System.Windows.Forms.Application.StartupPath + "\\SucDataSet.xml", global::System.Data.XmlWriteMode.WriteSchema);
			this.back_DataGridView3.DataSource = dataSet.Tables[0];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button24_Click(object sender, global::System.EventArgs e)
		{
			global::System.Data.DataSet dataSet = new global::System.Data.DataSet();
			string str = global::System.Windows.Forms.Application.StartupPath + "\\ErrDataSet.xml";
			try
			{
				dataSet.ReadXml(str);
				this.back_DataGridView3.DataSource = dataSet.Tables[0];
			}
			catch (global::System.Exception ex)
			{
				global::System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button25_Click(object sender, global::System.EventArgs e)
		{
			string str = "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=203.0.113.20";
			str += ")(PORT=1521";
			str += ")))";
			str += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=ora92";
			str += ")));User Id=appuser";
			str += ";Password=YOUR_PASSWORD;";
			str += ";";
			string text = "SELECT  JH,GJRQ,GJLX,SNPH,SNCD,SNSJYL,SNYL,SNJZDND,SNJZXND,SNJPJMD,SJTRZJYL,TRZJYL,ZSNJYL,TZJYYL,PYYL,SYYL,SYSJ,";
			text += "YLXJQK,SYJG FROM YS_DAA02C WHERE 1=1 AND JH IN (:JH) and gjrq >= to_date(':dateBegin', 'yyyy-mm-dd') and gjrq <= to_date(':dateEnd', 'yyyy-mm-dd')";
			DBAccessEx dBAccessEx = new DBAccessEx(DBKind.Oracle, str);
			string strSQL = text;
			SQLParams[] sqlParams = new SQLParams[3];
			SQLParams sQLParams = new SQLParams("JH", "devuserTest");
			SQLParams sQLParams2 = new SQLParams("dateBegin", "2008-9-8");
			SQLParams sQLParams3 = new SQLParams("dateEnd", "2008-10-1");
			sqlParams[0] = sQLParams;
			sqlParams[1] = sQLParams2;
			sqlParams[2] = sQLParams3;
			global::System.Windows.Forms.MessageBox.Show(this.dbAccessEx.GetOPParamStr(strSQL, sqlParams));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button26_Click(object sender, global::System.EventArgs e)
		{
			string conn = "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=203.0.113.20";
			conn += ")(PORT=1521";
			conn += ")))";
			conn += "(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=ora92";
			conn += ")));User Id=appuser";
			conn += ";Password=YOUR_PASSWORD;";
			conn += ";";
			string select = "select  f_dydmtomc(dydm) a,to_char(rq,'yyyy.mm.dd') b, nvl(yjzjs,0) c, nvl(yjkjs,0) d, nvl(rcyl1,0) e, nvl(rcyl,0) f, round((nvl(rcyl1,0)-nvl(rcyl,0))/decode(nvl(rcyl1,0)";
			select += ",null,rcyl1)*100,2) g,nvl(zsjzs,0) h, nvl(zsjkjs,0) i,nvl(rpsl,0) j,nvl(rzsl,0) k from dyy0032 where dydm = 'HJH8'  and rq>=to_date('2007-05-24','yyyy-mm-dd') and ";
			select += " rq<=to_date('2008-11-24','yyyy-mm-dd') order by rq";
			DBAccess dBAccess = new DBAccess(DBKind.OracleDisUserClient, conn);
			global::System.Data.DataTable dataSource = dBAccess.GetDataTable(select);
			this.back_DataGridView1.DataSource = dataSource;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button27_Click(object sender, global::System.EventArgs e)
		{
			string sqlFile = global::System.Windows.Forms.Application.StartupPath + "\\abc.bdsql";
			SQLParameReplaceClass sQLParameReplaceClass = new SQLParameReplaceClass(sqlFile, DBKind.None);
			string text = "select jh,to_char(rq,'yyyy-mm-dd') rq,sgdwmc,F_DMTOMC(cslb, 'FLA16', 'DM', 'DMMC') cslb,F_DMTOMC(cslb1, 'FLA16', 'DM', 'DMMC') cslb1,";
			text += "(cslb2, 'FLA16', 'DM', 'DMMC') cslb2,F_DMTOMC(cslb3, 'FLA16', 'DM', 'DMMC') cslb3,sgfa,gxmc,to_char(gxqssj, 'yyyy-mm-dd hh24:mm:ss') gxqssj,";
			text += "sgnr  from ys_ddb01  WHERE  RQ >= to_date(':dateBegin', 'yyyy-mm-dd')   and RQ <= to_date(':dateEnd', 'yyyy-mm-dd')   AND JH IN (:JH) order by jh";
			SQLParams[] array = new SQLParams[2];
			SQLParams sQLParams = new SQLParams("dateBegin", "2008-9-8");
			SQLParams sQLParams2 = new SQLParams("dateEnd", "2009-2-9");
			array[0] = sQLParams;
			array[1] = sQLParams2;
			string value = sQLParameReplaceClass.OPSQL(text, array);
			global::System.Windows.Forms.MessageBox.Show(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void btn_ExecSQL_Click(object sender, global::System.EventArgs e)
		{
			string strSQL = "delete from dba01 where 1=2";
			this.connDbAccessEx.ExecSql(strSQL);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button28_Click(object sender, global::System.EventArgs e)
		{
			string text = "C:\\Documents and Settings\\Administrator\\桌面\\CjptMainFrame.bdsql";
			DBAccessEx dBAccessEx = new DBAccessEx(text, DBKind.Oracle, "");
			string strSQL = "";
			SQLParams[] sqlParams = new SQLParams[5];
			SQLParams sQLParams = new SQLParams("USERID", "123");
			sqlParams[0] = sQLParams;
			SQLParams sQLParams2 = new SQLParams("LOGTITLE", "123");
			sqlParams[1] = sQLParams2;
			SQLParams sQLParams3 = new SQLParams("LOGTIME", global::System.DateTime.Now.ToString());
			sqlParams[2] = sQLParams3;
			SQLParams sQLParams4 = new SQLParams("USERIP", "203.0.113.60");
			sqlParams[3] = sQLParams4;
			SQLParams sQLParams5 = new SQLParams("LOGINFO", "abc");
			sqlParams[4] = sQLParams5;
			strSQL = dBAccessEx.GetStrSql("GTSYSLOG", sqlParams);
			global::System.Windows.Forms.MessageBox.Show(strSQL);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void button29_Click(object sender, global::System.EventArgs e)
		{
			OPSQLFile oPSQLFile = new OPSQLFile("C:\\Documents and Settings\\Administrator\\桌面\\user1\\CjptMainFrame.bdsql", DBKind.OLEDB);
			string specSQL = oPSQLFile.GetSpecSQL("gtsyslog_del");
			global::System.Windows.Forms.MessageBox.Show(specSQL);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
		{
			this.dataGrid_Test = new global::System.Windows.Forms.DataGridView();
			this.btn_TestOneBlob = new global::System.Windows.Forms.Button();
			this.btn_TestOneCLOB = new global::System.Windows.Forms.Button();
			this.btn_MuchBLOB = new global::System.Windows.Forms.Button();
			this.btn_BLOBCLOB = new global::System.Windows.Forms.Button();
			this.btn_OneBlobAdd = new global::System.Windows.Forms.Button();
			this.btn_OneBlobSave = new global::System.Windows.Forms.Button();
			this.button1 = new global::System.Windows.Forms.Button();
			this.button2 = new global::System.Windows.Forms.Button();
			this.pictureBox1 = new global::System.Windows.Forms.PictureBox();
			this.pictureBox2 = new global::System.Windows.Forms.PictureBox();
			this.button3 = new global::System.Windows.Forms.Button();
			this.button4 = new global::System.Windows.Forms.Button();
			this.button5 = new global::System.Windows.Forms.Button();
			this.button6 = new global::System.Windows.Forms.Button();
			this.button7 = new global::System.Windows.Forms.Button();
			this.button8 = new global::System.Windows.Forms.Button();
			this.button9 = new global::System.Windows.Forms.Button();
			this.richTextBox1 = new global::System.Windows.Forms.RichTextBox();
			this.button10 = new global::System.Windows.Forms.Button();
			this.button11 = new global::System.Windows.Forms.Button();
			this.listBox1 = new global::System.Windows.Forms.ListBox();
			this.button12 = new global::System.Windows.Forms.Button();
			this.button13 = new global::System.Windows.Forms.Button();
			this.button14 = new global::System.Windows.Forms.Button();
			this.button15 = new global::System.Windows.Forms.Button();
			this.button16 = new global::System.Windows.Forms.Button();
			this.button17 = new global::System.Windows.Forms.Button();
			this.button18 = new global::System.Windows.Forms.Button();
			this.button19 = new global::System.Windows.Forms.Button();
			this.button20 = new global::System.Windows.Forms.Button();
			this.tabControl1 = new global::System.Windows.Forms.TabControl();
			this.tabPage1 = new global::System.Windows.Forms.TabPage();
			this.btn_ExecSQL = new global::System.Windows.Forms.Button();
			this.tabPage2 = new global::System.Windows.Forms.TabPage();
			this.button28 = new global::System.Windows.Forms.Button();
			this.button27 = new global::System.Windows.Forms.Button();
			this.button26 = new global::System.Windows.Forms.Button();
			this.button25 = new global::System.Windows.Forms.Button();
			this.button24 = new global::System.Windows.Forms.Button();
			this.button23 = new global::System.Windows.Forms.Button();
			this.button22 = new global::System.Windows.Forms.Button();
			this.button21 = new global::System.Windows.Forms.Button();
			this.back_DataGridView3 = new global::System.Windows.Forms.DataGridView();
			this.back_DataGridView2 = new global::System.Windows.Forms.DataGridView();
			this.back_DataGridView1 = new global::System.Windows.Forms.DataGridView();
			this.tabPage3 = new global::System.Windows.Forms.TabPage();
			this.backgroundWorker1 = new global::System.ComponentModel.BackgroundWorker();
			this.backgroundWorker2 = new global::System.ComponentModel.BackgroundWorker();
			this.backgroundWorker3 = new global::System.ComponentModel.BackgroundWorker();
			this.dataGridView1 = new global::System.Windows.Forms.DataGridView();
			this.button29 = new global::System.Windows.Forms.Button();
			((global::System.ComponentModel.ISupportInitialize)this.dataGrid_Test).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.pictureBox2).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.back_DataGridView3).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.back_DataGridView2).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.back_DataGridView1).BeginInit();
			this.tabPage3.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.dataGridView1).BeginInit();
			base.SuspendLayout();
			this.dataGrid_Test.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGrid_Test.Location = new global::System.Drawing.Point(6, 62);
			this.dataGrid_Test.Name = "dataGrid_Test";
			this.dataGrid_Test.RowTemplate.Height = 23;
			this.dataGrid_Test.Size = new global::System.Drawing.Size(398, 271);
			this.dataGrid_Test.TabIndex = 1;
			this.btn_TestOneBlob.Location = new global::System.Drawing.Point(457, 70);
			this.btn_TestOneBlob.Name = "btn_TestOneBlob";
			this.btn_TestOneBlob.Size = new global::System.Drawing.Size(215, 23);
			this.btn_TestOneBlob.TabIndex = 2;
			this.btn_TestOneBlob.Text = "测试更新含1个Blob字段";
			this.btn_TestOneBlob.UseVisualStyleBackColor = true;
			this.btn_TestOneBlob.Click += new global::System.EventHandler(this.btn_TestOneBlob_Click);
			this.btn_TestOneCLOB.Location = new global::System.Drawing.Point(678, 70);
			this.btn_TestOneCLOB.Name = "btn_TestOneCLOB";
			this.btn_TestOneCLOB.Size = new global::System.Drawing.Size(234, 23);
			this.btn_TestOneCLOB.TabIndex = 2;
			this.btn_TestOneCLOB.Text = "测试更新含1个Clob字段";
			this.btn_TestOneCLOB.UseVisualStyleBackColor = true;
			this.btn_TestOneCLOB.Click += new global::System.EventHandler(this.btn_TestOneCLOB_Click);
			this.btn_MuchBLOB.Location = new global::System.Drawing.Point(457, 177);
			this.btn_MuchBLOB.Name = "btn_MuchBLOB";
			this.btn_MuchBLOB.Size = new global::System.Drawing.Size(215, 23);
			this.btn_MuchBLOB.TabIndex = 2;
			this.btn_MuchBLOB.Text = "测试更新含多个Blob字段";
			this.btn_MuchBLOB.UseVisualStyleBackColor = true;
			this.btn_BLOBCLOB.Location = new global::System.Drawing.Point(678, 177);
			this.btn_BLOBCLOB.Name = "btn_BLOBCLOB";
			this.btn_BLOBCLOB.Size = new global::System.Drawing.Size(215, 23);
			this.btn_BLOBCLOB.TabIndex = 2;
			this.btn_BLOBCLOB.Text = "测试更新含Blob又有CLOB";
			this.btn_BLOBCLOB.UseVisualStyleBackColor = true;
			this.btn_OneBlobAdd.Location = new global::System.Drawing.Point(456, 99);
			this.btn_OneBlobAdd.Name = "btn_OneBlobAdd";
			this.btn_OneBlobAdd.Size = new global::System.Drawing.Size(46, 23);
			this.btn_OneBlobAdd.TabIndex = 3;
			this.btn_OneBlobAdd.Text = "添加";
			this.btn_OneBlobAdd.UseVisualStyleBackColor = true;
			this.btn_OneBlobAdd.Click += new global::System.EventHandler(this.btn_OneBlobAdd_Click);
			this.btn_OneBlobSave.Location = new global::System.Drawing.Point(509, 99);
			this.btn_OneBlobSave.Name = "btn_OneBlobSave";
			this.btn_OneBlobSave.Size = new global::System.Drawing.Size(46, 23);
			this.btn_OneBlobSave.TabIndex = 3;
			this.btn_OneBlobSave.Text = "保存";
			this.btn_OneBlobSave.UseVisualStyleBackColor = true;
			this.btn_OneBlobSave.Click += new global::System.EventHandler(this.btn_OneBlobSave_Click);
			this.button1.Location = new global::System.Drawing.Point(39, 344);
			this.button1.Name = "button1";
			this.button1.Size = new global::System.Drawing.Size(75, 23);
			this.button1.TabIndex = 4;
			this.button1.Text = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new global::System.EventHandler(this.button1_Click);
			this.button2.Location = new global::System.Drawing.Point(456, 288);
			this.button2.Name = "button2";
			this.button2.Size = new global::System.Drawing.Size(215, 23);
			this.button2.TabIndex = 2;
			this.button2.Text = "下载BLOB";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new global::System.EventHandler(this.button2_Click);
			this.pictureBox1.Location = new global::System.Drawing.Point(8, 6);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new global::System.Drawing.Size(100, 50);
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			this.pictureBox2.Location = new global::System.Drawing.Point(424, 504);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new global::System.Drawing.Size(58, 50);
			this.pictureBox2.TabIndex = 6;
			this.pictureBox2.TabStop = false;
			this.button3.Location = new global::System.Drawing.Point(424, 473);
			this.button3.Name = "button3";
			this.button3.Size = new global::System.Drawing.Size(75, 23);
			this.button3.TabIndex = 7;
			this.button3.Text = "button3";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new global::System.EventHandler(this.button3_Click);
			this.button4.Location = new global::System.Drawing.Point(559, 473);
			this.button4.Name = "button4";
			this.button4.Size = new global::System.Drawing.Size(158, 23);
			this.button4.TabIndex = 8;
			this.button4.Text = "获取Word文档";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new global::System.EventHandler(this.button4_Click);
			this.button5.Location = new global::System.Drawing.Point(678, 99);
			this.button5.Name = "button5";
			this.button5.Size = new global::System.Drawing.Size(62, 23);
			this.button5.TabIndex = 9;
			this.button5.Text = "检测CLOB";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new global::System.EventHandler(this.button5_Click);
			this.button6.Location = new global::System.Drawing.Point(746, 99);
			this.button6.Name = "button6";
			this.button6.Size = new global::System.Drawing.Size(71, 23);
			this.button6.TabIndex = 9;
			this.button6.Text = "显示CLOB值";
			this.button6.UseVisualStyleBackColor = true;
			this.button6.Click += new global::System.EventHandler(this.button6_Click);
			this.button7.Location = new global::System.Drawing.Point(724, 473);
			this.button7.Name = "button7";
			this.button7.Size = new global::System.Drawing.Size(156, 23);
			this.button7.TabIndex = 10;
			this.button7.Text = "载入本地数据集";
			this.button7.UseVisualStyleBackColor = true;
			this.button7.Click += new global::System.EventHandler(this.button7_Click);
			this.button8.Location = new global::System.Drawing.Point(875, 99);
			this.button8.Name = "button8";
			this.button8.Size = new global::System.Drawing.Size(46, 23);
			this.button8.TabIndex = 3;
			this.button8.Text = "保存";
			this.button8.UseVisualStyleBackColor = true;
			this.button8.Click += new global::System.EventHandler(this.button8_Click);
			this.button9.Location = new global::System.Drawing.Point(823, 99);
			this.button9.Name = "button9";
			this.button9.Size = new global::System.Drawing.Size(46, 23);
			this.button9.TabIndex = 3;
			this.button9.Text = "添加";
			this.button9.UseVisualStyleBackColor = true;
			this.button9.Click += new global::System.EventHandler(this.button9_Click);
			this.richTextBox1.Location = new global::System.Drawing.Point(678, 229);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new global::System.Drawing.Size(243, 211);
			this.richTextBox1.TabIndex = 11;
			this.richTextBox1.Text = "";
			this.button10.Location = new global::System.Drawing.Point(59, 479);
			this.button10.Name = "button10";
			this.button10.Size = new global::System.Drawing.Size(131, 23);
			this.button10.TabIndex = 12;
			this.button10.Text = "获取数据测试";
			this.button10.UseVisualStyleBackColor = true;
			this.button10.Click += new global::System.EventHandler(this.button10_Click);
			this.button11.Location = new global::System.Drawing.Point(59, 537);
			this.button11.Name = "button11";
			this.button11.Size = new global::System.Drawing.Size(131, 23);
			this.button11.TabIndex = 13;
			this.button11.Text = "获取Read读对象";
			this.button11.UseVisualStyleBackColor = true;
			this.button11.Click += new global::System.EventHandler(this.button11_Click);
			this.listBox1.FormattingEnabled = true;
			this.listBox1.ItemHeight = 12;
			this.listBox1.Location = new global::System.Drawing.Point(211, 339);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new global::System.Drawing.Size(193, 268);
			this.listBox1.TabIndex = 14;
			this.button12.Location = new global::System.Drawing.Point(424, 343);
			this.button12.Name = "button12";
			this.button12.Size = new global::System.Drawing.Size(75, 23);
			this.button12.TabIndex = 15;
			this.button12.Text = "清除";
			this.button12.UseVisualStyleBackColor = true;
			this.button12.Click += new global::System.EventHandler(this.button12_Click);
			this.button13.Location = new global::System.Drawing.Point(59, 450);
			this.button13.Name = "button13";
			this.button13.Size = new global::System.Drawing.Size(131, 23);
			this.button13.TabIndex = 12;
			this.button13.Text = "数据测试保存";
			this.button13.UseVisualStyleBackColor = true;
			this.button13.Click += new global::System.EventHandler(this.button13_Click);
			this.button14.Location = new global::System.Drawing.Point(59, 599);
			this.button14.Name = "button14";
			this.button14.Size = new global::System.Drawing.Size(131, 23);
			this.button14.TabIndex = 13;
			this.button14.Text = "执行SQL";
			this.button14.UseVisualStyleBackColor = true;
			this.button14.Click += new global::System.EventHandler(this.button14_Click);
			this.button15.Location = new global::System.Drawing.Point(59, 567);
			this.button15.Name = "button15";
			this.button15.Size = new global::System.Drawing.Size(131, 23);
			this.button15.TabIndex = 16;
			this.button15.Text = "读流2";
			this.button15.UseVisualStyleBackColor = true;
			this.button15.Click += new global::System.EventHandler(this.button15_Click);
			this.button16.Location = new global::System.Drawing.Point(59, 508);
			this.button16.Name = "button16";
			this.button16.Size = new global::System.Drawing.Size(131, 23);
			this.button16.TabIndex = 17;
			this.button16.Text = "数据获取";
			this.button16.UseVisualStyleBackColor = true;
			this.button16.Click += new global::System.EventHandler(this.button16_Click);
			this.button17.Location = new global::System.Drawing.Point(522, 561);
			this.button17.Name = "button17";
			this.button17.Size = new global::System.Drawing.Size(131, 23);
			this.button17.TabIndex = 17;
			this.button17.Text = "建立连接";
			this.button17.UseVisualStyleBackColor = true;
			this.button17.Click += new global::System.EventHandler(this.button17_Click);
			this.button18.Location = new global::System.Drawing.Point(659, 561);
			this.button18.Name = "button18";
			this.button18.Size = new global::System.Drawing.Size(131, 23);
			this.button18.TabIndex = 17;
			this.button18.Text = "数据获取";
			this.button18.UseVisualStyleBackColor = true;
			this.button18.Click += new global::System.EventHandler(this.button18_Click);
			this.button19.Location = new global::System.Drawing.Point(796, 561);
			this.button19.Name = "button19";
			this.button19.Size = new global::System.Drawing.Size(131, 23);
			this.button19.TabIndex = 17;
			this.button19.Text = "数据获取";
			this.button19.UseVisualStyleBackColor = true;
			this.button19.Click += new global::System.EventHandler(this.button19_Click);
			this.button20.Location = new global::System.Drawing.Point(522, 590);
			this.button20.Name = "button20";
			this.button20.Size = new global::System.Drawing.Size(131, 23);
			this.button20.TabIndex = 17;
			this.button20.Text = "建立连接";
			this.button20.UseVisualStyleBackColor = true;
			this.button20.Click += new global::System.EventHandler(this.button20_Click);
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new global::System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new global::System.Drawing.Size(983, 699);
			this.tabControl1.TabIndex = 18;
			this.tabPage1.Controls.Add(this.btn_ExecSQL);
			this.tabPage1.Controls.Add(this.btn_TestOneBlob);
			this.tabPage1.Controls.Add(this.button16);
			this.tabPage1.Controls.Add(this.button19);
			this.tabPage1.Controls.Add(this.button15);
			this.tabPage1.Controls.Add(this.btn_MuchBLOB);
			this.tabPage1.Controls.Add(this.listBox1);
			this.tabPage1.Controls.Add(this.button18);
			this.tabPage1.Controls.Add(this.button14);
			this.tabPage1.Controls.Add(this.button2);
			this.tabPage1.Controls.Add(this.button11);
			this.tabPage1.Controls.Add(this.button20);
			this.tabPage1.Controls.Add(this.button13);
			this.tabPage1.Controls.Add(this.btn_BLOBCLOB);
			this.tabPage1.Controls.Add(this.button10);
			this.tabPage1.Controls.Add(this.button17);
			this.tabPage1.Controls.Add(this.pictureBox1);
			this.tabPage1.Controls.Add(this.btn_TestOneCLOB);
			this.tabPage1.Controls.Add(this.button1);
			this.tabPage1.Controls.Add(this.btn_OneBlobAdd);
			this.tabPage1.Controls.Add(this.dataGrid_Test);
			this.tabPage1.Controls.Add(this.button9);
			this.tabPage1.Controls.Add(this.button12);
			this.tabPage1.Controls.Add(this.btn_OneBlobSave);
			this.tabPage1.Controls.Add(this.button8);
			this.tabPage1.Controls.Add(this.pictureBox2);
			this.tabPage1.Controls.Add(this.button3);
			this.tabPage1.Controls.Add(this.button4);
			this.tabPage1.Controls.Add(this.button5);
			this.tabPage1.Controls.Add(this.richTextBox1);
			this.tabPage1.Controls.Add(this.button6);
			this.tabPage1.Controls.Add(this.button7);
			this.tabPage1.Location = new global::System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new global::System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new global::System.Drawing.Size(975, 674);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			this.btn_ExecSQL.Location = new global::System.Drawing.Point(659, 590);
			this.btn_ExecSQL.Name = "btn_ExecSQL";
			this.btn_ExecSQL.Size = new global::System.Drawing.Size(131, 23);
			this.btn_ExecSQL.TabIndex = 18;
			this.btn_ExecSQL.Text = "执行SQL语句";
			this.btn_ExecSQL.UseVisualStyleBackColor = true;
			this.btn_ExecSQL.Click += new global::System.EventHandler(this.btn_ExecSQL_Click);
			this.tabPage2.Controls.Add(this.button28);
			this.tabPage2.Controls.Add(this.button27);
			this.tabPage2.Controls.Add(this.button26);
			this.tabPage2.Controls.Add(this.button25);
			this.tabPage2.Controls.Add(this.button24);
			this.tabPage2.Controls.Add(this.button23);
			this.tabPage2.Controls.Add(this.button22);
			this.tabPage2.Controls.Add(this.button21);
			this.tabPage2.Controls.Add(this.back_DataGridView3);
			this.tabPage2.Controls.Add(this.back_DataGridView2);
			this.tabPage2.Controls.Add(this.back_DataGridView1);
			this.tabPage2.Location = new global::System.Drawing.Point(4, 21);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new global::System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new global::System.Drawing.Size(975, 674);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			this.button28.Location = new global::System.Drawing.Point(261, 380);
			this.button28.Name = "button28";
			this.button28.Size = new global::System.Drawing.Size(235, 23);
			this.button28.TabIndex = 10;
			this.button28.Text = "测试参数置换2";
			this.button28.UseVisualStyleBackColor = true;
			this.button28.Click += new global::System.EventHandler(this.button28_Click);
			this.button27.Location = new global::System.Drawing.Point(261, 349);
			this.button27.Name = "button27";
			this.button27.Size = new global::System.Drawing.Size(235, 23);
			this.button27.TabIndex = 10;
			this.button27.Text = "测试参数置换";
			this.button27.UseVisualStyleBackColor = true;
			this.button27.Click += new global::System.EventHandler(this.button27_Click);
			this.button26.Location = new global::System.Drawing.Point(19, 449);
			this.button26.Name = "button26";
			this.button26.Size = new global::System.Drawing.Size(156, 23);
			this.button26.TabIndex = 9;
			this.button26.Text = "错误SQL调试";
			this.button26.UseVisualStyleBackColor = true;
			this.button26.Click += new global::System.EventHandler(this.button26_Click);
			this.button25.Location = new global::System.Drawing.Point(19, 419);
			this.button25.Name = "button25";
			this.button25.Size = new global::System.Drawing.Size(156, 23);
			this.button25.TabIndex = 8;
			this.button25.Text = "测试SQL置换";
			this.button25.UseVisualStyleBackColor = true;
			this.button25.Click += new global::System.EventHandler(this.button25_Click);
			this.button24.Location = new global::System.Drawing.Point(19, 380);
			this.button24.Name = "button24";
			this.button24.Size = new global::System.Drawing.Size(156, 23);
			this.button24.TabIndex = 7;
			this.button24.Text = "读取错误数据文件测试";
			this.button24.UseVisualStyleBackColor = true;
			this.button24.Click += new global::System.EventHandler(this.button24_Click);
			this.button23.Location = new global::System.Drawing.Point(100, 349);
			this.button23.Name = "button23";
			this.button23.Size = new global::System.Drawing.Size(75, 23);
			this.button23.TabIndex = 6;
			this.button23.Text = "调错2";
			this.button23.UseVisualStyleBackColor = true;
			this.button23.Click += new global::System.EventHandler(this.button23_Click);
			this.button22.Location = new global::System.Drawing.Point(19, 350);
			this.button22.Name = "button22";
			this.button22.Size = new global::System.Drawing.Size(75, 23);
			this.button22.TabIndex = 6;
			this.button22.Text = "调错";
			this.button22.UseVisualStyleBackColor = true;
			this.button22.Click += new global::System.EventHandler(this.button22_Click);
			this.button21.Location = new global::System.Drawing.Point(19, 35);
			this.button21.Name = "button21";
			this.button21.Size = new global::System.Drawing.Size(75, 23);
			this.button21.TabIndex = 5;
			this.button21.Text = "获取数据";
			this.button21.UseVisualStyleBackColor = true;
			this.button21.Click += new global::System.EventHandler(this.button21_Click);
			this.back_DataGridView3.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.back_DataGridView3.Location = new global::System.Drawing.Point(502, 64);
			this.back_DataGridView3.Name = "back_DataGridView3";
			this.back_DataGridView3.RowTemplate.Height = 23;
			this.back_DataGridView3.Size = new global::System.Drawing.Size(237, 279);
			this.back_DataGridView3.TabIndex = 4;
			this.back_DataGridView2.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.back_DataGridView2.Location = new global::System.Drawing.Point(261, 64);
			this.back_DataGridView2.Name = "back_DataGridView2";
			this.back_DataGridView2.RowTemplate.Height = 23;
			this.back_DataGridView2.Size = new global::System.Drawing.Size(235, 279);
			this.back_DataGridView2.TabIndex = 3;
			this.back_DataGridView1.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.back_DataGridView1.Location = new global::System.Drawing.Point(19, 64);
			this.back_DataGridView1.Name = "back_DataGridView1";
			this.back_DataGridView1.RowTemplate.Height = 23;
			this.back_DataGridView1.Size = new global::System.Drawing.Size(236, 279);
			this.back_DataGridView1.TabIndex = 2;
			this.tabPage3.Controls.Add(this.button29);
			this.tabPage3.Controls.Add(this.dataGridView1);
			this.tabPage3.Location = new global::System.Drawing.Point(4, 21);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new global::System.Windows.Forms.Padding(3);
			this.tabPage3.Size = new global::System.Drawing.Size(975, 674);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			this.backgroundWorker1.DoWork += new global::System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
			this.backgroundWorker1.RunWorkerCompleted += new global::System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
			this.backgroundWorker2.DoWork += new global::System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
			this.backgroundWorker2.RunWorkerCompleted += new global::System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
			this.backgroundWorker3.DoWork += new global::System.ComponentModel.DoWorkEventHandler(this.backgroundWorker3_DoWork);
			this.backgroundWorker3.RunWorkerCompleted += new global::System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker3_RunWorkerCompleted);
			this.dataGridView1.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Location = new global::System.Drawing.Point(8, 6);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowTemplate.Height = 23;
			this.dataGridView1.Size = new global::System.Drawing.Size(406, 396);
			this.dataGridView1.TabIndex = 3;
			this.button29.Location = new global::System.Drawing.Point(435, 7);
			this.button29.Name = "button29";
			this.button29.Size = new global::System.Drawing.Size(75, 64);
			this.button29.TabIndex = 4;
			this.button29.Text = "获取指定SQL文件中的SQL";
			this.button29.UseVisualStyleBackColor = true;
			this.button29.Click += new global::System.EventHandler(this.button29_Click);
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new global::System.Drawing.Size(983, 699);
			base.Controls.Add(this.tabControl1);
			base.Name = "TestDisUserClientToAccessOracleForm";
			this.Text = "TestDisUserClientToAccessOracleForm";
			((global::System.ComponentModel.ISupportInitialize)this.dataGrid_Test).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.pictureBox2).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)this.back_DataGridView3).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.back_DataGridView2).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.back_DataGridView1).EndInit();
			this.tabPage3.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)this.dataGridView1).EndInit();
			base.ResumeLayout(false);
		}
        private DBAccessEx dbAccessEx;

        private global::System.Data.DataTable dataTable;

        private int counter;

        private DBAccessEx connDbAccessEx;

        private DBAccessEx secondDbAccessEx;

        private DBAccessEx thirdDbAccessEx;

        private global::System.Data.DataSet dataSet1;

        private global::System.Data.DataSet dataSet2;

        private global::System.Data.DataSet dataSet3;

        private IContainer components;

        private DataGridView dataGrid_Test;

        private Button btn_TestOneBlob;

        private Button btn_TestOneCLOB;

        private Button btn_MuchBLOB;

        private Button btn_BLOBCLOB;

        private Button btn_OneBlobAdd;

        private Button btn_OneBlobSave;

        private Button button1;

        private Button button2;

        private PictureBox pictureBox1;

        private PictureBox pictureBox2;

        private Button button3;

        private Button button4;

        private Button button5;

        private Button button6;

        private Button button7;

        private Button button8;

        private Button button9;

        private RichTextBox richTextBox1;

        private Button button10;

        private Button button11;

        private ListBox listBox1;

        private Button button12;

        private Button button13;

        private Button button14;

        private Button button15;

        private Button button16;

        private Button button17;

        private Button button18;

        private Button button19;

        private Button button20;

        private TabControl tabControl1;

        private TabPage tabPage1;

        private TabPage tabPage2;

        private Button button21;

        private DataGridView back_DataGridView3;

        private DataGridView back_DataGridView2;

        private DataGridView back_DataGridView1;

        private BackgroundWorker backgroundWorker1;

        private BackgroundWorker backgroundWorker2;

        private BackgroundWorker backgroundWorker3;

        private Button button22;

        private Button button23;

        private Button button24;

        private Button button25;

        private Button button26;

        private Button button27;

        private Button btn_ExecSQL;

        private TabPage tabPage3;

        private Button button28;

        private Button button29;


		private DataGridView dataGridView1;
	}
}
