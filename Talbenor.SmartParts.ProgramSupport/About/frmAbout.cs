/*
 * A fixed-size dialog that shows the program name and the running version, and closes on Close,
 * Enter or Escape.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Talbenor.SmartParts.ProgramSupport.About
{
    /// <summary>
    /// The About dialog: the program's name, its version and a close button.
    /// </summary>
    public class frmAbout : XtraForm
    {
        private LabelControl lblName;
        private LabelControl lblVersion;
        private SimpleButton btnClose;

        public frmAbout()
        {
            InitializeComponent();
            // GetEntryAssembly is null when the process has no managed entry point, so this
            // assembly's version is used instead.
            Assembly asm = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            lblVersion.Text = "Version " + asm.GetName().Version;
        }

        private void InitializeComponent()
        {
            this.lblName = new LabelControl();
            this.lblVersion = new LabelControl();
            this.btnClose = new SimpleButton();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Appearance.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.lblName.Appearance.Options.UseFont = true;
            this.lblName.Location = new Point(20, 20);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Talbenor Explorer";
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new Point(20, 55);
            this.lblVersion.Name = "lblVersion";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.OK;
            this.btnClose.Location = new Point(200, 90);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(80, 26);
            this.btnClose.Text = "Close";
            // 
            // frmAbout
            // 
            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(300, 130);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);
        }
    }
}
