// Stand-in for the Lucene.Net 2.x API (index writing and reading, terms, term docs, term vectors),
// written from its callers in this program; the work is handed on to Lucene.Net 4.8.
extern alias lucene48;
using System;
using System.Collections.Generic;
using Lucene.Net.Analysis;
using L = lucene48::Lucene.Net;
using V = lucene48::Lucene.Net.Util.LuceneVersion;

namespace Lucene.Net.Index
{
    public class IndexWriter
    {
        private readonly L.Index.IndexWriter inner;
        private readonly L.Analysis.Analyzer analyzer;
        // 2.x indexed at most 10000 terms of a field unless told otherwise.
        private int maxFieldLength = 10000;

        public IndexWriter(string path, Analyzer a, bool create)
        {
            analyzer = a.Inner;
            var config = new L.Index.IndexWriterConfig(V.LUCENE_48, analyzer)
            {
                OpenMode = create ? L.Index.OpenMode.CREATE : L.Index.OpenMode.APPEND
            };
            inner = new L.Index.IndexWriter(L.Store.FSDirectory.Open(path), config);
            // In 2.x a created index is on disk at once, empty, and readers can open it.
            if (create) inner.Commit();
        }

        public void SetMaxFieldLength(int maxFieldLength)
        {
            this.maxFieldLength = maxFieldLength;
        }

        public void AddDocument(Documents.Document doc)
        {
            if (maxFieldLength == int.MaxValue) inner.AddDocument(doc.Inner);
            else inner.AddDocument(doc.Inner, new L.Analysis.Miscellaneous.LimitTokenCountAnalyzer(analyzer, maxFieldLength));
        }

        public void Optimize()
        {
            inner.ForceMerge(1);
        }

        public void Close()
        {
            inner.Dispose();
        }
    }

    public class IndexReader
    {
        internal readonly L.Index.DirectoryReader Inner;

        internal IndexReader(L.Index.DirectoryReader inner)
        {
            Inner = inner;
        }

        public static IndexReader Open(string path)
        {
            return new IndexReader(L.Index.DirectoryReader.Open(L.Store.FSDirectory.Open(path)));
        }

        public static bool IndexExists(string path)
        {
            if (!System.IO.Directory.Exists(path)) return false;
            using (var dir = L.Store.FSDirectory.Open(path))
                return L.Index.DirectoryReader.IndexExists(dir);
        }

        public int NumDocs()
        {
            return Inner.NumDocs;
        }

        public Documents.Document Document(int n)
        {
            return new Documents.Document(Inner.Document(n));
        }

        public TermDocs TermDocs(Term term)
        {
            return new TermDocs(L.Index.MultiFields.GetTermDocsEnum(Inner, L.Index.MultiFields.GetLiveDocs(Inner), term.Field(), new L.Util.BytesRef(term.Text())));
        }

        public TermEnum Terms()
        {
            return new TermEnum(Inner);
        }

        // Positioned on the first term at or after t, as in 2.x (Term() answers before any Next()).
        public TermEnum Terms(Term t)
        {
            var e = new TermEnum(Inner);
            e.SeekTo(t);
            return e;
        }

        public TermFreqVector[] GetTermFreqVectors(int docNumber)
        {
            var fields = Inner.GetTermVectors(docNumber);
            if (fields == null) return null;
            var vectors = new List<TermFreqVector>();
            foreach (string field in fields)
            {
                var terms = new List<string>();
                var freqs = new List<int>();
                var te = fields.GetTerms(field).GetEnumerator();
                while (te.MoveNext())
                {
                    terms.Add(te.Term.Utf8ToString());
                    freqs.Add((int)te.TotalTermFreq);
                }
                vectors.Add(new TermFreqVector(terms.ToArray(), freqs.ToArray()));
            }
            return vectors.ToArray();
        }

        public void Close()
        {
            Inner.Dispose();
        }
    }

    /// <summary>
    /// Plain field and text holder in this stub: unlike 2.x's Term it has no Equals, GetHashCode or
    /// CompareTo, so two Terms with the same field and text are different keys.
    /// </summary>
    public class Term
    {
        private readonly string field;
        private readonly string text;

        public Term(string fld, string txt)
        {
            field = fld;
            text = txt;
        }

        public string Field() { return field; }
        public string Text() { return text; }
    }

    /// <summary>
    /// Offers only Read in this stub; 2.x's TermDocs also steps one posting at a time with Next,
    /// Doc and Freq and can Seek to another term.
    /// </summary>
    public class TermDocs
    {
        private readonly L.Index.DocsEnum docs;

        internal TermDocs(L.Index.DocsEnum docs)
        {
            this.docs = docs;
        }

        // Fills docs and freqs from the next postings and returns how many were filled.
        public int Read(int[] docNumbers, int[] freqs)
        {
            int i = 0;
            while (docs != null && i < docNumbers.Length && docs.NextDoc() != L.Search.DocIdSetIterator.NO_MORE_DOCS)
            {
                docNumbers[i] = docs.DocID;
                freqs[i] = docs.Freq;
                i++;
            }
            return i;
        }
    }

    // Walks the terms of every field, fields in name order, as the 2.x enumeration did.
    public class TermEnum
    {
        private readonly L.Index.Fields fields;
        private readonly List<string> names = new List<string>();
        private int fieldIndex = -1;
        private L.Index.TermsEnum terms;
        private Term current;

        internal TermEnum(L.Index.IndexReader reader)
        {
            fields = L.Index.MultiFields.GetFields(reader);
            if (fields != null) names.AddRange(fields);
            names.Sort(StringComparer.Ordinal);
        }

        internal void SeekTo(Term t)
        {
            fieldIndex = names.FindIndex(n => string.CompareOrdinal(n, t.Field()) >= 0) - 1;
            if (fieldIndex == -2) { fieldIndex = names.Count; return; }
            if (NextField() && names[fieldIndex] == t.Field())
            {
                var status = terms.SeekCeil(new L.Util.BytesRef(t.Text()));
                if (status != L.Index.TermsEnum.SeekStatus.END) { current = new Term(names[fieldIndex], terms.Term.Utf8ToString()); return; }
                terms = null;
            }
            Next();
        }

        private bool NextField()
        {
            terms = null;
            while (terms == null && ++fieldIndex < names.Count)
                terms = fields.GetTerms(names[fieldIndex])?.GetEnumerator();
            return terms != null;
        }

        public bool Next()
        {
            while (terms != null || NextField())
            {
                if (terms.MoveNext())
                {
                    current = new Term(names[fieldIndex], terms.Term.Utf8ToString());
                    return true;
                }
                terms = null;
            }
            current = null;
            return false;
        }

        public Term Term()
        {
            return current;
        }

        public int DocFreq()
        {
            return terms.DocFreq;
        }
    }

    /// <summary>
    /// Keeps only terms and their frequencies; 2.x's vector also gives its field through GetField
    /// and a term's place through IndexOf.
    /// </summary>
    public class TermFreqVector
    {
        private readonly string[] terms;
        private readonly int[] freqs;

        internal TermFreqVector(string[] terms, int[] freqs)
        {
            this.terms = terms;
            this.freqs = freqs;
        }

        public string[] GetTerms() { return terms; }
        public int[] GetTermFrequencies() { return freqs; }
    }
}
