/*
 * Tests the navigator, search and bookmark modules end to end, with the book module showing books
 * on the right. The constructor builds a shown form with three workspaces and registers them, the
 * IndexManager and BookDisplayFormatter services in a root WorkItem. It then loads the four
 * ModuleInitiators and pumps messages until the navigator has stored the ticked book IDs in root
 * state. All control work runs inside UIThread.Run. Tests find views in workspaces and controls by
 * name, set values or click buttons, and wait with Pump for asynchronous results. Listener records
 * BookChosen and can publish ApplicationShuttingDown. Preferences the tests overwrite are saved
 * first and restored in Dispose.
 */
extern alias bookmarks;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CABDevExpress.Workspaces;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.WinForms;
using Talbenor.Common.Events;
using Talbenor.Constants;
using Talbenor.Domain.Bookmark;
using Talbenor.Domain.Formatters;
using Talbenor.Domain.Index;
using Talbenor.Resources;
using Talbenor.SmartParts.Book.SimpleHTMLViewer;
using Talbenor.SmartParts.Navigator.NavTree;
using Talbenor.SmartParts.Search.QuickSearchPane;
using Talbenor.SmartParts.Search.ResultTree;
using Xunit;
using BookmarkManagerView = bookmarks::Talbenor.SmartParts.Bookmarks.BookmarkManager.BookmarkManagerView;

namespace Talbenor.Tests
{
    // The navigator, bookmark and search modules (with the book module for the right side) loaded by their
    // ModuleInitiators into a root work item whose workspaces sit on a shown form, as the shell joins them.
    [Collection("AppSettings")]
    public class ModulesTests : IClassFixture<LibraryFixture>, IDisposable
    {
        private readonly LibraryFixture library;
        private readonly WorkItem root = new WorkItem();
        /// <summary>
        /// Slot 0 keeps SearchResultStructure and slots 1 to 19 keep Search1 to Search19, read
        /// through reflection.
        /// </summary>
        private readonly string[] saved = new string[20];
        private Form form;
        /// <summary>
        /// The left workspace holds the navigator, search results and bookmark views as tabs. The
        /// right one holds the book tabs.
        /// </summary>
        private XtraTabWorkspace left, right;
        private Listener listener;

        public ModulesTests(LibraryFixture library)
        {
            this.library = library;
            // Points BaseInstallFolder back at the fixture's library for each test, since other
            // tests in the AppSettings collection change it.
            WebServicesTests.SetAppSetting("BaseInstallFolder", library.Root);
            WebServicesTests.SetAppSetting("OnLineCheckHost", "localhost");
            Preferences p = Preferences.Default;
            saved[0] = p.SearchResultStructure;
            // Starts at 1 because slot 0 is taken by SearchResultStructure.
            for (int i = 1; i < 20; i++) saved[i] = (string)Search(i).GetValue(p, null);
            p.Language = "English";
            UIThread.Run(() =>
            {
                form = new Form { Width = 900, Height = 700 };
                left = new XtraTabWorkspace { Name = "LeftWorkSpace", Dock = DockStyle.Left, Width = 320 };
                right = new XtraTabWorkspace { Name = "RightWorkSpace", Dock = DockStyle.Fill };
                DeckWorkspace quick = new DeckWorkspace { Name = "QuickSearchWorkspace", Dock = DockStyle.Top, Height = 100 };
                // WinForms docks controls from the back of the z-order forward. right is at index
                // 0, so it docks last and fills what quick (top) and left (left) leave.
                form.Controls.AddRange(new Control[] { right, left, quick });
                form.Show();
                root.Workspaces.Add(left, WorkSpaces.LeftWorkSpace);
                root.Workspaces.Add(right, WorkSpaces.RightWorkSpace);
                root.Workspaces.Add(quick, WorkSpaces.QuickSearchWorkspace);
                root.Services.Add(new IndexManager());
                root.Services.Add(new BookDisplayFormatter());
                root.Items.AddNew<Talbenor.SmartParts.Book.ModuleInitiator>().Load();
                root.Items.AddNew<Talbenor.SmartParts.Navigator.ModuleInitiator>().Load();
                root.Items.AddNew<bookmarks::ModuleInitiator>().Load();
                root.Items.AddNew<Talbenor.SmartParts.Search.ModuleInitiator>().Load();
                listener = root.Items.AddNew<Listener>();
                // Waits until the navigator's Load has filled selectedIDs. With English chosen,
                // that holds the three English books.
                Pump(() => Ticked(root) != null);
            });
        }

