/*
 * Edits the database-write settings held in TaskConfigStructInfo.TaskDBAdvanceConfig through a
 * panel of numeric boxes, a multithreading check box and four radio buttons that choose the update
 * method. InitUI copies the stored settings into the controls, and UpdateData copies the control
 * values back into the same object. The constructor's InitializeComponent must run first, since
 * both methods read or write controls that it creates.
 */
using ETLWebInterface;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SyveNia
{
	public class UCTaskDBUpdateModle : UCBaseGuideControl
	{
		private IContainer components;

		private RadioButton radDeleteAndInsert;

		private RadioButton radDataSetNormal;

		private GroupBox groupBox7;

		private NumericUpDown numThreadCount;

		private Label labThreadCount;

		private NumericUpDown numPageCount;

		private Label label7;

		private CheckBox chkEnThread;

		private CheckBox checkBox2;

		private RadioButton radParseSQLNormal;

		private NumericUpDown numTransComitCount;

		private Label label1;

		public RadioButton radForceInsert;

		public GroupBox grpDataUpdate;

		private NumericUpDown numBlobPageCount;

		private Label label2;

		private GroupBox groupBox1;

		private Label label4;

		private NumericUpDown numTableErrLogLimite;

		private Label label5;

		private Label label3;

		private NumericUpDown numBufferRead;

		private Label label6;

		private CheckBox checkBox1;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UCTaskDBUpdateModle()
		{
			components = null;
			InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void InitUI()
		{
			// Each stored value must lie within its control's Minimum and Maximum, or the
			// NumericUpDown Value setter throws. For example, PageCount must be between 10 and
			// 10000, and TableBufferReadCount between 10000 and 150000.
			numPageCount.Value = TaskConfigStructInfo.TaskDBAdvanceConfig.PageCount;
			chkEnThread.Checked = TaskConfigStructInfo.TaskDBAdvanceConfig.EnThread;
			numBlobPageCount.Value = TaskConfigStructInfo.TaskDBAdvanceConfig.BlobPageCount;
			numThreadCount.Value = TaskConfigStructInfo.TaskDBAdvanceConfig.ThreadCount;
			numTransComitCount.Value = TaskConfigStructInfo.TaskDBAdvanceConfig.TransComitCount;
			numBufferRead.Value = TaskConfigStructInfo.TaskDBAdvanceConfig.TableBufferReadCount;
			// An update type other than these four checks no radio here, so the designer default,
			// radParseSQLNormal, stays selected.
			switch (TaskConfigStructInfo.TaskDBAdvanceConfig.TaskDBUpdateType)
			{
			case DBUpdateType.ETLDataSetNormal:
				radDataSetNormal.Checked = true;
				break;
			case DBUpdateType.ParseSQLNormal:
				radParseSQLNormal.Checked = true;
				break;
			case DBUpdateType.ForceInsert:
				radForceInsert.Checked = true;
				break;
			case DBUpdateType.DeleteAndInsert:
				radDeleteAndInsert.Checked = true;
				break;
			}
			// This runs after the stored EnThread value is applied, so a FastDataSource target
			// always ends with multithreading off and locked. Clearing the check box raises
			// CheckedChanged, which also disables the thread-count controls.
			if (TaskConfigStructInfo.TaskDBTargetConfig.CurDataTargetType == DataSourceType.FastDataSource)
			{
				chkEnThread.Checked = false;
				chkEnThread.Enabled = false;
			}
			numTableErrLogLimite.Value = TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void UpdateData()
		{
			TaskConfigStructInfo.TaskDBAdvanceConfig.PageCount = (int)numPageCount.Value;
			TaskConfigStructInfo.TaskDBAdvanceConfig.EnThread = chkEnThread.Checked;
			TaskConfigStructInfo.TaskDBAdvanceConfig.ThreadCount = (int)numThreadCount.Value;
			TaskConfigStructInfo.TaskDBAdvanceConfig.BlobPageCount = (int)numBlobPageCount.Value;
			TaskConfigStructInfo.TaskDBAdvanceConfig.TransComitCount = (int)numTransComitCount.Value;
			TaskConfigStructInfo.TaskDBAdvanceConfig.TableBufferReadCount = (int)numBufferRead.Value;
			// The four radios share grpDataUpdate, so normally exactly one is checked. If none is
			// checked, TaskDBUpdateType keeps its previous value.
			if (radDataSetNormal.Checked)
			{
				TaskConfigStructInfo.TaskDBAdvanceConfig.TaskDBUpdateType = DBUpdateType.ETLDataSetNormal;
			}
			else if (radParseSQLNormal.Checked)
			{
				TaskConfigStructInfo.TaskDBAdvanceConfig.TaskDBUpdateType = DBUpdateType.ParseSQLNormal;
			}
			else if (radForceInsert.Checked)
			{
				TaskConfigStructInfo.TaskDBAdvanceConfig.TaskDBUpdateType = DBUpdateType.ForceInsert;
			}
			else if (radDeleteAndInsert.Checked)
			{
				TaskConfigStructInfo.TaskDBAdvanceConfig.TaskDBUpdateType = DBUpdateType.DeleteAndInsert;
			}
			TaskConfigStructInfo.TaskDBAdvanceConfig.TableErrLogLimite = (int)numTableErrLogLimite.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Check()
		{
			// Any combination of control values passes, because the NumericUpDown ranges already
			// bound the numbers.
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void chkEnThread_CheckedChanged(object sender, EventArgs e)
		{
			// The thread-count label and box are usable only while multithreading is enabled. The
			// handler always reads chkEnThread, whichever check box raised the event.
			if (chkEnThread.Checked)
			{
				labThreadCount.Enabled = true;
				numThreadCount.Enabled = true;
			}
			else
			{
				labThreadCount.Enabled = false;
				numThreadCount.Enabled = false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The values set here, such as 3000 per page and 5 threads, are what the controls show
		/// until InitUI overwrites them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			grpDataUpdate = new GroupBox();
			radDeleteAndInsert = new RadioButton();
			radParseSQLNormal = new RadioButton();
			radDataSetNormal = new RadioButton();
			radForceInsert = new RadioButton();
			groupBox7 = new GroupBox();
			numTransComitCount = new NumericUpDown();
			numThreadCount = new NumericUpDown();
			label1 = new Label();
			labThreadCount = new Label();
			numBlobPageCount = new NumericUpDown();
			numPageCount = new NumericUpDown();
			label2 = new Label();
			label7 = new Label();
			chkEnThread = new CheckBox();
			checkBox2 = new CheckBox();
			groupBox1 = new GroupBox();
			label4 = new Label();
			numTableErrLogLimite = new NumericUpDown();
			label5 = new Label();
			label3 = new Label();
			checkBox1 = new CheckBox();
			label6 = new Label();
			numBufferRead = new NumericUpDown();
			grpDataUpdate.SuspendLayout();
			groupBox7.SuspendLayout();
			numTransComitCount.BeginInit();
			numThreadCount.BeginInit();
			numBlobPageCount.BeginInit();
			numPageCount.BeginInit();
			groupBox1.SuspendLayout();
			numTableErrLogLimite.BeginInit();
			numBufferRead.BeginInit();
			SuspendLayout();
			grpDataUpdate.Controls.Add(radDeleteAndInsert);
			grpDataUpdate.Controls.Add(radParseSQLNormal);
			grpDataUpdate.Controls.Add(radDataSetNormal);
			grpDataUpdate.Controls.Add(radForceInsert);
			grpDataUpdate.Location = new Point(12, 223);
			grpDataUpdate.Name = "grpDataUpdate";
			grpDataUpdate.Size = new Size(283, 122);
			grpDataUpdate.TabIndex = 2;
			grpDataUpdate.TabStop = false;
			grpDataUpdate.Text = " 更新数据判断方式 (高级) ";
			radDeleteAndInsert.AutoSize = true;
			radDeleteAndInsert.Location = new Point(23, 92);
			radDeleteAndInsert.Name = "radDeleteAndInsert";
			radDeleteAndInsert.Size = new Size(191, 16);
			radDeleteAndInsert.TabIndex = 0;
			radDeleteAndInsert.Text = "根据旧数据判断(删除并插入)";
			radDeleteAndInsert.UseVisualStyleBackColor = true;
			radParseSQLNormal.AutoSize = true;
			radParseSQLNormal.Checked = true;
			radParseSQLNormal.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
			radParseSQLNormal.ForeColor = Color.RoyalBlue;
			radParseSQLNormal.Location = new Point(23, 44);
			radParseSQLNormal.Name = "radParseSQLNormal";
			radParseSQLNormal.Size = new Size(179, 16);
			radParseSQLNormal.TabIndex = 0;
			radParseSQLNormal.TabStop = true;
			radParseSQLNormal.Text = "普通Update语句方式(推荐)";
			radParseSQLNormal.UseVisualStyleBackColor = true;
			radDataSetNormal.AutoSize = true;
			radDataSetNormal.Location = new Point(23, 20);
			radDataSetNormal.Name = "radDataSetNormal";
			radDataSetNormal.Size = new Size(191, 16);
			radDataSetNormal.TabIndex = 0;
			radDataSetNormal.Text = "旧版数据适配器Update方式";
			radDataSetNormal.UseVisualStyleBackColor = true;
			radForceInsert.AutoSize = true;
			radForceInsert.Location = new Point(23, 68);
			radForceInsert.Name = "radForceInsert";
			radForceInsert.Size = new Size(167, 16);
			radForceInsert.TabIndex = 0;
			radForceInsert.Text = "强制插入(慎重：不存在则插)";
			radForceInsert.UseVisualStyleBackColor = true;
			groupBox7.Controls.Add(numBufferRead);
			groupBox7.Controls.Add(numTransComitCount);
			groupBox7.Controls.Add(label6);
			groupBox7.Controls.Add(numThreadCount);
			groupBox7.Controls.Add(label1);
			groupBox7.Controls.Add(labThreadCount);
			groupBox7.Controls.Add(numBlobPageCount);
			groupBox7.Controls.Add(numPageCount);
			groupBox7.Controls.Add(label2);
			groupBox7.Controls.Add(label7);
			groupBox7.Controls.Add(checkBox1);
			groupBox7.Controls.Add(chkEnThread);
			groupBox7.Controls.Add(checkBox2);
			groupBox7.Location = new Point(12, 7);
			groupBox7.Name = "groupBox7";
			groupBox7.Size = new Size(283, 210);
			groupBox7.TabIndex = 3;
			groupBox7.TabStop = false;
			groupBox7.Text = "多线程与缓冲区设置";
			numTransComitCount.Location = new Point(165, 127);
			numTransComitCount.Maximum = new decimal(new int[4]
			{
				100000,
				0,
				0,
				0
			});
			numTransComitCount.Name = "numTransComitCount";
			numTransComitCount.Size = new Size(58, 21);
			numTransComitCount.TabIndex = 2;
			numTransComitCount.Value = new decimal(10000);
			numThreadCount.Location = new Point(165, 102);
			numThreadCount.Name = "numThreadCount";
			numThreadCount.Size = new Size(58, 21);
			numThreadCount.TabIndex = 2;
			numThreadCount.Value = new decimal(new int[4]
			{
				5,
				0,
				0,
				0
			});
			label1.AutoSize = true;
			label1.Location = new Point(40, 132);
			label1.Name = "label1";
			label1.Size = new Size(89, 12);
			label1.TabIndex = 2;
			label1.Text = "单次提交记录数";
			labThreadCount.AutoSize = true;
			labThreadCount.Location = new Point(40, 108);
			labThreadCount.Name = "labThreadCount";
			labThreadCount.Size = new Size(77, 12);
			labThreadCount.TabIndex = 2;
			labThreadCount.Text = "最大线程数:";
			numBlobPageCount.Location = new Point(165, 60);
			numBlobPageCount.Maximum = new decimal(new int[4]
			{
				3000,
				0,
				0,
				0
			});
			numBlobPageCount.Minimum = new decimal(new int[4]
			{
				1,
				0,
				0,
				0
			});
			numBlobPageCount.Name = "numBlobPageCount";
			numBlobPageCount.Size = new Size(58, 21);
			numBlobPageCount.TabIndex = 2;
			numBlobPageCount.Value = new decimal(new int[4]
			{
				200,
				0,
				0,
				0
			});
			numPageCount.Location = new Point(165, 37);
			numPageCount.Maximum = new decimal(new int[4]
			{
				10000,
				0,
				0,
				0
			});
			numPageCount.Minimum = new decimal(new int[4]
			{
				10,
				0,
				0,
				0
			});
			numPageCount.Name = "numPageCount";
			numPageCount.Size = new Size(58, 21);
			numPageCount.TabIndex = 2;
			numPageCount.Value = new decimal(new int[4]
			{
				3000,
				0,
				0,
				0
			});
			label2.AutoSize = true;
			label2.Location = new Point(40, 63);
			label2.Name = "label2";
			label2.Size = new Size(101, 12);
			label2.TabIndex = 2;
			label2.Text = "Blob字段页大小:";
			label7.AutoSize = true;
			label7.Location = new Point(40, 41);
			label7.Name = "label7";
			label7.Size = new Size(101, 12);
			label7.TabIndex = 2;
			label7.Text = "每次更新记录数:";
			chkEnThread.AutoSize = true;
			chkEnThread.Checked = true;
			chkEnThread.CheckState = CheckState.Checked;
			chkEnThread.Location = new Point(23, 83);
			chkEnThread.Name = "chkEnThread";
			chkEnThread.Size = new Size(108, 16);
			chkEnThread.TabIndex = 2;
			chkEnThread.Text = "是否启用多线程";
			chkEnThread.UseVisualStyleBackColor = true;
			chkEnThread.CheckedChanged += chkEnThread_CheckedChanged;
			checkBox2.AutoSize = true;
			checkBox2.Checked = true;
			checkBox2.CheckState = CheckState.Checked;
			checkBox2.Enabled = false;
			checkBox2.Location = new Point(23, 20);
			checkBox2.Name = "checkBox2";
			checkBox2.Size = new Size(120, 16);
			checkBox2.TabIndex = 2;
			checkBox2.Text = "是否比较表结构(&S)";
			checkBox2.UseVisualStyleBackColor = true;
			groupBox1.Controls.Add(label4);
			groupBox1.Controls.Add(numTableErrLogLimite);
			groupBox1.Controls.Add(label5);
			groupBox1.Controls.Add(label3);
			groupBox1.Location = new Point(12, 352);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new Size(283, 105);
			groupBox1.TabIndex = 4;
			groupBox1.TabStop = false;
			groupBox1.Text = "表错误处理设置";
			label4.AutoSize = true;
			label4.ForeColor = Color.Red;
			label4.Location = new Point(21, 53);
			label4.Name = "label4";
			label4.Size = new Size(257, 36);
			label4.TabIndex = 3;
			label4.Text = "当写入目标库出错是, 该出错日志会记录到目标库指定日志表中。当记录数超过该设定值时, 不再进行出错日志的记录。";
			numTableErrLogLimite.Increment = new decimal(new int[4]);
			numTableErrLogLimite.Location = new Point(165, 23);
			numTableErrLogLimite.Maximum = new decimal(new int[4]
			{
				10000,
				0,
				0,
				0
			});
			numTableErrLogLimite.Name = "numTableErrLogLimite";
			numTableErrLogLimite.Size = new Size(58, 21);
			numTableErrLogLimite.TabIndex = 2;
			numTableErrLogLimite.Value = new decimal(new int[4]
			{
				200,
				0,
				0,
				0
			});
			label5.AutoSize = true;
			label5.Location = new Point(229, 27);
			label5.Name = "label5";
			label5.Size = new Size(17, 12);
			label5.TabIndex = 2;
			label5.Text = "条";
			label3.AutoSize = true;
			label3.Location = new Point(21, 27);
			label3.Name = "label3";
			label3.Size = new Size(137, 12);
			label3.TabIndex = 2;
			label3.Text = "保存目标库出错记录数:";
			checkBox1.AutoSize = true;
			checkBox1.Checked = true;
			checkBox1.CheckState = CheckState.Checked;
			checkBox1.Enabled = false;
			checkBox1.Location = new Point(23, 156);
			checkBox1.Name = "checkBox1";
			checkBox1.Size = new Size(72, 16);
			checkBox1.TabIndex = 2;
			checkBox1.Text = "释放内存";
			checkBox1.UseVisualStyleBackColor = true;
			checkBox1.CheckedChanged += chkEnThread_CheckedChanged;
			label6.AutoSize = true;
			label6.Location = new Point(40, 178);
			label6.Name = "label6";
			label6.Size = new Size(113, 12);
			label6.TabIndex = 2;
			label6.Text = "每次读取表记录数:";
			numBufferRead.Location = new Point(165, 173);
			numBufferRead.Maximum = new decimal(new int[4]
			{
				150000,
				0,
				0,
				0
			});
			numBufferRead.Minimum = new decimal(new int[4]
			{
				10000,
				0,
				0,
				0
			});
			numBufferRead.Name = "numBufferRead";
			numBufferRead.Size = new Size(58, 21);
			numBufferRead.TabIndex = 2;
			numBufferRead.Value = new decimal(new int[4]
			{
				50000,
				0,
				0,
				0
			});
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.White;
			Controls.Add(groupBox1);
			Controls.Add(grpDataUpdate);
			Controls.Add(groupBox7);
			Margin = new Padding(3);
			Name = "UCTaskDBUpdateModle";
			Size = new Size(311, 474);
			grpDataUpdate.ResumeLayout(false);
			grpDataUpdate.PerformLayout();
			groupBox7.ResumeLayout(false);
			groupBox7.PerformLayout();
			numTransComitCount.EndInit();
			numThreadCount.EndInit();
			numBlobPageCount.EndInit();
			numPageCount.EndInit();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			numTableErrLogLimite.EndInit();
			numBufferRead.EndInit();
			ResumeLayout(false);
		}
	}
}
