// Stand-in for the Lucene.Net 2.x API (queries, searcher, hit collectors, filters, top docs),
// written from its callers in this program; the work is handed on to Lucene.Net 4.8.
extern alias lucene48;
using System.Collections;
using System.Collections.Generic;
using Lucene.Net.Index;
using L = lucene48::Lucene.Net;

namespace Lucene.Net.Search
{
    public abstract class Query
    {
        internal readonly L.Search.Query Inner;

        internal Query(L.Search.Query inner)
        {
            Inner = inner;
        }

        // Adds each term as key and value.
        public void ExtractTerms(Hashtable terms)
        {
            var set = new HashSet<L.Index.Term>();
            Inner.ExtractTerms(set);
            // Key and value differ in this stub: the key is the Lucene.Net 4.8 term and only the
            // value is this API's Term, unlike 2.x, which stored the same Term as both.
            foreach (var t in set) terms[t] = new Term(t.Field, t.Text);
        }

        public override string ToString()
        {
            return Inner.ToString();
        }
    }

    internal class ParsedQuery : Query
    {
        internal ParsedQuery(L.Search.Query inner) : base(inner) { }
    }

    public class TermQuery : Query
    {
        public TermQuery(Term t) : base(new L.Search.TermQuery(new L.Index.Term(t.Field(), t.Text()))) { }
    }

    public class MatchAllDocsQuery : Query
    {
        public MatchAllDocsQuery() : base(new L.Search.MatchAllDocsQuery()) { }
    }

    public abstract class HitCollector
    {
        public abstract void Collect(int doc, float score);
    }

    public abstract class Filter
    {
        // Marks the documents (numbered across the whole index) that may be hits.
        public abstract BitArray Bits(IndexReader reader);
    }

    /// <summary>
    /// Carries only the document number in this stub; 2.x's ScoreDoc also holds its score, and
    /// 2.x's TopDocs its totalHits.
    /// </summary>
    public class ScoreDoc
    {
        public int doc;
    }

    public class TopDocs
    {
        public ScoreDoc[] scoreDocs;
    }

    public class IndexSearcher
    {
        private readonly IndexReader reader;
        private readonly bool ownReader;
        private readonly L.Search.IndexSearcher inner;

        public IndexSearcher(string path) : this(IndexReader.Open(path))
        {
            ownReader = true;
        }

        public IndexSearcher(IndexReader reader)
        {
            this.reader = reader;
            inner = new L.Search.IndexSearcher(reader.Inner);
        }

        public void Search(Query query, HitCollector results)
        {
            inner.Search(query.Inner, new CollectorAdapter(results));
        }

        public TopDocs Search(Query query, Filter filter, int n)
        {
            var found = inner.Search(query.Inner, filter == null ? null : new FilterAdapter(filter, reader), n);
            var top = new TopDocs { scoreDocs = new ScoreDoc[found.ScoreDocs.Length] };
            for (int i = 0; i < top.scoreDocs.Length; i++)
                top.scoreDocs[i] = new ScoreDoc { doc = found.ScoreDocs[i].Doc };
            return top;
        }

        public Documents.Document Doc(int i)
        {
            return new Documents.Document(inner.Doc(i));
        }

        public void Close()
        {
            if (ownReader) reader.Close();
        }

        // Passes hits on in document order, numbered across the whole index.
        private class CollectorAdapter : L.Search.ICollector
        {
            private readonly HitCollector collector;
            private L.Search.Scorer scorer;
            private int docBase;

            public CollectorAdapter(HitCollector collector) { this.collector = collector; }
            public void SetScorer(L.Search.Scorer s) { scorer = s; }
            public void SetNextReader(L.Index.AtomicReaderContext context) { docBase = context.DocBase; }
            public void Collect(int doc) { collector.Collect(docBase + doc, scorer.GetScore()); }
            public bool AcceptsDocsOutOfOrder => false;
        }

        private class FilterAdapter : L.Search.Filter
        {
            private readonly Filter filter;
            private readonly IndexReader reader;
            private BitArray bits;

