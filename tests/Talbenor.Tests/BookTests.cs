/*
 * Drives the book module through the event broker and a shown tab workspace. Each test runs its
 * body on the single pumping UI thread through UIThread.Run, raises events through the nested
 * Publisher and uses Pump to wait until work posted back to the message loop has changed the
 * views. The constructor points the app settings at the fixture's library, builds the form and
 * workspace, loads the module and takes the reader it adds. Dispose takes every item out of the
 * root work item. The dictionary and book search test starts its own LibraryServer on a free
 * loopback port and points two settings at it.
 */
using System;
using System.Runtime.ExceptionServices;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using CABDevExpress.Workspaces;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Talbenor.Common.Events;
using Talbenor.Constants;
using Talbenor.Domain.Containers;
using Talbenor.Domain.Events;
using Talbenor.Domain.Formatters;
using Talbenor.Domain.Search;
using Talbenor.Domain.Tree;
using Talbenor.Resources;
using Talbenor.SmartParts.Book;
using Talbenor.SmartParts.Book.BookViewer;
using Talbenor.SmartParts.Book.SimpleHTMLViewer;
using Talbenor.StandInServer;
using Xunit;

namespace Talbenor.Tests
{
    // The book module loaded into a root work item whose RightWorkSpace is a tab workspace on a shown form.
    [Collection("AppSettings")]
    public class BookTests : IClassFixture<LibraryFixture>, IDisposable
    {
        private readonly LibraryFixture library;
        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets a fresh root work
        /// item, form and reader.
        /// </summary>
        private readonly WorkItem root = new WorkItem();
        private Form form;
        private XtraTabWorkspace workspace;
        private Publisher publisher;
        /// <summary>
        /// The one smart part that loading the module puts into the workspace. The Wikipedia test
        /// reaches the reader's work item through its presenter.
        /// </summary>
        private BookView reader;

        public BookTests(LibraryFixture library)
        {
            this.library = library;
            // The settings are written before anything is built on the UI thread.
            // BaseInstallFolder sends the program to the fixture's library root.
            WebServicesTests.SetAppSetting("BaseInstallFolder", library.Root);
            WebServicesTests.SetAppSetting("OnLineCheckHost", "localhost");
            Preferences.Default.Language = "English";
            // Every control is made inside UIThread.Run, so it belongs to the same pumping thread
            // that later runs each test body.
            UIThread.Run(() =>
            {
                form = new Form();
                workspace = new XtraTabWorkspace { Name = "RightWorkSpace", Dock = DockStyle.Fill };
                form.Controls.Add(workspace);
                form.Show();
                // The workspace is registered under WorkSpaces.RightWorkSpace before
                // ModuleInitiator.Load. Loading the module shows the reader in it, which
                // Assert.Single below checks.
                root.Workspaces.Add(workspace, WorkSpaces.RightWorkSpace);
                root.Services.Add(new BookDisplayFormatter());
                root.Items.AddNew<ModuleInitiator>().Load();
                // Adding the publisher as an item of the root work item lets the event broker wire
                // its publications and subscriptions.
                publisher = root.Items.AddNew<Publisher>();
                reader = (BookView)Assert.Single(workspace.SmartParts);
                // The view hookup finishes through the message loop, so the constructor pumps
                // until the presenter has its view.
                Pump(() => reader.Presenter.View != null);
            });
        }

        public void Dispose()
        {
            UIThread.Run(() =>
            {
                // FindByType<object> matches every item, so everything added to the root work item
                // is removed before the form is disposed.
                foreach (object o in root.Items.FindByType<object>())
                    root.Items.Remove(o);
                form.Dispose();
            });
        }

        /// <summary>
        /// Raises and receives the topics the module uses. Choose, Restyle and Command raise their
        /// events without a null check, so they need the broker to have wired at least one
        /// subscriber.
        /// </summary>
        public class Publisher
        {
            [EventPublication("event://SystemEvents.BookChosen")]
            public event EventHandler<BookChosenArgs> BookChosen;
            [EventPublication("event://ForceCSSRefresh")]
            public event EventHandler ForceCSSRefresh;
            [EventPublication("event://SystemEvents.ShellCommand")]
            public event EventHandler<CommandArgs> ShellCommand;
            /// <summary>
            /// The last arguments seen on the library search topic. This stays null until the
            /// reader's menu publishes a search.
            /// </summary>
            public MainSearchArgs Search;
            public SearchResultEntity Bookmarked;

