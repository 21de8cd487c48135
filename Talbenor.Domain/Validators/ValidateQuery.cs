using System;
using System.Web;

using Talbenor.Common.Configuration;

using Lucene.Net.Analysis;
using Lucene.Net.QueryParsers;

namespace Talbenor.Domain.Validators
{
    public class ValidateQuery
    {
        /// <summary>
        /// Return a boolean value depending on if the Query text can be parsed successfully by Lucene Queryparser using the appropriate analyzer for the given language.
        /// </summary>
        public static ValidQueryInfo IsValidQueryText(string QueryText, string Language)
        {
            // Starts valid; only an empty string or a parse failure clears it.
            ValidQueryInfo retInfo = new ValidQueryInfo(true);
            try
            {
                if (string.IsNullOrEmpty(QueryText)) 
                {
                    retInfo.IsValid = false;
                    retInfo.Message = "Empty search string";
                }
                else
                {
                    // Parses with the same language analyzer and default contents field as
                    // searching, so the check matches what the real search would accept.
                    Analyzer snowball = Index.SnowBallFactory.GetSnowBall(Language);

                    QueryParser qp = new QueryParser("contents", snowball);

                    try
                    {
                        qp.Parse(QueryText);
                    }
                    catch (Exception ee)
                    {
                        retInfo.IsValid = false;
                        // The parser's message is passed on so the user can see what is wrong with
                        // the syntax.
                        retInfo.Message = ee.Message;
                    }

                }
            }
            catch (Exception ee) { throw new Exception("IsValidQueryText " + QueryText, ee); }
            return retInfo;
        }
    }
}
