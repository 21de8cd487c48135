using System.Collections.Generic;
using Lucene.Net.Analysis;
using Talbenor.Domain.Containers;
using Talbenor.Domain.Index;

namespace Talbenor.Domain.QueryHandling
{
    public class QueryHandling
    {
        /// <summary>
        /// The query's terms as tokens, parsed with the language's analyzer the same way
        /// SearchResultEntity turns a found fragment into tokens, so the two compare.
        /// </summary>
        public static List<Token> ClarifyPhrase(string query, string language)
        {
            return SearchResultEntity.TokensFromAnalysis(SnowBallFactory.GetSnowBall(language), query);
        }
    }
}
