/*
 * Sums term frequencies over the records in a language's index that share one parentid, and
 * returns the most frequent terms. GetDocNumbers finds the document numbers whose parentid equals
 * the given ID. GetHighFreqTerms reads the first term vector of each of those documents and adds
 * the counts per term text. It then sorts by count, highest first, and keeps the top MaxToReturn
 * entries. Each method opens its own reader on the language's index folder and closes it before
 * returning.
 */
using System;
using System.Collections.Generic;
using Lucene.Net.Search;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Analysis;
using Talbenor.Domain.Files;
using Talbenor.Domain.Search;
using Talbenor.Common.Tools;

namespace Talbenor.Domain.Index.Counter
{
    public class IndexCounter
    {

        

        public static List<TermCount> GetHighFreqTerms(string Language, string ID, int MaxToReturn)
        {
            IndexSearcher searcher = Search.IndexSearcherFactory.GetIndexSearcher(FolderHelper.INDEXFolderSub(Language));
            IndexReader reader = IndexReader.Open(FolderHelper.INDEXFolderSub(Language));
            Dictionary<string, int> _terms = new Dictionary<string, int>();
            List<KeyValuePair<string, int>> _sortedTerms = new List<KeyValuePair<string, int>>();
            List<Int32> Docs = GetDocNumbers(ID, Language);
            foreach (int i in Docs)
            {
                // Only the first stored term vector of each document is read; paragraph records
                // store exactly one, for contents.
                TermFreqVector[] termFreqVector = reader.GetTermFreqVectors(i);
                TermFreqVector tfv = termFreqVector[0];
                for (int termCounter = 0; termCounter < tfv.GetTerms().Length; termCounter++)
                {
                    string termText = tfv.GetTerms()[termCounter];
                    int termCount = tfv.GetTermFrequencies()[termCounter];
                    if (_terms.ContainsKey(termText))
                        _terms[termText] += termCount;
                    else
                        _terms.Add(termText, termCount);

                }

            }
         

            _sortedTerms.AddRange(_terms);
            // Sorts descending by count, e.g. {a:3, b:7} becomes b then a; List.Sort is not
            // stable, so tied terms come out in no fixed order.
            _sortedTerms.Sort((KeyValuePair<string, int> x, KeyValuePair<string, int> y) => { return (y.Value.CompareTo(x.Value)); });
            List<TermCount> ret = new List<TermCount>();
            foreach (KeyValuePair<string, int> item in _sortedTerms)
            {
                // MaxToReturn counts down as entries are taken; a value of 0 or less returns an
                // empty list.
                if (MaxToReturn < 1) break;
                ret.Add(new TermCount(item.Key, item.Value));
                MaxToReturn--;
            }
            searcher.Close();
            reader.Close();
            return ret;
       
        }

        public static List<int> GetDocNumbers(string ID, string Language)
        {
            IndexReader reader = IndexReader.Open(FolderHelper.INDEXFolderSub(Language));
            
            TermDocs td = reader.TermDocs(new Term("parentid", ID.ToString()));
            // Only one Read call is made, so at most the first 1000 matching documents are
            // returned.
            int[] doc = new int[1000];
            int[] freqs = new int[1000];

            int read = td.Read(doc, freqs);
            List<int> myDocs = new List<int>();
            // Only the slots the read filled are taken, so document number 0 counts too.
            for (int i = 0; i < read; i++)
                myDocs.Add(doc[i]);
            reader.Close();


            return myDocs;


        }








    }
}
