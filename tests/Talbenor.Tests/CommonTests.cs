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
            Assert.Null(CountryCodes.GetCode("Spanish"));
        }

        [Fact]
        public void CommonPathKeepsThePartAfterTheLanguage()
        {
            Assert.Equal("/Bahai/Author/Book.txt", PathCleaner.CommonPath("English", "/lib/DATA/English/Bahai/Author/Book.txt"));
        }

        [Fact]
        public void RegExCleaningMakesTheTextMatchLiterally()
        {
            string pattern = RegExHelper.CleanForRegExPatternUse("a.b(c)*");
            Assert.Matches(pattern, "xa.b(c)*y");
            Assert.DoesNotMatch(pattern, "axb(c)");
        }
    }
}
