/*
 * Hosts the quick-search box. On load it hands itself to its injected presenter, lets the
 * presenter prepare the view, then wires the focus, command and timer handlers. A search runs
 * through the work item's OnSearch command, which is fired by the Go button invoker, by Enter in
 * the box, by setting SearchText, or by clicking the sample-query link. A timer replaces that
 * link's text with a random sample query every ten seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Talbenor.Common.Tools;
using Talbenor.Constants;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using Talbenor.CommonUI.Error;
using Talbenor.SmartParts.Search;

namespace Talbenor.SmartParts.Search.QuickSearchPane
{
    [SmartPart]
    public partial class QuickSearchView : XtraUserControl, IQuickSearch
    {
        /// <summary>
        /// Filled by the object builder through the Dependency property. It must be set before
        /// OnLoad, because every search path reaches the work item through it.
        /// </summary>
        private QuickSearchPresenter quickSearchPresenter;
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread and can update hlTip directly.
        /// </summary>
        private readonly System.Windows.Forms.Timer tipsTimer = new System.Windows.Forms.Timer();

        public QuickSearchView()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // A failure while binding to the presenter is reported through ReportError instead of
            // being thrown, and base.OnLoad still runs afterwards.
            try
            {
                QuickSearchPresenter.View = this;
                QuickSearchPresenter.OnViewReady();
                WireUpCommands();
            }
            catch (Exception ex)
            {
                ReportError.Show("QuickSearchView OnLoad", ex);
            }
            base.OnLoad(e);
        }

        private void WireUpCommands()
        {
            // Selecting all the text on focus lets a newly typed query replace the previous one.
            mruSearch.GotFocus +=
                (a, b) => mruSearch.SelectAll();

            mruSearch.Properties.Enter +=
                (a, b) => mruSearch.SelectAll();

            // Registering btnGo as an invoker makes each Click execute OnSearch, which is why
            // btnGo_Click can stay empty.
            QuickSearchPresenter.WorkItem.Commands["command://QuickSearchConstants.OnSearch"].AddInvoker(btnGo, "Click");

            hlTip.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler((s, e) =>
            {
                // The sample goes into the box first, so the Go click searches it just like typed
                // text.
                mruSearch.EditValue = hlTip.Text;
                mruSearch.ClosePopup();
                btnGo.PerformClick();
            });

            // 10000 ms is 10 seconds. The link keeps its resource caption until the first tick.
            tipsTimer.Interval = 10000;
            tipsTimer.Tick += new EventHandler(tipsTimer_Tick);
            tipsTimer.Enabled = true;
            tipsTimer.Start();
        }

        void tipsTimer_Tick(object sender, EventArgs e)
        {
            List<string> tips = new List<string>();
            tips.AddRange(new string[]{
                    "\"O King of Berlin\"",
                    "\"Holy Day\" AND Suspend AND Work",
                    "\"central themes\" AND transformation",
                    "\"advancing the process of entry by troops\"",
                    "\"devotional gatherings\" OR \"devotional meetings\"",
                   "\"Hidden Words\" AND revealed AND year",
                   "\"Prayer for the Dead\" AND adult",
                   "\"The four kinds of love\"",
                   "\"holy day\" AND \"excuse from School\" AND children",
                   "\"future of the Dominion of Canada\" AND great",
                   "\"engage in some occupation\" AND craft"
            });

            // tips.Count - 1 is 10, the highest index of the eleven samples.
            hlTip.Text = tips[RandomTrue.RollDice(tips.Count - 1)];
        }

        [Dependency]
        public QuickSearchPresenter QuickSearchPresenter
        {
            get { return this.quickSearchPresenter; }
            set { this.quickSearchPresenter = value; }
        }

        #region IQuickSearch Members

        public string SearchText
        {
            get
            {
                // An empty box yields null, not an empty string.
                return mruSearch.EditValue != null ? mruSearch.EditValue.ToString() : null;
            }
            set
            {
                mruSearch.EditValue = value;
                // Assigning the text also starts a search right away.
                QuickSearchPresenter.WorkItem.Commands["command://QuickSearchConstants.OnSearch"].Execute();
            }
        }

        public void ShowMessage(string message)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion



        private void Search_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                mruSearch.ClosePopup();
                btnGo.Focus();
                // Pending window messages, including the popup close and the focus change, are
                // processed before OnSearch runs.
                System.Windows.Forms.Application.DoEvents();
                QuickSearchPresenter.WorkItem.Commands["command://QuickSearchConstants.OnSearch"].Execute();
            }
        }

        public void PopulateHistory(List<string> history)
        {
            mruSearch.Properties.BeginUpdate();
           
            // A null history leaves the list unchanged. Items are appended, so a second call adds
            // to the existing entries instead of replacing them.
            if (history != null)
                mruSearch.Properties.Items.AddRange(history);

            mruSearch.Properties.EndUpdate();
        }

        private void btnGo_Click(object sender, EventArgs e)
        {
        }
    }
}
