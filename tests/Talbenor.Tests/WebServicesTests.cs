/*
 * Drives the WebServices gateways against a LibraryServer that the constructor starts in this
 * process, on a free loopback port, serving files from a data folder beside the test binaries. The
 * constructor then rewrites the app settings so every service URL points at that server and the
 * library points at a fresh temp folder. xUnit makes a new instance for each test, so each test
 * gets its own server and library, and Dispose stops the server and deletes the library. Expected
 * values are read from the same data folder the server serves.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Talbenor.StandInServer;
using Talbenor.WebServices.ContentUpdate;
using Talbenor.WebServices.Domain;
using Talbenor.WebServices.Formatters;
using Talbenor.WebServices.Gateways;
using Talbenor.WebServices.Register;
using Xunit;

namespace Talbenor.Tests
{
    /// <summary>
    /// The web service clients against the stand-in server, started in this process on a free port with
    /// its own data folder; the settings point at it and the library lives in a new temp folder.
    /// </summary>
    [Collection("AppSettings")]
    public class WebServicesTests : IDisposable
    {
        private readonly LibraryServer server;
        private readonly string site;
        /// <summary>
        /// Unique per test instance. The folder only comes into being when LibraryBook or the code
        /// under test creates it.
        /// </summary>
        private readonly string library = Path.Combine(Path.GetTempPath(), "tbws-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The server serves from this folder, and ServerBook reads expected content from it.
        /// </summary>
        private readonly string serverData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

        public WebServicesTests()
        {
            // Binding to port 0 makes the OS pick a free port. The listener is stopped right after
            // reading the port, so the server can bind to it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            site = "http://localhost:" + port;
            server = new LibraryServer(serverData, port);
            server.Start();
            // Every URL is built from site, so the gateways reach this instance's server at the
            // paths it answers.
            SetAppSetting("BaseInstallFolder", library);
            SetAppSetting("OnLineCheckHost", "localhost");
            SetAppSetting("ContentUpdateURL", site + "/WinApp/Services/WinApp.asmx");
            SetAppSetting("DictionaryURL", site + "/Services/DictService.asmx");
            SetAppSetting("RegisterInstallURL", site + "/Services/Rest.svc/Register");
            SetAppSetting("RealBookAtomURL", site + "/books/feeds/volumes?q=");
        }

        public void Dispose()
        {
            // In the test that stops the server itself, this is the second call to Stop.
            server.Stop();
            if (Directory.Exists(library))
                Directory.Delete(library, true);
        }

        /// <summary>
        /// Making a web service client makes Mono switch to System.Web's configuration system, which (as
        /// .NET Framework does) keeps one read-only AppSettings collection; that collection is changed.
        /// </summary>
        internal static void SetAppSetting(string key, string value)
        {
            new Talbenor.WebServices.Dictionary.DictService();
            NameValueCollection settings = ConfigurationManager.AppSettings;
            // IsReadOnly is a non-public property of NameObjectCollectionBase. Clearing it through
            // reflection stops Set from throwing NotSupportedException. Set replaces the key's
            // value, or adds the key if it is missing.
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(settings, false, null);
            settings.Set(key, value);
        }

        private string ServerBook(string relative)
        {
            return Path.Combine(serverData, "DATA", "English", relative);
        }

        private string LibraryBook(string relative)
        {
            // Creates the parent folders, so the caller can write the returned path at once.
            string path = Path.Combine(library, "DATA", "English", relative);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            return path;
        }

        [Fact]
        public async Task UpdateListGatewayRaisesItsEventsWithTheDocumentsTheLibraryLacksOrHoldsAtAnotherSize()
        {
            string genesis = Path.Combine("Christian", "King James Bible", "Genesis.txt");
            string psalms = Path.Combine("Christian", "King James Bible", "Psalms.txt");
            // Genesis as a download writes it (same size), Psalms changed since.
            string[] lines = File.ReadAllText(ServerBook(genesis)).Replace("\r\n", "\n").Split('\n');
            // Encoding.UTF8 writes a byte order mark, so this copy matches the bytes the gateway
            // counts for a downloaded book of the same text.
            File.WriteAllText(LibraryBook(genesis), string.Join(Environment.NewLine, lines), Encoding.UTF8);
            // A short text, so its size differs from the server's Psalms.
            File.WriteAllText(LibraryBook(psalms), "The LORD is my shepherd.", Encoding.UTF8);

            ContentUpdateGateway gateway = new ContentUpdateGateway();
            bool sent = false;
            // The values event may fire on another thread after StartGetUpdateList returns, so the
            // test blocks on this event, for at most 30 seconds.
            ManualResetEvent retrieved = new ManualResetEvent(false);
            gateway.OnRequestSent += delegate { sent = true; };
            gateway.OnValuesRetrieved += delegate { retrieved.Set(); };
            await Task.Run(() => gateway.StartGetUpdateList("English"));

            Assert.True(retrieved.WaitOne(30000));
            Assert.True(sent);
            Assert.True(gateway.HasMasterLibraryItems);
            // Sorted with the ordinal comparer so the check does not depend on the order the
            // server sends. Genesis is absent because its size matches; Psalms is listed because
            // its size differs; Matthew and Meditations are listed because the library lacks them.
            List<string> paths = gateway.Items.ConvertAll(i => i.P);
            paths.Sort(StringComparer.Ordinal);
            Assert.Equal(new[] { @"\Christian\King James Bible\Matthew.txt", @"\Christian\King James Bible\Psalms.txt", @"\Philosophy\Marcus Aurelius\Meditations.txt" }, paths);
            LibraryItem psalmsItem = gateway.Items.Find(i => i.P.EndsWith("Psalms.txt"));
            // C holds HTML-encoded text with <p> marking line breaks. Decoding it and turning each
            // <p> into NewLine gives text comparable to the server file with its endings
            // normalised.
            string restored = WebUtility.HtmlDecode(psalmsItem.C).Replace("<p>", Environment.NewLine);
            Assert.Equal(File.ReadAllText(ServerBook(psalms)).Replace("\r\n", "\n").Replace("\n", Environment.NewLine), restored);
        }

        [Fact]
        public void DictionaryLookupGivesTheServersDefinitionsAndNoneForAnUnknownWord()
        {
            // The server's data gives two entries for "light". The first comes from the
            // dictionary, and the thesaurus name appears in the formatted HTML.
            List<DictionaryItem> light = DictionaryGateway.GetDictionaryResults("light");
            Assert.Equal(2, light.Count);
            Assert.Equal("light", light[0].Word);
            Assert.Equal("Library English Dictionary", light[0].DictionaryName);
            Assert.Contains("visible", light[0].Definition);
            Assert.Contains("Library Thesaurus", DictionaryItemFormatter.HTML(light));

            // An unknown word yields an empty list, not null, and the formatter still produces a
            // message for it.
            List<DictionaryItem> unknown = DictionaryGateway.GetDictionaryResults("qwertyuiop");
            Assert.Empty(unknown);
            Assert.Contains("No Definitions Found", DictionaryItemFormatter.HTML(unknown));
        }

        [Fact]
        public void BookSearchGatewayReadsTheServersFeedOfMatchingBooks()
        {
            List<RealBookItem> books = RealBookGateway.GetRealBookSearchResult("shepherd");
            Assert.Single(books);
            Assert.Equal(new[] { "Psalms" }, books[0].Titles);
            Assert.Equal(new[] { "King James Bible" }, books[0].Authors);
            Assert.Contains("my shepherd", books[0].Quote);
            Assert.StartsWith(site + "/books/text/English/", books[0].PreviewLink.AbsoluteUri);
            Assert.Contains("View Full Text", RealBookFormatter.HTML(books));

            // A two-word query with no matching book gives an empty list. With the server down,
            // the same call returns null instead.
            Assert.Empty(RealBookGateway.GetRealBookSearchResult("shepherd zebra"));
        }

        [Fact]
        public void InstallRegistrationIsRecordedByTheServer()
        {
            // DoRegister is expected to reach the server at RegisterInstallURL. A GET on that same
            // URL then returns what the server recorded.
            RegisterInstall.DoRegister();
            using (WebClient wc = new WebClient())
                Assert.Contains("<install ", wc.DownloadString(site + "/Services/Rest.svc/Register"));
        }

        [Fact]
        public void WithTheServerStoppedTheLookupsSayTheConnectionFailed()
        {
            // With the server down, the two gateways fail differently. The dictionary returns one
            // item whose Word is "Error", and the book search returns null. Each formatter turns
            // its own case into a connection message.
            server.Stop();

            List<DictionaryItem> dictionary = DictionaryGateway.GetDictionaryResults("light");
            Assert.Equal("Error", Assert.Single(dictionary).Word);
            Assert.Contains("Unable to connect", DictionaryItemFormatter.HTML(dictionary));

            List<RealBookItem> books = RealBookGateway.GetRealBookSearchResult("shepherd");
            Assert.Null(books);
            Assert.Contains("Please check your internet connection", RealBookFormatter.HTML(books));
        }
    }
}