            public void Choose(string id) { BookChosen(this, new BookChosenArgs(id)); }
            public void Restyle() { ForceCSSRefresh(this, EventArgs.Empty); }
            public void Command(string command) { ShellCommand(this, new CommandArgs(command)); }
            [EventSubscription("event://UserEvents.SearchRequestFromRightClickContaxtMenu")]
            public void OnSearch(object sender, MainSearchArgs e) { Search = e; }
            [EventSubscription("event://UserEvents.AddBookmark")]
            public void OnBookmark(object sender, SearchResultEntityArgs e) { Bookmarked = e.Search; }
        }

        // Background work comes back through the message loop.
        private static void Pump(Func<bool> done)
        {
            // Runs the message loop every 10 ms for up to 30 seconds. The final assertion makes a
            // timeout fail the test instead of hanging it. It is called on the UI thread, so
            // DoEvents is what runs the callbacks that background work posts back.
            DateTime until = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        private static string Text(Control view, string name)
        {
            // Searches all nested controls and takes the first match. If no control has that name,
            // indexing [0] throws.
            return view.Controls.Find(name, true)[0].Text;
        }

        private static void Click(Control view, string item, string term)
        {
            // The find box gets the term first, so the menu item has a term to act on whether or
            // not any text is selected.
            view.Controls.Find("txtSearch", true)[0].Text = term;
            view.ContextMenuStrip.Items[item].PerformClick();
        }

        private SimpleHTMLView Tab(string title)
        {
            // Waits until the selected tab's tooltip equals the title and the active smart part
            // has loaded a document, then returns that view.
            Pump(() => workspace.SelectedTabPage.ToolTipText == title && ((SimpleHTMLView)workspace.ActiveSmartPart).DocumentText != null);
            return (SimpleHTMLView)workspace.ActiveSmartPart;
        }

        private SearchResultEntity Hit(string word)
        {
            // Searches books only, in English. The filter keeps rows whose Type is a fragment, and
            // [0] throws if the phrase finds none.
            SearchResultDataTable found = new SearchHelper().GetSearchResults(SearchResultStructure.BooksOnly, word, "English");
            return (SearchResultEntity)found.Select("Type = '" + NodeType.C_Fragment + "'")[0]["SearchResultEntity"];
        }

        // Help > Help Topics, through the command listener the shell's commands reach
        [Fact]
        public void HelpTopicsOpensTheHelpPageInATab()
        {
            UIThread.Run(() =>
            {
                // Adding the command listener connects it to the ShellCommand topic; without it,
                // the published Help command opens no tab.
                root.WorkItems.AddNew<Talbenor.SmartParts.ProgramSupport.MainFormCommandListenerWorkItem>();
                publisher.Command("Command://ShellCommands.HELP.HelpTopics");
                Pump(() => workspace.SelectedTabPage.ToolTipText == "Help");
                Assert.Equal(Talbenor.Common.Configuration.Config.HelpURL, Text((Control)workspace.ActiveSmartPart, "lblTitle"));
            });
        }

        // Read
        [Fact]
        public void ChoosingABookFillsTheReaderWithItsTextAndHeader()
        {
            UIThread.Run(() =>
            {
                // Before any book is chosen, the selected page is the reader's "Book Reader" tab.
                Assert.Equal("Book Reader", workspace.SelectedTabPage.Text);
                publisher.Choose(library.BookID("Book of Light"));
                Pump(() => reader.DocumentText != null && reader.DocumentText.Contains("The light of the morning shines upon the garden."));
                // Checks that the book's paragraphs keep their order: "Every seed" comes before
                // "The river runs".
                Assert.True(reader.DocumentText.IndexOf("Every seed") < reader.DocumentText.IndexOf("The river runs"));
                // The reader's header is "author : title". The search tab in the next test adds
                // the religion in front.
                Assert.Equal("First Author : Book of Light", Text(reader, "lblTitle"));
            });
        }

        // Open a hit, bookmark it, close it
        [Fact]
        public void OpeningAHitShowsTheWholeBookWithTheHitMarkedAndCanBookmarkIt()
        {
            UIThread.Run(() =>
            {
                // The hit's RawQueryPhrase becomes the tooltip of the tab it opens, which Tab
                // waits for.
                SearchResultEntity hit = Hit("every high");
                SearchHTMLWorkItem wi = root.WorkItems.AddNew<SearchHTMLWorkItem>();
                wi.Show(workspace, hit);
                SimpleHTMLView tab = Tab(hit.RawQueryPhrase);
                Pump(() => tab.DocumentText.Contains("highlight'>"));
                Assert.Contains("<span class='highlight'><span class='foundterm'>Every</span> seed", tab.DocumentText);
                Assert.Equal("Bahai : First Author : Book of Light", Text(tab, "lblTitle"));

                ((Button)tab.Controls.Find("btnBookmark", true)[0]).PerformClick();
                // Assert.Same checks that the bookmark event carries the very entity the tab was
                // opened with.
                Assert.Same(hit, publisher.Bookmarked);
                ((Button)tab.Controls.Find("btnClose", true)[0]).PerformClick();
                // Closing the tab removes its smart part from the workspace, not only the tab
                // page.
                Assert.DoesNotContain(tab, workspace.SmartParts);

                // Opened again in the same work item: one Close closes its own tab only.
                wi.Show(workspace, hit);
                ((Button)Tab(hit.RawQueryPhrase).Controls.Find("btnClose", true)[0]).PerformClick();
                // Only the second search tab is closed; the reader opened by the constructor stays
                // in the workspace.
                Assert.Contains(reader, workspace.SmartParts);
            });
        }

        // Lookups on the selected text (under Mono: the find box's term)
        [Fact]
        public void TheReadersMenuSearchesTheLibraryAndTheBookAndOpensWikipedia()
        {
            UIThread.Run(() =>
            {
                publisher.Choose(library.BookID("Hidden Words"));
                Pump(() => reader.DocumentText != null && reader.DocumentText.Contains("heart"));

                Click(reader, "mnuSearchLibrary", "heart");
                Assert.Equal("heart", publisher.Search.SearchText);
                // The published search carries the preference's SearchResultStructure in its
                // string form.
                Assert.Equal(Preferences.Default.SearchResultStructure, publisher.Search.SearchResultStructure.ToString());

                Click(reader, "mnuSearchBook", "heart");
                // Passing 0 as the options means StringSplitOptions.None, so the number of pieces
                // minus one is the number of marks. "heart" must be marked three times in Hidden
                // Words.
                Assert.Equal(3, reader.DocumentText.Split(new[] { "'searchterm'" }, 0).Length - 1);
                Assert.Contains("<span class='searchterm' id='SEARCHTERM'>heart</span>", reader.DocumentText);

                Click(reader, "mnuWikipedia", "heart");
                Assert.Equal("Wikipedia: heart", workspace.SelectedTabPage.ToolTipText);
                // Single fails if the reader's work item holds no Wikipedia work item or more than
                // one; its State["URI"] holds the page address built from the term.
                SimpleHTMLWorkItem wiki = reader.Presenter.WorkItem.WorkItems.FindByType<SimpleHTMLWorkItem>().Single();
                Assert.Equal(new Uri("http://en.wikipedia.org/wiki/heart"), wiki.State["URI"]);
                Assert.Equal("http://en.wikipedia.org/wiki/heart", Text(wiki.view, "lblTitle"));
            });
        }

        [Fact]
        public void DictionaryAndBookSearchOpenTabsFromTheServersAnswers()
        {
            UIThread.Run(() =>
            {
                // Binding port 0 lets the system pick a free port. The port is read and the
                // listener released so that LibraryServer can listen on that port.
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                int port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                LibraryServer server = new LibraryServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"), port);
                server.Start();
                string site = "http://localhost:" + port;
                WebServicesTests.SetAppSetting("DictionaryURL", site + "/Services/DictService.asmx");
                WebServicesTests.SetAppSetting("RealBookAtomURL", site + "/books/feeds/volumes?q=");
                try
                {
                    // Shown again, the reader keeps one set of handlers; a second click while a lookup
                    // runs starts none.
                    root.WorkItems.FindByType<BookViewWorkItem>().Single().Show(workspace);
                    Click(reader, "mnuDictionary", "light");
                    Click(reader, "mnuDictionary", "light");
                    SimpleHTMLView dictionary = Tab("Dictionary: light");
                    // Two clicks on the same term must leave exactly one dictionary tab.
                    Assert.Single(workspace.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>(), p => p.ToolTipText == "Dictionary: light");
                    Assert.Contains("<h2>light</h2>", dictionary.DocumentText);
                    Assert.Contains("Library English Dictionary", dictionary.DocumentText);

                    Click(reader, "mnuRealBooks", "shepherd");
                    Click(reader, "mnuRealBooks", "shepherd");
                    SimpleHTMLView books = Tab("Big Library: shepherd");
                    Assert.Single(workspace.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>(), p => p.ToolTipText == "Big Library: shepherd");
                    Assert.Contains("<b>Psalms</b>", books.DocumentText);
                    Assert.Contains("View Full Text", books.DocumentText);
                    // The book search tab's header label reads "Lookup Results", not the term.
                    Assert.Equal("Lookup Results", Text(books, "lblTitle"));

                    // Closing a tab shows the one to its right.
                    workspace.SelectedTabPage = workspace.TabPages[1];
                    ((Button)dictionary.Controls.Find("btnClose", true)[0]).PerformClick();
                    // Page 1 is the dictionary tab, between the reader and the book results. After
                    // it closes, the book results' page, which is the view's parent, must be the
                    // one shown.
                    Assert.True(books.Parent.Visible);
                }
                finally
                {
                    // Stopping in finally frees the port even when an assertion fails.
                    server.Stop();
                }
            });
        }

        // Font, size and colours restyle the HTML views
        [Fact]
        public void ForceCSSRefreshRestylesTheReaderAndTheTabs()
        {
            UIThread.Run(() =>
            {
                Preferences p = Preferences.Default;
                // Preferences.Default is shared by all tests, so the font and colour are saved
                // here and restored in finally.
                string font = p.UIFontName, color = p.UIColorBackground;
                try
                {
                    publisher.Choose(library.BookID("Seven Valleys"));
                    Pump(() => reader.DocumentText != null && reader.DocumentText.Contains("seven valleys"));
                    root.WorkItems.AddNew<SimpleHTMLWorkItem>().Show(workspace, "<p>words</p>", "Lookup");
                    SimpleHTMLView tab = Tab("Lookup");

                    p.UIFontName = "Courier New";
                    p.UIColorBackground = "#102030";
                    // The assertions follow without Pump, so the restyle must already have
                    // rewritten both documents when Restyle returns.
                    publisher.Restyle();
                    foreach (string html in new[] { reader.DocumentText, tab.DocumentText })
                    {
                        Assert.Contains("font-family: 'Courier New'", html);
                        Assert.Contains("background-color: #102030", html);
                    }
                    // Restyling replaces the style but keeps the tab's own HTML body.
                    Assert.Contains("<p>words</p>", tab.DocumentText);
                }
                finally
                {
                    p.UIFontName = font;
                    p.UIColorBackground = color;
                }
            });
        }
    }

    // One pumping thread for all tests that make controls: the event broker sends UI handlers to the first
    // thread that built objects under a Windows Forms context, so that thread must keep pumping.
    internal static class UIThread
    {
        /// <summary>
        /// Lazy makes the first Run create the thread exactly once. Every later test reuses its
        /// context.
        /// </summary>
        private static readonly Lazy<SynchronizationContext> context = new Lazy<SynchronizationContext>(delegate
        {
            SynchronizationContext ui = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(delegate()
            {
                // The Windows Forms context is installed before any control exists, so Send later
                // runs delegates on this thread's message loop.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                ui = SynchronizationContext.Current;
                ready.Set();
                Application.Run();
            });
            // A background thread does not keep the test process alive after the last test. STA is
            // required for Windows Forms and the clipboard.
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Blocks until the new thread has published its context, so the Lazy never returns
            // null.
            ready.WaitOne();
            return ui;
        });

        public static void Run(Action test)
        {
            Exception error = null;
            // Send blocks the test thread until the body has run on the UI thread. The exception
            // is caught there and rethrown here with its original stack trace, so it fails the
            // calling test.
            context.Value.Send(delegate
            {
                try { test(); }
                catch (Exception x) { error = x; }
            }, null);
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }
    }
}
