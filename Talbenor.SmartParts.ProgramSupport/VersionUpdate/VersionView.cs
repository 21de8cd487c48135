/*
 * A version-check view built from a DevExpress user control. Once loaded in a form, it hands
 * itself to its injected presenter, calls OnViewReady, then attaches the link and button handlers.
 * ShowNewVersion and ShowNoVersionUpdateNeeded switch the download button's visibility and the
 * message text. Both the link and the button open an address from Config and then close the
 * hosting form.
 */
using System;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using DevExpress.XtraEditors;
using Microsoft.Practices.CompositeUI.EventBroker;
using Talbenor.Common.Configuration;
using Talbenor.Domain.Files;
using Talbenor.SmartParts.ProgramSupport.VersionUpdate;
using Talbenor.Common.Tools;

namespace Talbenor.SmartParts.ProgramSupport.VersionUpdate
{
    /// <summary>
    /// User Control that implements a view of the Update Check module.
    /// </summary>
    [SmartPart]
    public class VersionView : DevExpress.XtraEditors.XtraUserControl, IVersion
    {
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraEditors.LabelControl lblInfo;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraEditors.HyperLinkEdit hlGetAll;
        private DevExpress.XtraEditors.SimpleButton btnDownload;

        private VersionPresenter _VersionPresenter;

        /// <summary>
        /// CreateNew gives each view its own presenter.
        /// </summary>
        [CreateNew]
        public VersionPresenter VersionPresenter
        {
            get { return _VersionPresenter; }
            set { _VersionPresenter = value; }
        }
        private VersionCheckerWorkItem _workItem;
        /// <summary>
        /// Dependency supplies the existing VersionCheckerWorkItem, whose PopWindow and SmartParts
        /// the download button uses.
        /// </summary>
        [Dependency]
        public VersionCheckerWorkItem WorkItem
        {
            get { return _workItem; }
            set { _workItem = value; }
        }

        /// <summary>
        /// Stays null unless designer components are added, which is why Dispose checks it before
        /// disposing.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only the controls exist after this; the injected presenter and work item are set later,
        /// before OnLoad.
        /// </summary>
        public VersionView() { InitializeComponent(); }

        /// <summary>
        /// The presenter is wired here rather than in the constructor, because the injected
        /// properties are set only after construction.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {           
            // The presenter receives the view before OnViewReady runs, so it has a view once it is
            // told the view is ready.
            VersionPresenter.View = this;            
            VersionPresenter.OnViewReady();
            // Handlers are attached only after the presenter is ready, so no click reaches a view
            // whose presenter has not been set up.
            WireUpCommands();
            // FindForm needs the view to be hosted in a form by now. Pressing Esc clicks
            // btnDownload, which opens the program download page.
            this.FindForm().CancelButton = btnDownload;
        }

        private void WireUpCommands()
        {
            // Opens the general download address, then closes the hosting form.
            this.hlGetAll.Click += delegate
            {                
                GeneralTools.InternetRun(Config.DownloadURL);
                // This closes the whole hosting form, not just this control.
                this.Close();
            };
            this.btnDownload.Click += new EventHandler(btnDownload_Click);
        }

        /// <summary>
        /// Opens the program download address, then closes the hosting form and takes this view out
        /// of the work item's window workspace.
        /// </summary>
        void btnDownload_Click(object sender, EventArgs e)
        {
             GeneralTools.InternetRun(Config.DownloadAppURL);
             this.Close();
             // The view is hidden in the window workspace before it leaves SmartParts, and the
             // window is closed last.
             WorkItem.PopWindow.Hide(this);
             WorkItem.SmartParts.Remove(this);
             WorkItem.PopWindow.Close(this);
             // This Close looks up the form again and does nothing if the view is no longer in a
             // form.
             this.Close();
        }                

        /// <summary>
        /// Closes the hosting form, and does nothing when the view is not in a form.
        /// </summary>
        public void Close()
        {
            // FindForm walks up the parent chain and returns null when no form hosts the view.
            Form frm = this.FindForm();
            if (frm != null)
                frm.Close();
        }


