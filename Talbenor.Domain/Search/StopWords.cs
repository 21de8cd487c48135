using Lucene.Net.Analysis;

namespace Talbenor.Domain.Search
{
    public class StopWords
    {
        /// <summary>
        /// Words left out of the highlighted query terms. English uses the analyzer's English stop
        /// words; other languages list none.
        /// </summary>
        public static string[] Language(string language)
        {
            if (language != null && language.ToUpper().Trim() == "ENGLISH") return StopAnalyzer.ENGLISH_STOP_WORDS;
            return new string[0];
        }
    }
}
