/*
 * Reports whether the trimmed query starts and ends with a double quote, so it reads as one quoted
 * phrase.
 */
using System;
using Lucene.Net.Index;

namespace Talbenor.Domain.Search
{
    public class Fragments
    {
       

        public static bool IsQueryASinglePhrase(string queryText)
        {
            queryText = queryText.Trim();
            if (queryText.StartsWith("\"") && queryText.EndsWith("\"")) return true;
            return false;
        }













    }
}
