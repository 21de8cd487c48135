/*
 * Checks small shared helpers: country codes looked up by the whole language name, the part of a
 * path after the language folder, regex escaping, and the HTML clipboard format. The clipboard
 * test runs its body through UIThread.Run, so the clipboard is used on the STA thread that pumps
 * messages.
 */
using System.IO;
using System.Windows.Forms;
using Talbenor.Common;
using Talbenor.Common.Tools;
using Talbenor.Constants;
using Xunit;

namespace Talbenor.Tests
{
    public class CommonTests
    {
        [Fact]
        public void CountryCodesMatchTheWholeNameOnly()
        {
            Assert.Equal("en", CountryCodes.GetCode("English"));
            Assert.Equal("es", CountryCodes.GetCode("Spanish; Castilian"));
            // A name matches only as a whole, so "Spanish" alone finds no code.
            Assert.Null(CountryCodes.GetCode("Spanish"));
        }

        [Fact]
        public void CommonPathKeepsThePartAfterTheLanguage()
        {
            Assert.Equal("/Bahai/Author/Book.txt", PathCleaner.CommonPath("English", "/lib/DATA/English/Bahai/Author/Book.txt"));
            // The "englishman" folder earlier in the path must not be taken for the language; the
            // result still starts after DATA/English.
            Assert.Equal("/Bahai/Author/Book.txt", PathCleaner.CommonPath("English", "/englishman/DATA/English/Bahai/Author/Book.txt"));
        }

        [Fact]
        public void RegExCleaningMakesTheTextMatchLiterally()
        {
            string pattern = RegExHelper.CleanForRegExPatternUse("a.b(c)*");
            Assert.Matches(pattern, "xa.b(c)*y");
            // The escaped dot and parentheses match only themselves, so "axb(c)" fails.
            Assert.DoesNotMatch(pattern, "axb(c)");
        }
    
        // HTML copied to the clipboard in the HTML clipboard format, its offsets pointing at the fragment
        [Fact]
        public void CopyHtmlToClipBoardWritesTheFragmentBetweenItsOffsets()
        {
            string copied = null;
            UIThread.Run(() =>
            {
                ClipBoardHelper.CopyHtmlToClipBoard("<b>light é</b>");
                object data = Clipboard.GetDataObject().GetData(DataFormats.Html);
                // The HTML format can come back either as a string or as a stream, so both are
                // read.
                copied = data as string ?? new StreamReader((Stream)data).ReadToEnd();
            });
            // The offsets count UTF-8 bytes. The two-byte é shows whether they were counted in
            // characters instead.
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(copied);
            int start = int.Parse(System.Text.RegularExpressions.Regex.Match(copied, "StartFragment:(\\d+)").Groups[1].Value);
            int end = int.Parse(System.Text.RegularExpressions.Regex.Match(copied, "EndFragment:(\\d+)").Groups[1].Value);
            Assert.Equal("<b>light é</b>", System.Text.Encoding.UTF8.GetString(bytes, start, end - start));
        }
    }
}