        /// <summary>
        /// Removes every item of the root work item and disposes the form on the UI thread. It then
        /// restores the saved layout and recent searches. Language is set to English rather than to
        /// a saved value.
        /// </summary>
        public void Dispose()
        {
            UIThread.Run(() =>
            {
                foreach (object o in root.Items.FindByType<object>())
                    root.Items.Remove(o);
                form.Dispose();
            });
            Preferences p = Preferences.Default;
            p.Language = "English";
            p.SearchResultStructure = saved[0];
            for (int i = 1; i < 20; i++) Search(i).SetValue(p, saved[i], null);
        }

        /// <summary>
        /// Added to root with AddNew, so the event broker wires its attributes. Chosen keeps the ID
        /// from the last BookChosen event. Exit publishes the shutdown topic, which the bookmark
        /// test uses to make bookmarks be saved.
        /// </summary>
        public class Listener
        {
            public string Chosen;
            [EventPublication("event://SystemEvents.ApplicationShuttingDown")]
            public event EventHandler ShuttingDown;
            public void Exit() { ShuttingDown(this, EventArgs.Empty); }
            [EventSubscription("event://SystemEvents.BookChosen")]
            public void OnBook(object sender, BookChosenArgs e) { Chosen = e.ID; }
        }

        /// <summary>
        /// For example, Search(2) returns the Search2 property of Preferences.
        /// </summary>
        private static PropertyInfo Search(int i) { return typeof(Preferences).GetProperty("Search" + i); }

