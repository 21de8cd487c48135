/*
 * Tests the domain layer against a small library on disk that LibraryFixture writes and indexes
 * once per test class. The fixture points the BaseInstallFolder and IndexParagraphByteSize app
 * settings at its temp folder, writes books under DATA/<language>/<religion>/<author>/ and creates
 * INDEX, and only then runs UpdateIndex, so the index is built from that content. The tests cover
 * search in the three result layouts, phrase and book-restricted queries, per-language indexes,
 * query validation, and index facts and document lookups. Rows filters a result table by its Type
 * column and Titles sorts the picked titles, so assertions don't depend on result order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Talbenor.Constants;
using Talbenor.Domain.Containers;
using Talbenor.Domain.Formatters;
using Talbenor.Domain.Index;
using Talbenor.Domain.Index.Counter;
using Talbenor.Domain.Index.Structure;
using Talbenor.Domain.Search;
using Talbenor.Domain.TalbenorDocuments;
using Talbenor.Domain.Tree;
using Talbenor.Domain.Validators;
using Xunit;

namespace Talbenor.Tests
{
    /// <summary>
    /// A small library in a temp folder (two languages, a religion each, two English authors, books
    /// with a blank line between paragraphs), indexed once through IndexManager.
    /// </summary>
    public class LibraryFixture : IDisposable
    {
        /// <summary>
        /// Adding a GUID in "N" format (32 hex digits) gives each fixture instance its own folder,
        /// so leftovers from an earlier run never mix in.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "TalbenorDomainTests-" + Guid.NewGuid().ToString("N"));

        public LibraryFixture()
        {
            // Config reads appSettings; they are set as the web service tests set theirs.
            WebServicesTests.SetAppSetting("BaseInstallFolder", Root);
            // Both settings must be in place before UpdateIndex at the end of the constructor.
            // Dispose sets this one back to null.
            WebServicesTests.SetAppSetting("IndexParagraphByteSize", "40");

            // The path segments are language, religion, author and file. The tests expect the
            // title to be the file name with underscores shown as spaces, so Book_of_Light.txt
            // becomes "Book of Light".
            Book("English/Bahai/First Author/Book_of_Light.txt",
                 "The light of the morning shines upon the garden.", "Every seed in the garden waits for the light.", "The river runs to the sea and the sea gives rain.");
            Book("English/Bahai/First Author/Hidden_Words.txt",
                 "A word of truth is a light for every heart.", "My heart finds peace and my heart rejoices.");
            Book("English/Bahai/Second Author/Seven_Valleys.txt",
                 "The journey passes through seven valleys.", "In the valley of search the seeker rides the steed of patience.", "Where grows glimwort? (None knows.");
            Book("German/Philosophie/Erster Autor/Buch_des_Lichts.txt", "Das Licht des Morgens scheint auf den Garten.", "Jeder Same wartet auf das Licht.");
            Book("German/Philosophie/Erster Autor/Verborgene_Worte.txt", "Ein Wort der Wahrheit ist ein Licht.");
            // INDEX starts empty, so the index is built from scratch.
            Directory.CreateDirectory(Path.Combine(Root, "INDEX"));

            // Indexes every language under DATA. This happens once, and all tests in the class
            // share the result.
            new IndexManager().UpdateIndex();
        }

        /// <summary>
        /// Creates any missing parent folders, then writes the paragraphs joined by a blank line
        /// with a final newline. For example, ("A", "B") becomes "A\n\nB\n".
        /// </summary>
        private void Book(string path, params string[] paragraphs)
        {
            string file = Path.Combine(Root, "DATA", path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, string.Join("\n\n", paragraphs) + "\n");
        }

        /// <summary>
        /// Looks the title up in the English index only. An unknown title makes GetByTitle return
        /// null, so reading .ID then throws.
        /// </summary>
        public string BookID(string title)
        {
            return IFDocument.GetByTitle(title, "English").ID;
        }

        /// <summary>
        /// Only the paragraph size setting is reset. Delete errors are swallowed, so a file still
        /// held open doesn't fail the run.
        /// </summary>
        public void Dispose()
        {
            WebServicesTests.SetAppSetting("IndexParagraphByteSize", null);
            try { Directory.Delete(Root, true); } catch { }
        }
    }

    /// <summary>
    /// xUnit runs the classes of one collection one after another, so tests that change the shared
    /// app settings never overlap.
    /// </summary>
    [Collection("AppSettings")]
    public class DomainTests : IClassFixture<LibraryFixture>
    {
        private readonly LibraryFixture library;

        public DomainTests(LibraryFixture library)
        {
            this.library = library;
        }

        /// <summary>
        /// Builds a DataTable filter such as "Type = 'B_File'" from the enum name. This works
        /// because the Type column holds the names as strings.
        /// </summary>
        private static DataRow[] Rows(DataTable table, NodeType type)
        {
            return table.Select("Type = '" + type + "'");
        }

        /// <summary>
        /// Sorted with the default string comparer, so the expected arrays are given in
        /// alphabetical order.
        /// </summary>
        private static string[] Titles(DataRow[] rows)
        {
            return rows.Select(r => (string)r["Title"]).OrderBy(t => t).ToArray();
        }

        // Search
        [Fact]
        public void SearchFindsAWordInEachLayout()
        {
            SearchHelper helper = new SearchHelper();
            SearchResultDataTable books = helper.GetSearchResults(SearchResultStructure.BooksOnly, "light", "English");
            Assert.Equal(new[] { "Book of Light", "Hidden Words" }, Titles(Rows(books, NodeType.B_File)));
            // "light" is in two paragraphs of Book of Light and the first of Hidden Words, which
            // gives three fragment rows.
            Assert.Equal(3, Rows(books, NodeType.C_Fragment).Length);
            // Without the setting a passage is cut to 150 characters.
            Assert.Contains(Rows(books, NodeType.C_Fragment), r => ((string)r["Title"]).Contains("shines upon the garden"));
            Assert.Empty(Rows(books, NodeType.A_Folder));

            SearchResultDataTable authors = helper.GetSearchResults(SearchResultStructure.AuthorAndBooks, "light", "English");
            // AuthorAndBooks adds author folders. Only First Author appears, because no book by
            // Second Author contains "light".
            Assert.Equal(new[] { "First Author" }, Titles(Rows(authors, NodeType.A_Folder)));

            SearchResultDataTable tree = helper.GetSearchResults(SearchResultStructure.FullTree, "light", "English");
            // FullTree also adds the religion folder above the author.
            Assert.Equal(new[] { "Bahai", "First Author" }, Titles(Rows(tree, NodeType.A_Folder)));
            Assert.Equal(2, Rows(tree, NodeType.B_File).Length);
            // A passage's own ? and ( are words, not query syntax.
            Assert.Single(Rows(helper.GetSearchResults(SearchResultStructure.BooksOnly, "glimwort", "English"), NodeType.B_File));
        }

        [Fact]
        public void SearchFindsAQuotedPhraseOnly()
        {
            // Only the first paragraph of Book of Light holds the words in that order, so one book
            // and one fragment come back.
            SearchResultDataTable found = new SearchHelper().GetSearchResults(SearchResultStructure.BooksOnly, "\"light of the morning\"", "English");
            Assert.Equal(new[] { "Book of Light" }, Titles(Rows(found, NodeType.B_File)));
            DataRow hit = Assert.Single(Rows(found, NodeType.C_Fragment));
            // The whole phrase is marked in the book, around the marks of its words.
            string book = SearchResultHTMLFormatter.FormatFullBookWithColorFragment((SearchResultEntity)hit["SearchResultEntity"]);
            Assert.Contains("<span class='foundterm'><span class='foundterm'>light</span> of the", book);
        }

        [Fact]
        public void SearchKeepsToTheTickedBooks()
        {
            string hidden = library.BookID("Hidden Words");
            // The list of selected IDs limits the search to Hidden Words, even though Book of
            // Light also contains "light".
            SearchQueryContainer query = new SearchQueryContainer("light", new List<string> { hidden }, SearchResultStructure.BooksOnly);
            SearchResultDataTable found = new SearchHelper().GetSearchResults(query, "English");
            DataRow book = Assert.Single(Rows(found, NodeType.B_File));
            Assert.Equal(hidden, book["ID"]);
            Assert.Single(Rows(found, NodeType.C_Fragment));
        }

        [Fact]
        public void SearchInTheOtherLanguageUsesItsOwnIndex()
        {
            // The German query runs against the German index. "Licht" is in both German books.
            SearchResultDataTable found = new SearchHelper().GetSearchResults(SearchResultStructure.BooksOnly, "Licht", "German");
            Assert.Equal(new[] { "Buch des Lichts", "Verborgene Worte" }, Titles(Rows(found, NodeType.B_File)));
        }

        [Fact]
        public void ValidateQueryRefusesEmptyAndMalformedQueries()
        {
            Assert.True(ValidateQuery.IsValidQueryText("light", "English").IsValid);
            // A slash between words is accepted.
            Assert.True(ValidateQuery.IsValidQueryText("light/dark", "English").IsValid);
            ValidQueryInfo empty = ValidateQuery.IsValidQueryText("", "English");
            Assert.False(empty.IsValid);
            Assert.Equal("Empty search string", empty.Message);
            // An unclosed bracket in the query is refused with a message, unlike a "(" inside
            // passage text.
            ValidQueryInfo malformed = ValidateQuery.IsValidQueryText("light AND (", "English");
            Assert.False(malformed.IsValid);
            Assert.False(string.IsNullOrEmpty(malformed.Message));
        }

        // Index facts and document lookups
        [Fact]
        public void IndexFactsAnswerFromTheIndex()
        {
            Assert.Equal(new[] { "English", "German" }, Languages.ListOfLanguages());
            Assert.Equal(new[] { "Bahai" }, Religions.ListOfReligions("English"));
            Assert.Equal(new[] { "First Author", "Second Author" }, Authors.ListOfAuthors("English", "Bahai"));
            Assert.Equal(new[] { "Erster Autor" }, Authors.ListOfAuthors("German", "Philosophie"));
            Assert.Equal(new[] { "First Author", "Second Author" }, Authors.ListOfAuthors("English"));

            // Counts terms within one book. "heart" occurs three times in Hidden Words ("every
            // heart", "My heart", "my heart"). Five entries come back, so the book has at least
            // five distinct terms.
            List<TermCount> counts = IndexCounter.GetHighFreqTerms("English", library.BookID("Hidden Words"), 5);
            Assert.Equal("heart", counts[0].Term);
            Assert.Equal(3, counts[0].Count);
            Assert.Equal(5, counts.Count);

            // Five is the number of English paragraphs that contain "the": three in Book of Light
            // and two in Seven Valleys, while Hidden Words has none.
            TermInfo[] terms = HighFreqTerms.GetHighFreqTerms("English", new[] { "contents" });
            Assert.Equal(5, terms[0].docFreq);
            Assert.Equal("the", terms[0].term.Text());
            // Zip pairs each entry with the next to check that docFreq never rises down the list.
            Assert.True(terms.Zip(terms.Skip(1), (a, b) => a.docFreq >= b.docFreq).All(x => x));
        }

        [Fact]
        public void DocumentLookupsFindBooksAndSiblings()
        {
            IFDocument book = IFDocument.GetByTitle("Book of Light", "English");
            Assert.Equal("First Author", book.Author);
            // The URL keeps the language in lower case and turns spaces in the author and title
            // into underscores.
            Assert.Equal("/english/Bahai/First_Author/Book_of_Light.aspx", book.URL);
            Assert.Equal("First Author : Book of Light", book.GetBookHeader(BookHeaderType.AuthorAndBook));
            // Siblings are the books of the same author, the book itself included.
            Assert.Equal(new[] { "Book of Light", "Hidden Words" }, book.GetSiblings().Select(d => d.Title).OrderBy(t => t).ToArray());
            Assert.Null(IFDocument.GetByTitle("No Such Book", "English"));
            Assert.Null(Talbenor.Domain.Index.Documents.IndexDocument.GetDocument("0", "English"));
            Assert.Equal("Error: SearchResultEntity is Null", SearchResultHTMLFormatter.FormatPartialBookWithColorFragment(null));
            // Three English books, though the index has more paragraph-level hits such as the five
            // above.
            Assert.Equal(3, Talbenor.Domain.Index.Documents.IndexDocument.GetAllDocuments("English").Count);
        }
    }
}
