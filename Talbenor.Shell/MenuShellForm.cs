/*
 * Hosts the shell's menu and status bars and keeps the display preferences in step with them: on
 * load it copies the saved font, size, colors and search layout from Preferences.Default into the
 * bar editors, and later edits are written back while a global ForceCSSRefresh event is raised.
 * The isLoading flag, shared by Load and the change handlers, keeps that first fill from being
 * saved back or refreshing anything. Menu clicks are matched by item name and published as command
 * strings on OnShellCommand. On close it publishes the shutdown event and empties the files of a
 * temporary folder.
 */
#region Using Directives

using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using Microsoft.Practices.CompositeUI.EventBroker;
using Talbenor.CommonUI.ColorHelpers;
using Talbenor.CommonUI.Error;
using CABDevExpress.Workspaces;
using Talbenor.Common.Events;
using Talbenor.CommonUI.Skin;
using Talbenor.Constants;
using Talbenor.Domain.Files;
using Talbenor.Resources;
using DevExpress.XtraEditors;

#endregion

namespace Talbenor.Shell
{
    public partial class MenuShellForm : XtraForm
    {
        #region Loading, Closing, Visual Initialization

        public MenuShellForm()
        {
            InitializeComponent();
        }

        #region EventPublication

        /// <summary>
        /// These events carry no subscribers here; the CompositeUI event broker connects them by
        /// topic string to subscribers anywhere in the application.
        /// </summary>
        [EventPublication("event://SystemEvents.ApplicationShuttingDown", PublicationScope.Global)]
        public event EventHandler OnAppClosing;
        [EventPublication("event://ForceCSSRefresh", PublicationScope.Global)]
        public event EventHandler OnForceCSSRefresh;
        [EventPublication("event://SystemEvents.ShellCommand", PublicationScope.Global)]
        public event EventHandler<CommandArgs> OnShellCommand;
        [EventPublication("event://SystemEvents.SearchFormatChanged", PublicationScope.Global)]
        public event EventHandler OnSearchFormatChanged;

        #endregion

        /// <summary>
        /// Starts true because InitializeComponent already sets txtFontSize.EditValue to 9, which
        /// fires txtFontSize_EditValueChanged before Load; the flag makes that call do nothing.
        /// </summary>
        bool isLoading = true;

        /// <summary>
        /// The order matters: isLoading stays true while SetDisplayUserChoices assigns the editors,
        /// so their change handlers return early, and is cleared only afterwards. In design mode it
        /// returns with the flag still true.
        /// </summary>
        private void MenuShellForm_Load(object sender, EventArgs e)
        {
            isLoading = true;
            if (DesignMode) return;

            AddSkinsChooser();
            SetDisplayUserChoices();
            isLoading = false;

            WireUpCommands();
        }

        private void WireUpCommands()
        {
        }

        /// <summary>
        /// Colors are stored as HTML color strings and turned into Color values for the color
        /// editors; the change handlers convert them back with RGBConverter.ToHexColor.
        /// </summary>
        private void SetDisplayUserChoices()
        {
            cboFont.EditValue = Preferences.Default.UIFontName;
            txtFontSize.EditValue = Preferences.Default.UIFontSizePt;
            cboColorBackground.EditValue = ColorTranslator.FromHtml(Preferences.Default.UIColorBackground);
            cboColorFont.EditValue = ColorTranslator.FromHtml(Preferences.Default.UIColorFont);
            SearchStructure();
        }

        /// <summary>
        /// Enum.Parse throws if the stored string is not a member name of SearchResultStructure.
        /// Each case checks exactly one of the three items, so the View menu acts as a single
        /// choice.
        /// </summary>
        private void SearchStructure()
        {
            SearchResultStructure srs = (SearchResultStructure)Enum.Parse(typeof(SearchResultStructure),
                                                                            Preferences.Default.SearchResultStructure);
            switch (srs)
            {
                case SearchResultStructure.AuthorAndBooks:
                    chkViewSearchAuthorAndBooks.Checked = true;
                    chkViewSearchBooksOnly.Checked = false;
                    chkViewSearchFullTree.Checked = false;
                    break;
                case SearchResultStructure.BooksOnly:
                    chkViewSearchAuthorAndBooks.Checked = false;
                    chkViewSearchBooksOnly.Checked = true;
                    chkViewSearchFullTree.Checked = false;
                    break;
                case SearchResultStructure.FullTree:
                    chkViewSearchAuthorAndBooks.Checked = false;
                    chkViewSearchBooksOnly.Checked = false;
                    chkViewSearchFullTree.Checked = true;
                    break;
            }
        }

