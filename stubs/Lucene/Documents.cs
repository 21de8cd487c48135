// Stand-in for the Lucene.Net 2.x API (documents and fields), written from its callers in this program;
// the work is handed on to Lucene.Net 4.8.
extern alias lucene48;
using L = lucene48::Lucene.Net;

namespace Lucene.Net.Documents
{
    public class Document
    {
        internal readonly L.Documents.Document Inner;

        public Document() : this(new L.Documents.Document()) { }

        internal Document(L.Documents.Document inner)
        {
            Inner = inner;
        }

        public void Add(Field field)
        {
            Inner.Add(field.Inner);
        }

        public string Get(string name)
        {
            return Inner.Get(name);
        }

        public Field GetField(string name)
        {
            var f = Inner.GetField(name);
            return f == null ? null : new Field(f);
        }
    }

    public class Field
    {
        public sealed class Store
        {
            public static readonly Store YES = new Store(true);
            internal readonly bool Stored;
            private Store(bool stored) { Stored = stored; }
        }

        public sealed class Index
        {
            public static readonly Index TOKENIZED = new Index(true);
            public static readonly Index UN_TOKENIZED = new Index(false);
            internal readonly bool Tokenized;
            private Index(bool tokenized) { Tokenized = tokenized; }
        }

        public sealed class TermVector
        {
            public static readonly TermVector NO = new TermVector(false);
            public static readonly TermVector YES = new TermVector(true);
            internal readonly bool Stored;
            private TermVector(bool stored) { Stored = stored; }
        }

        internal readonly L.Index.IIndexableField Inner;

        internal Field(L.Index.IIndexableField inner)
        {
            Inner = inner;
        }

        public Field(string name, string value, Store store, Index index) : this(name, value, store, index, TermVector.NO) { }

        public Field(string name, string value, Store store, Index index, TermVector termVector)
        {
            // Every field is indexed here, since Index offers only TOKENIZED and UN_TOKENIZED and
            // Store only YES; 2.x also had Index.NO and Store.NO.
            var type = new L.Documents.FieldType
            {
                IsStored = store.Stored,
                IsIndexed = true,
                IsTokenized = index.Tokenized,
                StoreTermVectors = termVector.Stored
            };
            Inner = new L.Documents.Field(name, value, type);
        }

        public string StringValue()
        {
            return Inner.GetStringValue();
        }
    }
}
