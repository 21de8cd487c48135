/*
 * The presenter is built by the container; OnLoad first hands it this view, then lets it start,
 * then binds the two buttons to its work item's commands. The presenter fills the list through
 * SetData, reads the ticked entries through Selected and posts text through Message or
 * ShowDownload. The Cancel command ends at OnClose, which closes whichever form hosts the view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

namespace Talbenor.SmartParts.ProgramSupport.GetLanguage
{
    /// <summary>
    /// The languages the server offers as a ticked list, a message area above it and the Download
    /// and Close buttons, which invoke the commands in Constants.
    /// </summary>
    [SmartPart]
    public class GetLanguageView : XtraUserControl, IGetLanguage
    {
        private LabelControl lblMessage;
        private CheckedListBox lstLanguages;
        private PanelControl pnlButtons;
        private SimpleButton btnDownload;
        private SimpleButton btnClose;

        private GetLanguagePresenter _Presenter;
        [CreateNew]
        public GetLanguagePresenter Presenter
        {
            get { return _Presenter; }
            set { _Presenter = value; }
        }

        public GetLanguageView()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The view must be set before OnViewReady, as the presenter calls back into it there
            // to fill the list and set the message.
            Presenter.View = this;
            Presenter.OnViewReady();
            Presenter.WorkItem.Commands.Get(Constants.Download).AddInvoker(btnDownload, "Click");
            Presenter.WorkItem.Commands.Get(Constants.Cancel).AddInvoker(btnClose, "Click");
        }

        [CommandHandler(Constants.Cancel)]
        public void OnClose(object sender, EventArgs e)
        {
            // Closes the hosting form, not just this control; see Close below.
            Close();
        }

        #region IGetLanguage Members

        public void SetData(List<LanguageItem> languages)
        {
            // Cleared first, so a second call replaces the list instead of appending to it.
            lstLanguages.Items.Clear();
            foreach (LanguageItem language in languages)
                lstLanguages.Items.Add(language);
        }

        public List<LanguageItem> Selected
        {
            get
            {
                List<LanguageItem> selected = new List<LanguageItem>();
                // Only ticked entries are returned; with none ticked the list is empty.
                foreach (LanguageItem language in lstLanguages.CheckedItems)
                    selected.Add(language);
                return selected;
            }
        }

        public void Message(string message)
        {
            lblMessage.Text = message;
        }

        public void ShowDownload(string message)
        {
            // Nothing in this view enables the button again, so a download can be started only
            // once per window.
            btnDownload.Enabled = false;
            lblMessage.Text = message;
        }

        public void Close()
        {
            Form frm = FindForm();
            // FindForm is null until the control sits on a form, and then nothing happens.
            if (frm != null)
                frm.Close();
        }

        #endregion

        /// <summary>
        /// The Fill-docked list is added first on purpose: later-added controls are docked first,
        /// so the top label and bottom buttons take their space and the list gets what remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMessage = new LabelControl();
            this.lstLanguages = new CheckedListBox();
            this.pnlButtons = new PanelControl();
            this.btnDownload = new SimpleButton();
            this.btnClose = new SimpleButton();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.AllowHtmlString = true;
            this.lblMessage.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.lblMessage.Dock = DockStyle.Top;
            this.lblMessage.Padding = new Padding(0, 0, 0, 8);
            this.lblMessage.Size = new Size(340, 30);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Text = "Tick the languages you want and press <b>Download</b>.";
            // 
            // lstLanguages
            // 
            this.lstLanguages.CheckOnClick = true;
            this.lstLanguages.Dock = DockStyle.Fill;
            this.lstLanguages.Name = "lstLanguages";
            this.lstLanguages.TabIndex = 0;
            // 
            // btnDownload
            // 
            this.btnDownload.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnDownload.Image = Properties.Resources.download;
            this.btnDownload.Location = new Point(150, 8);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new Size(90, 26);
            this.btnDownload.TabIndex = 1;
            this.btnDownload.Text = "Download";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.Image = Properties.Resources.RedX;
            this.btnClose.Location = new Point(246, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(90, 26);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            // 
            // pnlButtons
            // 
            this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButtons.Controls.Add(this.btnDownload);
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(340, 40);
            // 
            // GetLanguageView
            // 
            this.Controls.Add(this.lstLanguages);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.lblMessage);
            this.Name = "GetLanguageView";
            this.Padding = new Padding(10);
            this.Size = new Size(360, 320);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
