// Stand-in for the Lucene.Net 2.x API (analyzers, tokens), written from its callers in this program;
// the work is handed on to Lucene.Net 4.8.
extern alias lucene48;
using System.IO;
using L = lucene48::Lucene.Net;
using V = lucene48::Lucene.Net.Util.LuceneVersion;

namespace Lucene.Net.Analysis
{
    public abstract class Analyzer
    {
        internal readonly L.Analysis.Analyzer Inner;

        /// <summary>
        /// The constructor is internal and TokenStream is not virtual, so analyzers here can only
        /// wrap a 4.8 analyzer, unlike 2.x, where subclasses override the abstract TokenStream.
        /// </summary>
        internal Analyzer(L.Analysis.Analyzer inner)
        {
            Inner = inner;
        }

        // The stream is only a handle: no 4.8 stream is opened for it, so callers need not close it.
        public TokenStream TokenStream(string fieldName, TextReader reader)
        {
            return new TokenStream(this, fieldName, reader);
        }
    }

    public sealed class TokenStream
    {
        internal readonly Analyzer Analyzer;
        internal readonly string FieldName;
        internal readonly TextReader Reader;

        internal TokenStream(Analyzer analyzer, string fieldName, TextReader reader)
        {
            Analyzer = analyzer;
            FieldName = fieldName;
            Reader = reader;
        }
    }

    public class Token
    {
        private readonly string termText;
        private readonly int startOffset;

        /// <summary>
        /// end is dropped in this stub, unlike 2.x, whose Token keeps it for EndOffset().
        /// </summary>
        public Token(string text, int start, int end)
        {
            termText = text;
            startOffset = start;
        }

        public string TermText() { return termText; }
        public int StartOffset() { return startOffset; }
    }

    public class StopAnalyzer
    {
        public static readonly string[] ENGLISH_STOP_WORDS = new System.Collections.Generic.List<string>(L.Analysis.Core.StopAnalyzer.ENGLISH_STOP_WORDS_SET).ToArray();
    }
}

namespace Lucene.Net.Analysis.Standard
{
    public class StandardAnalyzer : Analyzer
    {
        public StandardAnalyzer() : base(new L.Analysis.Standard.StandardAnalyzer(V.LUCENE_48)) { }
    }
}

namespace Lucene.Net.Analysis.Snowball
{
    public class SnowballAnalyzer : Analyzer
    {
        // name picks the Snowball stemmer, e.g. "English" or "German".
        public SnowballAnalyzer(string name) : base(new L.Analysis.Snowball.SnowballAnalyzer(V.LUCENE_48, name)) { }
    }
}

namespace Talbenor.Analyzers.CJK
{
    public class CJKAnalyzer : Lucene.Net.Analysis.Analyzer
    {
        public CJKAnalyzer() : base(new L.Analysis.Cjk.CJKAnalyzer(V.LUCENE_48)) { }
    }
}

namespace Talbenor.Analyzers.Chinese
{
    public class ChineseAnalyzer : Lucene.Net.Analysis.Analyzer
    {
        public ChineseAnalyzer() : base(new L.Analysis.Cn.ChineseAnalyzer()) { }
    }
}

namespace Talbenor.Analyzers.Czech
{
    public class CzechAnalyzer : Lucene.Net.Analysis.Analyzer
    {
        public CzechAnalyzer() : base(new L.Analysis.Cz.CzechAnalyzer(V.LUCENE_48)) { }
    }
}

namespace Analyzers.Arabic
{
    public class ArabicAnalyzer : Lucene.Net.Analysis.Analyzer
    {
        public ArabicAnalyzer() : base(new L.Analysis.Ar.ArabicAnalyzer(V.LUCENE_48)) { }
    }
}

namespace Analyzers.Brazilian
{
    public class BrazilianAnalyzer : Lucene.Net.Analysis.Analyzer
    {
        public BrazilianAnalyzer() : base(new L.Analysis.Br.BrazilianAnalyzer(V.LUCENE_48)) { }
    }
}
