namespace Talbenor.SmartParts.ProgramSupport.USB
{
    partial class USBView
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(USBView));
            this.lblInfo = new DevExpress.XtraEditors.LabelControl();
            this.lblFile = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.cboDrives = new DevExpress.XtraEditors.LookUpEdit();
            this.chkBlockInternet = new DevExpress.XtraEditors.CheckEdit();
            this.pnlControls = new DevExpress.XtraEditors.PanelControl();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.bsDrives = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cboDrives.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBlockInternet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlControls)).BeginInit();
            this.pnlControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDrives)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.AllowHtmlString = true;
            this.lblInfo.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.lblInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInfo.Location = new System.Drawing.Point(10, 10);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(491, 42);
            this.lblInfo.TabIndex = 2;
            this.lblInfo.Text = resources.GetString("lblInfo.Text");
            // 
            // lblFile
            // 
            this.lblFile.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFile.Appearance.Options.UseFont = true;
            this.lblFile.AutoEllipsis = true;
            this.lblFile.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblFile.Location = new System.Drawing.Point(97, 65);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(17, 15);
            this.lblFile.TabIndex = 7;
            this.lblFile.Text = "Idle";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.AutoEllipsis = true;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl2.Location = new System.Drawing.Point(97, 15);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(54, 15);
            this.labelControl2.TabIndex = 9;
            this.labelControl2.Text = "USB Drive:";
            // 
            // cboDrives
            // 
            this.cboDrives.Location = new System.Drawing.Point(157, 13);
            this.cboDrives.Name = "cboDrives";
            this.cboDrives.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboDrives.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 46, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "Description", 60)});
            this.cboDrives.Properties.DataSource = this.bsDrives;
            this.cboDrives.Properties.DisplayMember = "PickName";
            this.cboDrives.Properties.ShowHeader = false;
            this.cboDrives.Properties.ValueMember = "Name";
            this.cboDrives.Size = new System.Drawing.Size(155, 20);
            this.cboDrives.TabIndex = 10;
            // 
            // chkBlockInternet
            // 
            this.chkBlockInternet.EditValue = true;
            this.chkBlockInternet.Location = new System.Drawing.Point(157, 40);
            this.chkBlockInternet.Name = "chkBlockInternet";
            this.chkBlockInternet.Properties.Caption = "Don't access Internet when run from USB.";
            this.chkBlockInternet.Size = new System.Drawing.Size(232, 19);
            this.chkBlockInternet.TabIndex = 11;
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this.chkBlockInternet);
            this.pnlControls.Controls.Add(this.picIcon);
            this.pnlControls.Controls.Add(this.btnCancel);
            this.pnlControls.Controls.Add(this.lblFile);
            this.pnlControls.Controls.Add(this.btnNext);
            this.pnlControls.Controls.Add(this.cboDrives);
            this.pnlControls.Controls.Add(this.labelControl2);
            this.pnlControls.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlControls.Location = new System.Drawing.Point(10, 72);
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new System.Drawing.Size(491, 103);
            this.pnlControls.TabIndex = 13;
            // 
            // picIcon
            // 
            this.picIcon.Image = ((System.Drawing.Image)(resources.GetObject("picIcon.Image")));
            this.picIcon.Location = new System.Drawing.Point(5, 5);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(77, 88);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picIcon.TabIndex = 3;
            this.picIcon.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Enabled = false;
            this.btnCancel.Image = global::Talbenor.SmartParts.ProgramSupport.Properties.Resources.RedX;
            this.btnCancel.Location = new System.Drawing.Point(408, 28);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Stop";
            // 
            // btnNext
            // 
            this.btnNext.Image = global::Talbenor.SmartParts.ProgramSupport.Properties.Resources.Forward;
            this.btnNext.Location = new System.Drawing.Point(408, 57);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(60, 23);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "Start";
            // 
            // bsDrives
            // 
            this.bsDrives.DataSource = typeof(Talbenor.SmartParts.ProgramSupport.USB.DiskInfo.DiskCollection);
            // 
            // USBView
            // 
            this.Controls.Add(this.pnlControls);
            this.Controls.Add(this.lblInfo);
            this.Margin = new System.Windows.Forms.Padding(10);
            this.Name = "USBView";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 10, 15);
            this.Size = new System.Drawing.Size(511, 190);
            ((System.ComponentModel.ISupportInitialize)(this.cboDrives.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBlockInternet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlControls)).EndInit();
            this.pnlControls.ResumeLayout(false);
            this.pnlControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDrives)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblInfo;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private System.Windows.Forms.PictureBox picIcon;
        private DevExpress.XtraEditors.LabelControl lblFile;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LookUpEdit cboDrives;
        private System.Windows.Forms.BindingSource bsDrives;
        private DevExpress.XtraEditors.CheckEdit chkBlockInternet;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.PanelControl pnlControls;
    }
}