        private void AddSkinsChooser()
        {
            // The SkinMenu is built against the status bar and the form keeps no reference to it.
            new SkinMenu(barStatus);
        }

        #endregion


        #region Status Changed

        /// <summary>
        /// Both this method and OnSystemMessage subscribe to the same topic, so each message sets
        /// the caption twice.
        /// </summary>
        [EventSubscription("event://StatusMessageUpdate", ThreadOption.UserInterface)]
        public void OnStatusMessage(object sender, StatusMessageArgs e)
        {
            siStatus.Caption = e.Message;
        }

        private void cboFont_EditValueChanged(object sender, EventArgs e)
        {
            if (isLoading) return;

            // The font name is stored as the editor value's string form.
            Preferences.Default.UIFontName = cboFont.EditValue.ToString();
            OnForceCSSRefresh(this, EventArgs.Empty);
        }

        #endregion


        #region MenuShellForm Closing

        /// <summary>
        /// Publishes the shutdown event, then deletes the top-level files in
        /// FolderHelper.OkToDeleteFolder. Each delete has its own empty catch, so a locked file is
        /// skipped and the rest are still tried. The outer catch swallows any other failure, such
        /// as a missing folder.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            try
            {
                OnAppClosing(this, EventArgs.Empty);
                DirectoryInfo imageFolder = new DirectoryInfo(FolderHelper.OkToDeleteFolder);
                FileInfo[] files = imageFolder.GetFiles();
                foreach (FileInfo fileInfo in files)
                {
                    try
                    {
                        File.Delete(fileInfo.FullName);
                    }
                    catch
                    {
                    }
                }

            }
            catch { }
        }

        #endregion

        /// <summary>
        /// The spin editor's value change and its button click both end in ChangeFontSize.
        /// </summary>
        private void txtFontSize_EditValueChanged(object sender, EventArgs e)
        {
            ChangeFontSize();
        }