        public void ShowNewVersion()
        {
            // The button shows only in this state. ShowNoVersionUpdateNeeded hides it again, so
            // the two calls can alternate.
            btnDownload.Visible = true;
            // lblInfo allows HTML strings, so the <b> tags show as bold.
            lblInfo.Text = "<b>New Version is available!!!</b>. Click the download button to get it today.";
        }

        public void ShowNoVersionUpdateNeeded()
        {
            btnDownload.Visible = false;
            lblInfo.Text = "<b>You are up to date</b>. No new versions are available at this time.";
        }

        /// <summary>
        /// Any exception thrown during disposal is swallowed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {            
                // The try also covers base.Dispose, so a failure there is swallowed as well.
                try
                {
                    if (disposing)
                    {
                        if (components != null)
                        {
                            components.Dispose();
                        }
                    }
                    base.Dispose(disposing);
                }
                catch { }
            
        }

        /// <summary>
        /// Sizes, positions and captions set through ApplyResources come from this view's resource
        /// file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VersionView));
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.lblInfo = new DevExpress.XtraEditors.LabelControl();
            this.hlGetAll = new DevExpress.XtraEditors.HyperLinkEdit();
            this.btnDownload = new DevExpress.XtraEditors.SimpleButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.hlGetAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AccessibleDescription = null;
            this.lblTitle.AccessibleName = null;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Name = "lblTitle";
            // 
            // lblInfo
            // 
            this.lblInfo.AccessibleDescription = null;
            this.lblInfo.AccessibleName = null;
            this.lblInfo.AllowHtmlString = true;
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.Appearance.Options.UseTextOptions = true;
            this.lblInfo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.lblInfo.AutoEllipsis = true;
            this.lblInfo.Name = "lblInfo";
            // 
            // hlGetAll
            // 
            resources.ApplyResources(this.hlGetAll, "hlGetAll");
            this.hlGetAll.BackgroundImage = null;
            this.hlGetAll.Name = "hlGetAll";
            this.hlGetAll.Properties.AccessibleDescription = null;
            this.hlGetAll.Properties.AccessibleName = null;
            this.hlGetAll.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.hlGetAll.Properties.Appearance.Options.UseBackColor = true;
            this.hlGetAll.Properties.AutoHeight = ((bool)(resources.GetObject("hlGetAll.Properties.AutoHeight")));
            this.hlGetAll.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hlGetAll.Properties.Caption = resources.GetString("hlGetAll.Properties.Caption");
            this.hlGetAll.Properties.Image = global::Talbenor.SmartParts.ProgramSupport.Properties.Resources.Web;
            this.hlGetAll.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("hlGetAll.Properties.Mask.AutoComplete")));
            this.hlGetAll.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("hlGetAll.Properties.Mask.BeepOnError")));
            this.hlGetAll.Properties.Mask.EditMask = resources.GetString("hlGetAll.Properties.Mask.EditMask");
            this.hlGetAll.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("hlGetAll.Properties.Mask.IgnoreMaskBlank")));
            this.hlGetAll.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("hlGetAll.Properties.Mask.MaskType")));
            this.hlGetAll.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("hlGetAll.Properties.Mask.PlaceHolder")));
            this.hlGetAll.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("hlGetAll.Properties.Mask.SaveLiteral")));
            this.hlGetAll.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("hlGetAll.Properties.Mask.ShowPlaceHolders")));
            this.hlGetAll.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("hlGetAll.Properties.Mask.UseMaskAsDisplayFormat")));
            this.hlGetAll.Tag = "";
            // 
            // btnDownload
            // 
            this.btnDownload.AccessibleDescription = null;
            this.btnDownload.AccessibleName = null;
            resources.ApplyResources(this.btnDownload, "btnDownload");
            this.btnDownload.BackgroundImage = null;
            this.btnDownload.Name = "btnDownload";
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Font = null;
            this.pictureBox1.Image = global::Talbenor.SmartParts.ProgramSupport.Properties.Resources.download;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // VersionView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.hlGetAll);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblTitle);
            this.Name = "VersionView";
            ((System.ComponentModel.ISupportInitialize)(this.hlGetAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