            public FilterAdapter(Filter filter, IndexReader reader)
            {
                this.filter = filter;
                this.reader = reader;
            }

            public override L.Search.DocIdSet GetDocIdSet(L.Index.AtomicReaderContext context, L.Util.IBits acceptDocs)
            {
                if (bits == null) bits = filter.Bits(reader);
                int max = context.AtomicReader.MaxDoc;
                var set = new L.Util.FixedBitSet(max);
                for (int i = 0; i < max && context.DocBase + i < bits.Length; i++)
                    if (bits[context.DocBase + i]) set.Set(i);
                return L.Search.BitsFilteredDocIdSet.Wrap(set, acceptDocs);
            }
        }
    }
}

namespace Lucene.Net.QueryParsers
{
    using Lucene.Net.Analysis;
    using Lucene.Net.Search;

    public class QueryParser
    {
        private readonly L.QueryParsers.Classic.QueryParser inner;

        public QueryParser(string field, Analyzer analyzer)
        {
            inner = new L.QueryParsers.Classic.QueryParser(L.Util.LuceneVersion.LUCENE_48, field, analyzer.Inner);
            // 2.x made a phrase of a word the analyzer splits into several tokens.
            inner.AutoGeneratePhraseQueries = true;
        }

        // In 2.x syntax '/' is a plain character; 4.8 would start a regular expression with it.
        public Query Parse(string query)
        {
            return new ParsedQuery(inner.Parse(query.Replace("/", "\\/")));
        }

        // 2.x leaves '/' as it is; Parse escapes it.
        public static string Escape(string s)
        {
            return L.QueryParsers.Classic.QueryParser.Escape(s).Replace("\\/", "/");
        }
    }
}

namespace Lucene.Net.Highlight
{
    using Lucene.Net.Analysis;
    using Lucene.Net.Search;
    using H = lucene48::Lucene.Net.Search.Highlight;

    public class SimpleHTMLFormatter
    {
        internal readonly H.SimpleHTMLFormatter Inner;
        public SimpleHTMLFormatter(string preTag, string postTag) { Inner = new H.SimpleHTMLFormatter(preTag, postTag); }
    }

    public class QueryScorer
    {
        internal readonly H.QueryScorer Inner;
        public QueryScorer(Query query) { Inner = new H.QueryScorer(query.Inner); }
    }

    public class SimpleFragmenter
    {
        internal readonly H.SimpleFragmenter Inner;
        public SimpleFragmenter(int fragmentSize) { Inner = new H.SimpleFragmenter(fragmentSize); }
    }

    public class Highlighter
    {
        private readonly H.Highlighter inner;

        public Highlighter(SimpleHTMLFormatter formatter, QueryScorer scorer)
        {
            inner = new H.Highlighter(formatter.Inner, scorer.Inner);
        }

        public void SetTextFragmenter(SimpleFragmenter fragmenter)
        {
            inner.TextFragmenter = fragmenter.Inner;
        }

        public void SetMaxDocBytesToAnalyze(int byteCount)
        {
            inner.MaxDocCharsToAnalyze = byteCount;
        }

        public string GetBestFragment(Analyzer analyzer, string fieldName, string text)
        {
            return inner.GetBestFragment(analyzer.Inner, fieldName, text);
        }
    }
}

namespace Lucene.Net.Util
{
    // A heap whose Top is the least element by LessThan.
    public abstract class PriorityQueue
    {
        private Heap heap;

        protected void Initialize(int maxSize)
        {
            heap = new Heap(maxSize, this);
        }

        public abstract bool LessThan(object a, object b);

        public void Put(object element) { heap.Add(element); }
        public int Size() { return heap.Count; }
        public object Top() { return heap.Top; }
        public object Pop() { return heap.Pop(); }

        private class Heap : L.Util.PriorityQueue<object>
        {
            private readonly PriorityQueue owner;
            public Heap(int maxSize, PriorityQueue owner) : base(maxSize) { this.owner = owner; }
            protected override bool LessThan(object a, object b) { return owner.LessThan(a, b); }
        }
    }
}