        private void repTextSize_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            ChangeFontSize();
        }

        /// <summary>
        /// Saves only when loading is over and the value is non-null and parses as an int: 12 is
        /// stored as "12", while "12.5" fails TryParse and nothing is saved or refreshed. The
        /// designer limits the spin editor to 6–20. Errors are reported under the same label
        /// whichever handler called it.
        /// </summary>
        private void ChangeFontSize()
        {
            try
            {
                if (!isLoading) if (txtFontSize.EditValue != null)
                    {
                        int fontSizePt = 9;
                        if (int.TryParse(txtFontSize.EditValue.ToString(), out fontSizePt))
                        {
                            Preferences.Default.UIFontSizePt = txtFontSize.EditValue.ToString();
                            OnForceCSSRefresh(this, EventArgs.Empty);
                        }
                    }
            }
            catch (Exception err)
            {
                ReportError.Show("txtFontSize_EditValueChanged", err);
            }
        }

        private void MenuShellForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            OnAppClosing(this, EventArgs.Empty);
        }

        #region System Messages

        [EventSubscription("event://StatusMessageUpdate", ThreadOption.UserInterface)]
        public void OnSystemMessage(object sender, StatusMessageArgs e)
        {
            siStatus.Caption = e.Message;

            // Only exactly 100 shows the finished glyph; any other value, 101 included, shows the
            // in-progress one.
            if (e.PercentDone == 100)
            {
                siStatus.Glyph = global::Talbenor.Shell.Properties.Resources.SunShine;
            }
            else
            {
                siStatus.Glyph = global::Talbenor.Shell.Properties.Resources.RepeatHS;
            }
        }

        #endregion

        private void cboColorBackground_EditValueChanged(object sender, EventArgs e)
        {
            if (isLoading) return;

            if (cboColorBackground.EditValue != null)
            {
                // EditValue is unboxed as a Color. Only R, G and B reach the hex string, so alpha
                // is dropped: a color with alpha 128 and RGB 255,0,0 is saved the same as opaque
                // red.
                Color selectedColor = (Color)cboColorBackground.EditValue;
                Preferences.Default.UIColorBackground = RGBConverter.ToHexColor(selectedColor.R, selectedColor.G, selectedColor.B);
                OnForceCSSRefresh(this, EventArgs.Empty);
            }
        }

        private void cboColorFont_EditValueChanged(object sender, EventArgs e)
        {
            if (isLoading) return;
            if (cboColorFont.EditValue != null)
            {
                Color selectedColor = (Color)cboColorFont.EditValue;
                Preferences.Default.UIColorFont = RGBConverter.ToHexColor(selectedColor.R, selectedColor.G, selectedColor.B);
                OnForceCSSRefresh(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Every test runs, since there is no else; item names are unique, so at most one command
        /// is published per click. Items wired here without a test, such as btnTalbenor, publish
        /// nothing.
        /// </summary>
        private void OnCommandClick(object sender, ItemClickEventArgs e)
        {
            string itemName = "unknown";
            try
            {
                if (mnuFileExit.Name == e.Item.Name) OnShellCommand(e.Item, new CommandArgs("Command://ShellCommands.FILE_Exit"));
                if (mnuToolsAddYourDocument.Name == e.Item.Name) OnShellCommand(e.Item, new CommandArgs("Command://ShellCommands.TOOLS_AddYourDocuments"));
                if (mnuToolsScanForNewDocuments.Name == e.Item.Name) OnShellCommand(e.Item, new CommandArgs("Command://ShellCommands.TOOLS_ScanForNewDocuments"));
                if (mnuToolsUSB.Name == e.Item.Name) OnShellCommand(e.Item, new CommandArgs("Command://ShellCommands.TOOLS_USB"));
                if (mnuToolsWebVersion.Name == e.Item.Name) OnShellCommand(e.Item, new CommandArgs("Command://ShellCommands.TOOLS_WebVersion"));

                if (mnuHelpTopic.Name == e.Item.Name)
                    OnShellCommand(e.Item, new CommandArgs("Command://ShellCommands.HELP.HelpTopics"));
                if (mnuHelpSendFeedback.Name == e.Item.Name)
                    OnShellCommand(e.Item, new CommandArgs("Command://ShellCommands.HELP.Feedback"));
                if (mnuHelpCheckForUpdate.Name == e.Item.Name)
                    OnShellCommand(e.Item, new CommandArgs("Command://ShellCommands.HELP.CheckForUpdates"));
                if (mnuHelpAbout.Name == e.Item.Name)
                    OnShellCommand(e.Item, new CommandArgs("Command://ShellCommands.HELP.About"));


            }
            catch (Exception err)
            {
                // Each part is checked for null before use, so building the report cannot throw
                // again inside the catch.
                if (e != null) if (e.Item != null) if (e.Item.Name != null) itemName = e.Item.Name;
                ReportError.Show("Main Form Button: " + itemName, err);
            }
        }

        /// <summary>
        /// The three check items are set by hand so that exactly one stays checked, giving them
        /// radio-button behaviour. The stored enum name is what SearchStructure parses on the next
        /// load.
        /// </summary>
        private void SearchResults_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item.Name == chkViewSearchAuthorAndBooks.Name)
            {
                chkViewSearchAuthorAndBooks.Checked = true;
                chkViewSearchBooksOnly.Checked = false;
                chkViewSearchFullTree.Checked = false;
                Preferences.Default.SearchResultStructure = Enum.GetName(typeof(SearchResultStructure), SearchResultStructure.AuthorAndBooks);
            }
            if (e.Item.Name == chkViewSearchBooksOnly.Name)
            {
                chkViewSearchAuthorAndBooks.Checked = false;
                chkViewSearchBooksOnly.Checked = true;
                chkViewSearchFullTree.Checked = false;
                Preferences.Default.SearchResultStructure = Enum.GetName(typeof(SearchResultStructure), SearchResultStructure.BooksOnly);
            }
            if (e.Item.Name == chkViewSearchFullTree.Name)
            {
                chkViewSearchAuthorAndBooks.Checked = false;
                chkViewSearchBooksOnly.Checked = false;
                chkViewSearchFullTree.Checked = true;
                Preferences.Default.SearchResultStructure = Enum.GetName(typeof(SearchResultStructure), SearchResultStructure.FullTree);
            }

            // inform the search display pages to update.
            OnSearchFormatChanged(this, EventArgs.Empty);
        }
    }


}
