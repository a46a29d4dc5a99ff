/*
 * A borderless, always-on-top window that stays off the taskbar and is filled by one details-view
 * ListView. It has three columns and full-row selection, with small icons from an ImageList loaded
 * from the form's resources. The list is public, so other code fills and reads it. Dispose
 * releases the components container, which owns the image list.
 */
namespace TeldeZa
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Runtime.CompilerServices;


	public class FilterForm : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components;
		public System.Windows.Forms.ListView listView_Info;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private ImageList imageList1;

		public FilterForm()
		{
			//
			// Required for Windows Form Designer support
			//
			this.components = null;
             // Builds every control; the list is only usable after this runs.
             InitializeComponent();
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on an explicit Dispose, not during finalization.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TeldeZa.FilterForm));
            this.listView_Info = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // listView_Info
            // 
            this.listView_Info.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listView_Info.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                        this.columnHeader1,
                        this.columnHeader2,
                        this.columnHeader3});
            this.listView_Info.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_Info.FullRowSelect = true;
            this.listView_Info.Location = new System.Drawing.Point(0, 0);
            this.listView_Info.Margin = new System.Windows.Forms.Padding(0);
            this.listView_Info.Name = "listView_Info";
            this.listView_Info.ShowItemToolTips = true;
            this.listView_Info.Size = new System.Drawing.Size(502, 234);
            this.listView_Info.SmallImageList = this.imageList1;
            this.listView_Info.TabIndex = 4;
            this.listView_Info.UseCompatibleStateImageBehavior = false;
            this.listView_Info.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 139;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 106;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.White;
            this.imageList1.Images.SetKeyName(0, "1.bmp");
            // 
            // FilterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 234);
            this.Controls.Add(this.listView_Info);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FilterForm";
            this.ShowInTaskbar = false;
            this.Text = "FilterForm";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
        #endregion

	}
}