        /// <summary>
        /// DoEvents lets queued UI-thread work, such as results posted back from background work,
        /// run while waiting. The closing assertion fails the test if done is still false after 30
        /// seconds.
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            DateTime until = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        /// <summary>
        /// Single fails when the workspace holds none, or more than one, of that view type.
        /// </summary>
        private static T View<T>(XtraTabWorkspace workspace) { return workspace.SmartParts.OfType<T>().Single(); }
        /// <summary>
        /// Searches all nested controls by name. Indexing [0] throws when no control has that name.
        /// </summary>
        private static T Find<T>(Control view, string name) where T : Control { return (T)view.Controls.Find(name, true)[0]; }
        /// <summary>
        /// Reads a private instance field through reflection, for example a bar button of a view.
        /// </summary>
        private static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o); }

        /// <summary>
        /// Walks the TreeList named "tree" in the view with a TreeListOperation, so nested nodes
        /// under folders are collected too.
        /// </summary>
        private static List<TreeListNode> Nodes(Control view)
        {
            List<TreeListNode> all = new List<TreeListNode>();
            Find<TreeList>(view, "tree").NodesIterator.DoOperation(new Collect(all));
            return all;
        }

        private class Collect : DevExpress.XtraTreeList.Nodes.Operations.TreeListOperation
        {
            private readonly List<TreeListNode> all;
            public Collect(List<TreeListNode> all) { this.all = all; }
            public override void Execute(TreeListNode node) { all.Add(node); }
        }

        /// <summary>
        /// Matches both the shown title and the Type cell, so a folder and a book with the same
        /// title are told apart. First throws when nothing matches.
        /// </summary>
        private static TreeListNode Node(Control view, string title, NodeType type)
        {
            return Nodes(view).First(n => n.GetDisplayText("Title") == title && (string)n.GetValue("Type") == type.ToString());
        }

        /// <summary>
        /// Null until the navigator has stored the list.
        /// </summary>
        private static List<string> Ticked(WorkItem root) { return (List<string>)root.State[StateNames.selectedIDs]; }

        // Runs a query from the quick search pane and waits for the Search Results tab to show it.
        private ResultTreeView Query(string text, SearchResultStructure layout)
        {
            // The search reads the layout from Preferences, so it is set before clicking. Dispose
            // restores it afterwards.
            Preferences.Default.SearchResultStructure = layout.ToString();
            QuickSearchView pane = (QuickSearchView)root.Workspaces[WorkSpaces.QuickSearchWorkspace].SmartParts.Single();
            Find<MRUEdit>(pane, "mruSearch").EditValue = text;
            return Wait(() => Find<SimpleButton>(pane, "btnGo").PerformClick());
        }

        /// <summary>
        /// Notes the current results table, if a results view exists, then runs the action and
        /// waits for a different DataTable. Without this comparison, repeating a query would pass
        /// at once on the old table.
        /// </summary>
        private ResultTreeView Wait(Action search)
        {
            ResultTreeView results = left.SmartParts.OfType<ResultTreeView>().SingleOrDefault();
            object before = results == null ? null : Find<TreeList>(results, "tree").DataSource;
            search();
            results = View<ResultTreeView>(left);
            TreeList tree = Find<TreeList>(results, "tree");
            Pump(() => tree.DataSource is DataTable && tree.DataSource != before);
            return results;
        }

        // Browse
        [Fact]
        public void BooksTabListsLanguagesAndTheTreeAndTicksSetTheBooksToSearch()
        {
            UIThread.Run(() =>
            {
                NavTreeView nav = View<NavTreeView>(left);
                ComboBoxEdit languages = Find<ComboBoxEdit>(nav, "cboLanguage");
                // The language combo lists the languages found in the library.
                Assert.Equal(new object[] { "English", "German" }, languages.Properties.Items.Cast<object>().OrderBy(o => o));
                Assert.Equal("English", languages.EditValue);
                // All three English books start ticked.
                Assert.Equal(3, Ticked(root).Count);
                Assert.Equal("Download more languages", Find<HyperLinkEdit>(nav, "hlDownloadMore").Text);

                TreeListNode second = Node(nav, "Second Author", NodeType.A_Folder);
                ((TreeView)second.TreeList).Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Second Author").Checked = false;
                // Unticking Second Author leaves only First Author's two books in selectedIDs.
                Assert.Equal(new[] { library.BookID("Book of Light"), library.BookID("Hidden Words") }.OrderBy(s => s), Ticked(root).OrderBy(s => s));

                // Focusing a book node publishes BookChosen with its ID.
                Find<TreeList>(nav, "tree").FocusedNode = Node(nav, "Hidden Words", NodeType.B_File);
                Assert.Equal(library.BookID("Hidden Words"), listener.Chosen);

                // The tree reloads after the language change, so Pump waits for a German title.
                // The choice is then stored in Preferences.
                languages.EditValue = "German";
                Pump(() => Nodes(nav).Any(n => n.GetDisplayText("Title") == "Buch des Lichts"));
                Assert.Equal("German", Preferences.Default.Language);
            });
        }

        // Search, layouts, ticks, recent searches, the tip link; an empty query gets a message
        [Fact]
        public void QuickSearchShowsHitsInTheLayoutChosenWithinTheTickedBooks()
        {
            UIThread.Run(() =>
            {
                ResultTreeView results = Query("light", SearchResultStructure.FullTree);
                DataTable table = (DataTable)Find<TreeList>(results, "tree").DataSource;
                Assert.Contains(table.Rows.Cast<DataRow>(), r => (string)r["Type"] == "A_Folder" && (string)r["Title"] == "First Author");
                Assert.Contains(table.Rows.Cast<DataRow>(), r => (string)r["Type"] == "C_Fragment");
                // The query becomes the most recent search in Search1.
                Assert.Equal("light", Preferences.Default.Search1);

                // The same results view is reused. Wait still waits, because it compares against
                // the previous table.
                Query("light", SearchResultStructure.BooksOnly);
                table = (DataTable)Find<TreeList>(results, "tree").DataSource;
                Assert.DoesNotContain(table.Rows.Cast<DataRow>(), r => (string)r["Type"] == "A_Folder");
                Assert.Contains(table.Rows.Cast<DataRow>(), r => (string)r["Title"] == "Book of Light");

                // Writes selectedIDs directly so that only Hidden Words is searched. It has no
                // "valleys", so the none-found label shows.
                root.State[StateNames.selectedIDs] = new List<string> { library.BookID("Hidden Words") };
                Query("valleys", SearchResultStructure.FullTree);
                Assert.True(Find<Control>(results, "lblNoneFound").Visible);

                QuickSearchView pane = (QuickSearchView)root.Workspaces[WorkSpaces.QuickSearchWorkspace].SmartParts.Single();
                HyperLinkEdit tip = Find<HyperLinkEdit>(pane, "hlTip");
                Wait(() => typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(tip, new object[] { new LinkLabelLinkClickedEventArgs(tip.Links[0]) }));
                // Running the tip's text makes it the most recent search and moves "valleys" down
                // to Search2.
                Assert.Equal(tip.Text, Preferences.Default.Search1);
                Assert.Equal("valleys", Preferences.Default.Search2);

                // Gives a presenter a view object that only records messages, to reach the
                // empty-query path without the pane. It is removed afterwards so it doesn't stay
                // in root.
                QuickSearchPresenter presenter = root.Items.AddNew<QuickSearchPresenter>();
                FakeQuickSearch fake = new FakeQuickSearch { SearchText = "" };
                presenter.View = fake;
                presenter.OnSearch(this, EventArgs.Empty);
                Assert.Contains("isn't valid", fake.Message);
                root.Items.Remove(presenter);
            });
        }

        /// <summary>
        /// Keeps the last message shown and ignores the history.
        /// </summary>
        private class FakeQuickSearch : IQuickSearch
        {
            public string Message;
            public string SearchText { get; set; }
            public void ShowMessage(string message) { Message = message; }
            public void PopulateHistory(List<string> history) { }
        }

        // A fragment row opens the whole book with the hit marked; a book row goes to the reader
        [Fact]
        public void AHitOpensTheBookWithTheHitMarkedAndABookRowChoosesTheBook()
        {
            UIThread.Run(() =>
            {
                // "river" occurs only in the third paragraph of Book of Light.
                ResultTreeView results = Query("river", SearchResultStructure.FullTree);
                TreeList tree = Find<TreeList>(results, "tree");
                // Focusing a fragment row opens the book as the active tab on the right. The text
                // arrives later, so Pump waits for the highlight mark.
                tree.FocusedNode = Nodes(results).First(n => (string)n.GetValue("Type") == "C_Fragment");
                SimpleHTMLView tab = (SimpleHTMLView)right.ActiveSmartPart;
                Pump(() => tab.DocumentText != null && tab.DocumentText.Contains("highlight'>"));
                Assert.Contains("<span class='foundterm'>river</span>", tab.DocumentText);
                // The first paragraph being present shows that the whole book is shown, not only
                // the hit.
                Assert.Contains("The light of the morning", tab.DocumentText);
                Assert.Contains("id='SEARCHRESULT'", tab.DocumentText);

                // A book row publishes BookChosen instead of opening a tab.
                tree.FocusedNode = Node(results, "Book of Light", NodeType.B_File);
                Assert.Equal(library.BookID("Book of Light"), listener.Chosen);
            });
        }

        // Bookmarks
        [Fact]
        public void BookmarksAreAddedFromAHitTabOrganisedOpenedAndSavedPerLanguage()
        {
            // Bookmarks are saved per language in BOOKMARKS/<Language>.XML. Deleting it first
            // makes the test start with an empty tree.
            string file = Path.Combine(library.Root, "BOOKMARKS", "English.XML");
            if (File.Exists(file)) File.Delete(file);
            UIThread.Run(() =>
            {
                ResultTreeView results = Query("river", SearchResultStructure.FullTree);
                BookmarkManagerView view = View<BookmarkManagerView>(left);
                TreeList tree = Find<TreeList>(view, "tree");
                // Clicks the private Add Folder button. The new folder becomes the focused node.
                Field<DevExpress.XtraBars.BarButtonItem>(view, "btnAddFolder").PerformClick();
                BookmarkEntity folder = (BookmarkEntity)tree.GetDataRecordByNode(tree.FocusedNode);
                Assert.Equal(BookmarkType.Folder, folder.BookmarkType);
                tree.FocusedNode = null;

                Find<TreeList>(results, "tree").FocusedNode = Nodes(results).First(n => (string)n.GetValue("Type") == "C_Fragment");
                SimpleHTMLView tab = (SimpleHTMLView)right.ActiveSmartPart;
                ((Button)tab.Controls.Find("btnBookmark", true)[0]).PerformClick();
                // The bookmark button on a hit tab brings the bookmark manager to the front of the
                // left workspace.
                Assert.Same(view, left.ActiveSmartPart);
                Pump(() => view.Created && Nodes(view).Count == 2);
                // The second node is the new bookmark, stored as a Search bookmark with the query
                // text.
                BookmarkEntity mark = (BookmarkEntity)tree.GetDataRecordByNode(Nodes(view)[1]);
                Assert.Equal(BookmarkType.Search, mark.BookmarkType);
                Assert.Equal("river", mark.QueryText);

                // Deleting the folder above the bookmark opens no tab.
                SimpleHTMLView opened = (SimpleHTMLView)right.ActiveSmartPart;
                Assert.NotSame(tab, opened);
                ((Button)opened.Controls.Find("btnClose", true)[0]).PerformClick();
                // Counts the tabs now, so the check after deleting shows that no tab was added.
                int tabs = right.SmartParts.Count;
                tree.FocusedNode = tree.Nodes[0];
                Field<DevExpress.XtraBars.BarButtonItem>(view, "btnDelete").PerformClick();
                Assert.Single(Nodes(view));
                Assert.Equal(tabs, right.SmartParts.Count);

                // Clearing focus first makes the next assignment a real change of focus, so the
                // bookmark's search runs again in a new tab.
                tree.FocusedNode = null;
                tree.FocusedNode = tree.Nodes[0];
                SimpleHTMLView again = (SimpleHTMLView)right.ActiveSmartPart;
                Assert.NotSame(tab, again);
                Pump(() => again.DocumentText != null && again.DocumentText.Contains("foundterm'>river"));

                // Publishing shutdown makes the bookmark module save. Reading the English
                // collection back finds one entry, since the folder was deleted.
                listener.Exit();
                Assert.Single(new BookmarkCollection("English"));

                NavTreeView nav = View<NavTreeView>(left);
                Find<ComboBoxEdit>(nav, "cboLanguage").EditValue = "German";
                // Bookmarks belong to a language, so switching to German empties the tree.
                Assert.Empty(Nodes(view));
                Pump(() => Nodes(nav).Any(n => n.GetDisplayText("Title") == "Buch des Lichts"));
                Find<ComboBoxEdit>(nav, "cboLanguage").EditValue = "English";
                // Switching back to English reloads the one saved bookmark.
                Assert.Equal("Rename Me", Assert.Single(Nodes(view)).GetDisplayText("Title"));
            });
        }
    }
}
