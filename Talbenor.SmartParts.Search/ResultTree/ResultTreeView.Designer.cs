namespace Talbenor.SmartParts.Search.ResultTree
{
    using System.Data;
    using DevExpress.Utils.Frames;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTreeList;
    using Talbenor.CommonUI.Error;
    using Talbenor.SmartParts.Search.Properties;
    using Microsoft.Practices.CompositeUI.SmartParts;
    using Microsoft.Practices.ObjectBuilder;
    using DevExpress.Utils;

    public partial class ResultTreeView
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultTreeView));
            this.tree = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.proBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.lblNoneFound = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton1 = new DevExpress.Utils.Frames.NotePanel();
            ((System.ComponentModel.ISupportInitialize)(this.tree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proBar.Properties)).BeginInit();
            base.SuspendLayout();
            this.tree.AccessibleDescription = null;
            this.tree.AccessibleName = null;
            resources.ApplyResources(this.tree, "tree");
            this.tree.Appearance.SelectedRow.Options.UseBackColor = true;
            this.tree.Appearance.SelectedRow.Options.UseForeColor = true;
            this.tree.BackgroundImage = null;
            this.tree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.treeListColumn2 });
            this.tree.Name = "tree";
            this.tree.OptionsBehavior.Editable = false;
            this.tree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.tree.OptionsView.ShowColumns = false;
            this.tree.OptionsView.ShowFocusedFrame = false;
            this.tree.OptionsView.ShowHorzLines = false;
            this.tree.OptionsView.ShowIndicator = false;
            this.tree.OptionsView.ShowVertLines = false;
            this.tree.SelectImageList = this.imageList;
            this.tree.ToolTipController = this.toolTipController;
            this.tree.GetSelectImage += this.tree_GetSelectImage;
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.AppearanceCell.Font = new System.Drawing.Font("Arial Unicode MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeListColumn2.AppearanceCell.Options.UseFont = true;
            this.treeListColumn2.FieldName = "Title";
            this.treeListColumn2.Name = "treeListColumn2";
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "folder.gif");
            this.imageList.Images.SetKeyName(1, "folder_open.gif");
            this.imageList.Images.SetKeyName(2, "document.png");
            this.imageList.Images.SetKeyName(3, "Book.png");
            this.imageList.Images.SetKeyName(4, "BookOpen.png");
            this.toolTipController.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolTipController.Appearance.Options.UseFont = true;
            this.toolTipController.Rounded = true;
            resources.ApplyResources(this.proBar, "proBar");
            this.proBar.BackgroundImage = null;
            this.proBar.Name = "proBar";
            this.proBar.Properties.AccessibleDescription = null;
            this.proBar.Properties.AccessibleName = null;
            this.proBar.Properties.AutoHeight = (bool)(resources.GetObject("proBar.Properties.AutoHeight"));
            this.proBar.Properties.ShowTitle = true;
            this.lblNoneFound.AccessibleDescription = null;
            this.lblNoneFound.AccessibleName = null;
            resources.ApplyResources(this.lblNoneFound, "lblNoneFound");
            this.lblNoneFound.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblNoneFound.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblNoneFound.Appearance.Image = global::Talbenor.SmartParts.Search.Properties.Resources.Information;
            this.lblNoneFound.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNoneFound.Appearance.Options.UseBackColor = true;
            this.lblNoneFound.Appearance.Options.UseFont = true;
            this.lblNoneFound.Appearance.Options.UseImage = true;
            this.lblNoneFound.Name = "lblNoneFound";
            this.simpleButton1.AccessibleDescription = null;
            this.simpleButton1.AccessibleName = null;
            this.toolTipController.SetAllowHtmlText(this.simpleButton1, (DevExpress.Utils.DefaultBoolean)(resources.GetObject("simpleButton1.AllowHtmlText")));
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.BackgroundImage = null;
            this.simpleButton1.Font = null;
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.TabStop = false;
            this.toolTipController.SetTitle(this.simpleButton1, resources.GetString("simpleButton1.Title"));
            this.toolTipController.SetToolTip(this.simpleButton1, resources.GetString("simpleButton1.ToolTip"));
            this.toolTipController.SetToolTipIconType(this.simpleButton1, (DevExpress.Utils.ToolTipIconType)(resources.GetObject("simpleButton1.ToolTipIconType")));
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.toolTipController.SetAllowHtmlText(this, (DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText")));
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.tree);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.lblNoneFound);
            this.Controls.Add(this.proBar);
            this.Name = "ResultTreeView";
            this.toolTipController.SetTitle(this, resources.GetString("$this.Title"));
            this.toolTipController.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTipController.SetToolTipIconType(this, (DevExpress.Utils.ToolTipIconType)(resources.GetObject("$this.ToolTipIconType")));
            ((System.ComponentModel.ISupportInitialize)(this.tree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proBar.Properties)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private TreeList tree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private System.Windows.Forms.ImageList imageList;
        private MarqueeProgressBarControl proBar;
        private LabelControl lblNoneFound;
        private DevExpress.Utils.ToolTipController toolTipController;
        private NotePanel simpleButton1;
    }
}
