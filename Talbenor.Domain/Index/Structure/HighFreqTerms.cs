/*
 * Finds the terms with the highest document frequency in a Lucene index, limited to the given
 * fields. Terms stream from the reader into a min-heap ordered by document frequency. The heap
 * drops its smallest entry whenever it fills, so only the most frequent terms survive. The heap is
 * then drained into an array in descending order.
 */
using System;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Analysis;
using Lucene.Net.QueryParsers;
using Lucene.Net.Util;

namespace Talbenor.Domain.Index.Structure
{
    public class HighFreqTerms
    {

        /// <summary>
        /// Term limit used by the language overload; it is a mutable static, so a change affects
        /// every later call.
        /// </summary>
        public static int defaultNumTerms = 10000;

        public static TermInfo[] GetHighFreqTerms(string Language, string[] fields)
        {
            // Opens the index folder for the language; the called overload closes the reader when
            // it finishes.
            return GetHighFreqTerms(IndexReader.Open(Files.FolderHelper.INDEXFolderSub(Language)), defaultNumTerms, fields);
        }


        public static TermInfo[] GetHighFreqTerms(IndexReader reader, int numTerms, string[] fields) 
        {
            // A null field list returns null before any term is read.
            if (fields == null) return null;
            

            TermInfoQueue termInfoQueue = new TermInfoQueue(numTerms);
            TermEnum terms = reader.Terms();
            int minFreq = 0;
            
            while (terms.Next()) 
            {
                string field = terms.Term().Field();
                // Only terms whose field is in fields are kept, since keep set to true means skip;
                // an empty array keeps every field.
                if (fields.Length > 0) 
                {
                    bool keep = true;
                    for (int i = 0; i < fields.Length; i++) 
                    {
                        if (field == fields[i]) 
                        {
                            keep = false;
                            break;
                        }
                    }
                    if (keep) 
                    {
                        continue;
                    }
                }

                // Once the heap has filled, minFreq is its smallest frequency, and a new term must
                // beat it strictly to enter.
                if (terms.DocFreq() > minFreq) 
                {
                    termInfoQueue.Put(new TermInfo(terms.Term(), terms.DocFreq()));
                    // The heap is popped as soon as it reaches numTerms entries, which removes its
                    // lowest-frequency term.
                    if (termInfoQueue.Size() >= numTerms) 
                    {
                        // if tq overfull
                        termInfoQueue.Pop(); // remove smallest term
                        minFreq = ((TermInfo)termInfoQueue.Top()).docFreq;
                    }
                }
            }

            TermInfo[] res = new TermInfo[termInfoQueue.Size()];
            for (int i = 0; i < res.Length; i++) 
            {
                // Pop yields terms in ascending frequency, so filling the array from the end puts
                // the most frequent term first.
                res[res.Length - i - 1] = (TermInfo)termInfoQueue.Pop();
            }

            // Closes the reader, including one passed in by the caller.
            reader.Close();

            return res;

        }
    }

    public class TermInfo
    {
        public Term term;
        public int docFreq;

        public TermInfo(Term t, int df)
        {
            term = t;
            docFreq = df;
        }
    }

    public class TermInfoQueue : PriorityQueue
    {
        public TermInfoQueue(int size)
        {
            Initialize(size);
        }
        
        /// <summary>
        /// Ordering by docFreq makes Top and Pop return the least frequent term.
        /// </summary>
        public override bool LessThan(object a, object b)
        {
            TermInfo termInfoA = (TermInfo)a;
            TermInfo termInfoB = (TermInfo)b;
            return termInfoA.docFreq < termInfoB.docFreq;
        }
    }
}
