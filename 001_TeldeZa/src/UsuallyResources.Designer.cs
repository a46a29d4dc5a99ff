namespace TeldeZa
{
    public partial class UsuallyResources : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ImageList imageList_SmallPic;
        public System.Windows.Forms.ImageList imageList_LargePic;

        public UsuallyResources()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UsuallyResources));
            this.imageList_SmallPic = new System.Windows.Forms.ImageList(this.components);
            this.imageList_LargePic = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            
            this.imageList_SmallPic.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_SmallPic.ImageStream")));
            this.imageList_SmallPic.TransparentColor = System.Drawing.Color.White;
            this.imageList_SmallPic.Images.SetKeyName(0, "33.bmp");
            this.imageList_SmallPic.Images.SetKeyName(1, "TreeRoot.bmp");
            this.imageList_SmallPic.Images.SetKeyName(2, "subsys.bmp");
            this.imageList_SmallPic.Images.SetKeyName(3, "FileOpen.bmp");
            this.imageList_SmallPic.Images.SetKeyName(4, "File.bmp");
            this.imageList_SmallPic.Images.SetKeyName(5, "save.bmp");
            this.imageList_SmallPic.Images.SetKeyName(6, "new3.bmp");
            this.imageList_SmallPic.Images.SetKeyName(7, "gg.bmp");
            this.imageList_SmallPic.Images.SetKeyName(8, "tb.bmp");
            this.imageList_SmallPic.Images.SetKeyName(9, "tree-Node2.bmp");
            this.imageList_SmallPic.Images.SetKeyName(10, "FJJ.bmp");
            this.imageList_SmallPic.Images.SetKeyName(11, "ZB.bmp");
            this.imageList_SmallPic.Images.SetKeyName(12, "打开2.bmp");
            this.imageList_SmallPic.Images.SetKeyName(13, "Open.bmp");
            this.imageList_SmallPic.Images.SetKeyName(14, "单位.bmp");
            this.imageList_SmallPic.Images.SetKeyName(15, "a1.bmp");
            this.imageList_SmallPic.Images.SetKeyName(16, "tree-Node4.bmp");
            this.imageList_SmallPic.Images.SetKeyName(17, "unit.bmp");
            this.imageList_SmallPic.Images.SetKeyName(18, "子系统2.bmp");
            this.imageList_SmallPic.Images.SetKeyName(19, "tree-Node5.bmp");
            this.imageList_SmallPic.Images.SetKeyName(20, "New.gif");
            this.imageList_SmallPic.Images.SetKeyName(21, "1.bmp");
            this.imageList_SmallPic.Images.SetKeyName(22, "gg.bmp");
            this.imageList_SmallPic.Images.SetKeyName(23, "PicNews.JPG");
            this.imageList_SmallPic.Images.SetKeyName(24, "22.bmp");
            this.imageList_SmallPic.Images.SetKeyName(25, "tree-Node3.bmp");
            this.imageList_SmallPic.Images.SetKeyName(26, "编辑.bmp");
            this.imageList_SmallPic.Images.SetKeyName(27, "tree-Node.bmp");
            this.imageList_SmallPic.Images.SetKeyName(28, "编辑.bmp");
            this.imageList_SmallPic.Images.SetKeyName(29, "ToolBarRoot.bmp");
            this.imageList_SmallPic.Images.SetKeyName(30, "Word.bmp");
            this.imageList_SmallPic.Images.SetKeyName(31, "excel.bmp");
            this.imageList_SmallPic.Images.SetKeyName(32, "1.bmp");
            this.imageList_SmallPic.Images.SetKeyName(33, "2.bmp");
            this.imageList_SmallPic.Images.SetKeyName(34, "4.bmp");
            this.imageList_SmallPic.Images.SetKeyName(35, "access.bmp");
            this.imageList_SmallPic.Images.SetKeyName(36, "PIC.bmp");
            this.imageList_SmallPic.Images.SetKeyName(37, "5.bmp");
            this.imageList_SmallPic.Images.SetKeyName(38, "rar.bmp");
            this.imageList_SmallPic.Images.SetKeyName(39, "YS.bmp");
            this.imageList_SmallPic.Images.SetKeyName(40, "MSDE.bmp");
            this.imageList_SmallPic.Images.SetKeyName(41, "NetMeeting.bmp");
            this.imageList_SmallPic.Images.SetKeyName(42, "oracle.bmp");
            this.imageList_SmallPic.Images.SetKeyName(43, "Lock.bmp");
            this.imageList_SmallPic.Images.SetKeyName(44, "Test.bmp");
            this.imageList_SmallPic.Images.SetKeyName(45, "更多.bmp");
            this.imageList_SmallPic.Images.SetKeyName(46, "Next.bmp");
            this.imageList_SmallPic.Images.SetKeyName(47, "生成.bmp");
            this.imageList_SmallPic.Images.SetKeyName(48, "注消.bmp");
            this.imageList_SmallPic.Images.SetKeyName(49, "111.bmp");
            this.imageList_SmallPic.Images.SetKeyName(50, "copy.bmp");
            this.imageList_SmallPic.Images.SetKeyName(51, "EXE.bmp");
            this.imageList_SmallPic.Images.SetKeyName(52, "CS.bmp");
            this.imageList_SmallPic.Images.SetKeyName(53, "DB.bmp");
            this.imageList_SmallPic.Images.SetKeyName(54, "fZ.bmp");
            this.imageList_SmallPic.Images.SetKeyName(55, "HS.bmp");
            this.imageList_SmallPic.Images.SetKeyName(56, "LS.bmp");
            this.imageList_SmallPic.Images.SetKeyName(57, "lx.bmp");
            this.imageList_SmallPic.Images.SetKeyName(58, "QQ.bmp");
            this.imageList_SmallPic.Images.SetKeyName(59, "YDY.bmp");
            this.imageList_SmallPic.Images.SetKeyName(60, "zx.bmp");
            this.imageList_SmallPic.Images.SetKeyName(61, "井号选择.bmp");
            this.imageList_SmallPic.Images.SetKeyName(62, "百度.bmp");
            this.imageList_SmallPic.Images.SetKeyName(63, "插入分隔线.bmp");
            this.imageList_SmallPic.Images.SetKeyName(64, "连接失败2.bmp");
            this.imageList_SmallPic.Images.SetKeyName(65, "时钟.bmp");
            this.imageList_SmallPic.Images.SetKeyName(66, "特殊标识2.bmp");
            this.imageList_SmallPic.Images.SetKeyName(67, "下载2.bmp");
            this.imageList_SmallPic.Images.SetKeyName(68, "下载.bmp");
            this.imageList_SmallPic.Images.SetKeyName(69, "子项.bmp");
            this.imageList_SmallPic.Images.SetKeyName(70, "ZK.bmp");
            
            this.imageList_LargePic.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_LargePic.ImageStream")));
            this.imageList_LargePic.TransparentColor = System.Drawing.Color.White;
            this.imageList_LargePic.Images.SetKeyName(0, "computer.bmp");
            this.imageList_LargePic.Images.SetKeyName(1, "sys.ico");
            this.imageList_LargePic.Images.SetKeyName(2, "SubSys.bmp");
            this.imageList_LargePic.Images.SetKeyName(3, "HOME.png");
            this.imageList_LargePic.Images.SetKeyName(4, "子系统2.bmp");
            this.imageList_LargePic.Images.SetKeyName(5, "返回上一层.bmp");
            this.imageList_LargePic.Images.SetKeyName(6, "标签.bmp");
            this.imageList_LargePic.Images.SetKeyName(7, "ff.ico");
            this.imageList_LargePic.Images.SetKeyName(8, "About.bmp");
            this.imageList_LargePic.Images.SetKeyName(9, "Login.bmp");
            this.imageList_LargePic.Images.SetKeyName(10, "Password.bmp");
            this.imageList_LargePic.Images.SetKeyName(11, "fjj.bmp");
            this.imageList_LargePic.Images.SetKeyName(12, "部门.bmp");
            this.imageList_LargePic.Images.SetKeyName(13, "待审2.bmp");
            this.imageList_LargePic.Images.SetKeyName(14, "单位.bmp");
            this.imageList_LargePic.Images.SetKeyName(15, "等待.bmp");
            this.imageList_LargePic.Images.SetKeyName(16, "16.bmp");
            this.imageList_LargePic.Images.SetKeyName(17, "系统.bmp");
            this.imageList_LargePic.Images.SetKeyName(18, "前进.bmp");
            this.imageList_LargePic.Images.SetKeyName(19, "回退.bmp");
            this.imageList_LargePic.Images.SetKeyName(20, "EARTH.png");
            this.imageList_LargePic.Images.SetKeyName(21, "21.bmp");
            this.imageList_LargePic.Images.SetKeyName(22, "22.bmp");
            this.imageList_LargePic.Images.SetKeyName(23, "REFRUSH.png");
            this.imageList_LargePic.Images.SetKeyName(24, "Stop3.bmp");
            this.imageList_LargePic.Images.SetKeyName(25, "STOP.png");
            this.imageList_LargePic.Images.SetKeyName(26, "卸载.ico");
            this.imageList_LargePic.Images.SetKeyName(27, "InitDB.bmp");
            this.imageList_LargePic.Images.SetKeyName(28, "rrrrr.ico");
            this.imageList_LargePic.Images.SetKeyName(29, "sys2.ico");
            this.imageList_LargePic.Images.SetKeyName(30, "sys3.ico");
            this.imageList_LargePic.Images.SetKeyName(31, "sys.ico");
            this.imageList_LargePic.Images.SetKeyName(32, "帮助4.bmp");
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "UsuallyResources";
            this.Text = "Form1";
            this.ResumeLayout(false);
        }
    }
}
