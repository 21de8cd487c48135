/*
 * Picks the Lucene analyzer for a language name, matched case-insensitively after trimming. Most
 * European languages get a Snowball stemmer by name. Arabic-script languages, Japanese, Korean,
 * Chinese, Czech and Portuguese get dedicated analyzers, and any other name falls back to
 * StandardAnalyzer.
 */
using System;

using Microsoft.Practices.CompositeUI;


using Talbenor.Constants;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Snowball;
using Lucene.Net.Analysis.Standard;
using Talbenor.Analyzers.CJK;
using Talbenor.Analyzers.Chinese;
using Talbenor.Analyzers.Czech;
using Analyzers.Arabic;
using Analyzers.Brazilian;

namespace Talbenor.Domain.Index
{
    public class SnowBallFactory
    {
        public static Analyzer GetSnowBall(string Language)
        {
            // A null Language throws here, before the try block.
            string lang = Language.ToUpper().Trim();
            try
            {
                switch (lang)
                {
                    case "ARABIC":
                        return new ArabicAnalyzer();
                    case "ENGLISH":
                        return new SnowballAnalyzer("English");
                    case "GERMAN":
                        return new SnowballAnalyzer("German");
                    case "SPANISH":
                        return new SnowballAnalyzer("Spanish");
                    case "FINNISH":
                        return new SnowballAnalyzer("Finnish");
                    case "FRENCH":
                        return new SnowballAnalyzer("French");
                    case "ITALIAN":
                        return new SnowballAnalyzer("Italian");
                    case "DUTCH":
                        return new SnowballAnalyzer("Dutch");
                    case "NORWEGIAN":
                        return new SnowballAnalyzer("Norwegian");
                    case "PORTUGUESE":
                        return new BrazilianAnalyzer();
                    // Persian and Farsi share the Arabic analyzer, Japanese and Korean share the
                    // CJK analyzer, and Portuguese uses the Brazilian one.
                    case "PERSIAN":
                        return new ArabicAnalyzer();
                    case "FARSI":
                        return new ArabicAnalyzer();
                    case "JAPANESE":
                        return new CJKAnalyzer();
                    case "KOREAN":
                        return new CJKAnalyzer();
                    case "CHINESE":
                        return new ChineseAnalyzer();
                    case "CZECH":
                        return new CzechAnalyzer();
                    case "RUSSIAN":
                        return new SnowballAnalyzer("Russian");
                    case "SWEDISH":
                        return new SnowballAnalyzer("Swedish");
                    default:
                        break;
                }
            }
            catch (Exception) { throw new Exception("GetSnowBall " + lang); }

            // Reached for names with no case, an empty string included.
            return new StandardAnalyzer();
        }
    }
}
