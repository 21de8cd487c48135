namespace Talbenor.SmartParts.Search.QuickSearchPane
{
    partial class QuickSearchView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickSearchView));
            this.btnGo = new DevExpress.XtraEditors.SimpleButton();
            this.mruSearch = new DevExpress.XtraEditors.MRUEdit();
            this.lblEX = new DevExpress.XtraEditors.LabelControl();
            this.hlTip = new DevExpress.XtraEditors.HyperLinkEdit();
            ((System.ComponentModel.ISupportInitialize)(this.mruSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hlTip.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnGo
            // 
            this.btnGo.AccessibleDescription = null;
            this.btnGo.AccessibleName = null;
            resources.ApplyResources(this.btnGo, "btnGo");
            this.btnGo.BackgroundImage = null;
            this.btnGo.Name = "btnGo";
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // mruSearch
            // 
            resources.ApplyResources(this.mruSearch, "mruSearch");
            this.mruSearch.BackgroundImage = null;
            this.mruSearch.Name = "mruSearch";
            this.mruSearch.Properties.AccessibleDescription = null;
            this.mruSearch.Properties.AccessibleName = null;
            this.mruSearch.Properties.Appearance.Font = new System.Drawing.Font("Arial Unicode MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mruSearch.Properties.Appearance.Options.UseFont = true;
            this.mruSearch.Properties.AppearanceDropDown.Font = new System.Drawing.Font("Arial Unicode MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mruSearch.Properties.AppearanceDropDown.Options.UseFont = true;
            this.mruSearch.Properties.AppearanceFocused.Font = new System.Drawing.Font("Arial Unicode MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mruSearch.Properties.AppearanceFocused.Options.UseFont = true;
            this.mruSearch.Properties.AutoHeight = ((bool)(resources.GetObject("mruSearch.Properties.AutoHeight")));
            this.mruSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruSearch.Properties.Buttons"))))});
            this.mruSearch.Properties.DropDownRows = 19;
            this.mruSearch.Properties.HotTrackItems = false;
            this.mruSearch.Properties.ImmediatePopup = false;
            this.mruSearch.Properties.NullText = resources.GetString("mruSearch.Properties.NullText");
            this.mruSearch.Properties.PopupSizeable = true;
            this.mruSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Search_KeyPress);
            // 
            // lblEX
            // 
            this.lblEX.AccessibleDescription = null;
            this.lblEX.AccessibleName = null;
            this.lblEX.AllowHtmlString = true;
            resources.ApplyResources(this.lblEX, "lblEX");
            this.lblEX.Name = "lblEX";
            // 
            // hlTip
            // 
            resources.ApplyResources(this.hlTip, "hlTip");
            this.hlTip.BackgroundImage = null;
            this.hlTip.Name = "hlTip";
            this.hlTip.Properties.AccessibleDescription = null;
            this.hlTip.Properties.AccessibleName = null;
            this.hlTip.Properties.AllowFocused = false;
            this.hlTip.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.hlTip.Properties.Appearance.Options.UseBackColor = true;
            this.hlTip.Properties.AutoHeight = ((bool)(resources.GetObject("hlTip.Properties.AutoHeight")));
            this.hlTip.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hlTip.Properties.Caption = resources.GetString("hlTip.Properties.Caption");
            this.hlTip.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("hlTip.Properties.Mask.AutoComplete")));
            this.hlTip.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("hlTip.Properties.Mask.BeepOnError")));
            this.hlTip.Properties.Mask.EditMask = resources.GetString("hlTip.Properties.Mask.EditMask");
            this.hlTip.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("hlTip.Properties.Mask.IgnoreMaskBlank")));
            this.hlTip.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("hlTip.Properties.Mask.MaskType")));
            this.hlTip.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("hlTip.Properties.Mask.PlaceHolder")));
            this.hlTip.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("hlTip.Properties.Mask.SaveLiteral")));
            this.hlTip.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("hlTip.Properties.Mask.ShowPlaceHolders")));
            this.hlTip.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("hlTip.Properties.Mask.UseMaskAsDisplayFormat")));
            // 
            // QuickSearchView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.hlTip);
            this.Controls.Add(this.lblEX);
            this.Controls.Add(this.mruSearch);
            this.Controls.Add(this.btnGo);
            this.Name = "QuickSearchView";
            ((System.ComponentModel.ISupportInitialize)(this.mruSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hlTip.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnGo;
        private DevExpress.XtraEditors.MRUEdit mruSearch;
        private DevExpress.XtraEditors.LabelControl lblEX;
        private DevExpress.XtraEditors.HyperLinkEdit hlTip;
    }
}
