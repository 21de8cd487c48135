/*
 * Text helpers for indexing and highlighting. CleanForIndexing turns stored book HTML into plain
 * text: page and line markers become newlines and every tag is removed. It also normalizes certain
 * spellings, strips trailing spaces, collapses runs of blank lines and trims the result.
 * FragmentFinder works out which regex pattern can find a highlighted search fragment in the full
 * book text. It tries looser and looser candidates and falls back to the escaped fragment itself.
 */
using System;
using System.Web;
using System.Text.RegularExpressions;

using Microsoft.Practices.CompositeUI;

using Talbenor.Constants;
using Talbenor.Common.Configuration;
using Talbenor.Common.Tools;
using Talbenor.Common;
using Talbenor.Domain.Files;
using Talbenor.Domain.TalbenorDocuments;



namespace Talbenor.Domain.Formatters
{
    /// <summary>
    /// do not need to keep instantiating all of this if multiple strings are being sent
    /// </summary>
    public class PlainTextFormatter
    {

        /// <summary>
        /// Simple way to cut HTML to just text
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public static string CleanForIndexing(string html)
        {
            // A page mark such as <p12> becomes "\nPage 12\n"; $1 refers to group A, which is
            // numbered 1 because it is the only group.
            Regex regExPageMark = new Regex("<p(?<A>\\d+)>");
            string outtie = regExPageMark.Replace(html, "\nPage $1\n");
            outtie = Regex.Replace(outtie, "<p>", "\n");
            outtie = Regex.Replace(outtie, "\r", "");
            outtie = Regex.Replace(outtie, "<br>", "\n");



            // Tags are removed only after the <p> and <br> steps, which need them; any unmatched <
            // or > left over is deleted next.
            outtie = Regex.Replace(outtie, @"<[^>]*>", "");
            outtie = Regex.Replace(outtie, @"<", "");
            outtie = Regex.Replace(outtie, @">", "");


            // In each pattern, .? accepts one arbitrary character or none where the replacement
            // has an escaped non-ASCII letter, so differing spellings all end up in one fixed
            // form. Matching is case-sensitive and the patterns run in order, so later ones see
            // earlier results.
            outtie = Regex.Replace(outtie, @"Bah.?'.? ", "Bah\u00e1'\u00ed "); //Baha_i
            outtie = Regex.Replace(outtie, @"Bah.?'.?s ", "Bah\u00e1\'\u00eds "); //Bahai's
            outtie = Regex.Replace(outtie, @"BAH.?'.? ", "BAH\u00c1'\u00cd "); //BAHA_I
            outtie = Regex.Replace(outtie, @"BAH.?'.?S", "BAH\u00c1'\u00cdS"); //BAHAIS
            outtie = Regex.Replace(outtie, @"Bah.?'.?'ll.?h", "Bah\u00e1'u'll\u00e1h"); //Bahausllha
            outtie = Regex.Replace(outtie, @"BAH.?'.?'LL.?H", "BAH\u00c1'U'LL\u00c1H"); //BAHAUSLLAHA

            outtie = Regex.Replace(outtie, @"BA.?B ", "B\u00c1B "); //BAB
            outtie = Regex.Replace(outtie, @"Ba.?b ", "B\u00e1b "); //Bab
            outtie = Regex.Replace(outtie, @"Ba.?b's", "B\u00e1b's"); //Bab's
            outtie = Regex.Replace(outtie, @"the Ba.?b", "the B\u00e1b"); //the Bab
            outtie = Regex.Replace(outtie, @"The Ba.?b", "The B\u00e1b"); //The Bab
            outtie = Regex.Replace(outtie, @"Abdu'l-Bah.?", "Abdu'l-Bah\u00e1"); //Abdu'l-Baha
            outtie = Regex.Replace(outtie, @"Abdul-Bah.?", "Abdu'l-Bah\u00e1"); //Abdu'l-Baha
            outtie = Regex.Replace(outtie, @"Abdul Bah.?", "Abdu'l-Bah\u00e1"); //Abdu'l-Baha
            outtie = Regex.Replace(outtie, @"ABDU'L-BAH.?", "ABDU'L-BAH\u00c1"); //ABDU'L-BAHA
            outtie = Regex.Replace(outtie, @"Kit.?b", "Kit\u00e1b"); //Kitab

            // Removes runs of up to 25 spaces before a newline, longest first: 30 spaces and a
            // newline lose 25 at count 25 and the remaining 5 at count 5.
            for (int count = 25; count > 0; count--)
            {
                string replacetext = new string(' ', count);
                outtie = Regex.Replace(outtie, replacetext + "\n", "\n");
            }
            // Whitespace-only lines become blank lines, then runs of newlines collapse longest
            // first; for example, seven newlines become two at the six-run step and one at the
            // final step.
            outtie = Regex.Replace(outtie, @"\n +\n", "\n\n", RegexOptions.Multiline);
            outtie = Regex.Replace(outtie, @"\n\n\n\n\n\n", "\n");
            outtie = Regex.Replace(outtie, @"\n\n\n\n\n", "\n");
            outtie = Regex.Replace(outtie, @"\n\n\n\n", "\n");
            outtie = Regex.Replace(outtie, @"\n\n\n", "\n");
            outtie = Regex.Replace(outtie, @"\n\n", "\n");

            // Tabs are widened and &nbsp; is replaced after the collapsing steps, so spaces made
            // here are removed only where the final Trim reaches them.
            outtie = Regex.Replace(outtie, @"\t", "     ");
            outtie = outtie.Replace("&nbsp;", " ");
            outtie = outtie.Trim();
            return outtie;
        }



        public static string StripHTML(string HTML)
        {
            // Removes complete tags only; a stray < with no closing > remains.
            return Regex.Replace(HTML, @"<[^>]*>", "");
        }

    }






    public class FragmentFinder
    {
        /// <summary>
        /// find the fragment in the book to use for the regular expression for highlighting text in the book on display.
        /// </summary>
        /// <param name="Book"></param>
        /// <param name="Fragment"></param>
        /// <returns></returns>
        public static string FindFragmentInBook(string Book, string Fragment)
        {
            // The result is the first candidate pattern that matches Book case-insensitively, not
            // the matched text; each later candidate is tried only while nothing has been found.
            string found = "";

            string holdFrag = Talbenor.Common.Tools.RegExHelper.CleanForRegExPatternUse(Fragment);
            // The candidate is wrapped in group 1 only to test for a match; escaping is done by
            // RegExHelper.CleanForRegExPatternUse.
            Regex SearchTest = new Regex("(?<1>" + holdFrag + ")", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (SearchTest.IsMatch(Book)) found = holdFrag;

            if (string.IsNullOrEmpty(found))
            {
                // The second try removes all tags; the third removes only <div> and </div> and
                // keeps other markup.
                string holdFrag2 = Regex.Replace(Fragment, @"<[^>]*>", "");
                holdFrag2 = Talbenor.Common.Tools.RegExHelper.CleanForRegExPatternUse(holdFrag2);
                SearchTest = new Regex("(?<1>" + holdFrag2 + ")", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (SearchTest.IsMatch(Book)) found = holdFrag2;
            }

            if (string.IsNullOrEmpty(found))
            {
                string holdFrag3 = Regex.Replace(Fragment, @"<div>", "");
                holdFrag3 = Regex.Replace(holdFrag3, @"</div>", "");
                holdFrag3 = Talbenor.Common.Tools.RegExHelper.CleanForRegExPatternUse(holdFrag3);
                SearchTest = new Regex("(?<1>" + holdFrag3 + ")", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (SearchTest.IsMatch(Book)) found = holdFrag3;
            }

            if (string.IsNullOrEmpty(found))
            {
                // Next come pieces split on newlines, then pieces split on '.', '?' and '!' in
                // that order.
                found = GetByBreakApart(Fragment, Book, found, '\n');
            }

            char[] splitters = new char[3] { '.', '?', '!' };
            foreach (char c in splitters)
            {
                if (string.IsNullOrEmpty(found))
                {
                    found = GetByBreakApart(Fragment, Book, found, c);
                }

            }

            if(string.IsNullOrEmpty(found)) {
                // If nothing matched, the escaped fragment is returned anyway, so callers always
                // get a pattern, even one that does not match Book.
                found = RegExHelper.CleanForRegExPatternUse(Fragment);
            }

            return found;

        }


        /// <summary>
        /// Returns the first piece longer than 30 characters, counted before trimming, whose
        /// trimmed and escaped text matches Book; if none does, found comes back unchanged. Tags
        /// are stripped before the split.
        /// </summary>
        private static string GetByBreakApart(string Fragment, string Book, string found, char split) {
            Regex SearchTest;
            string holdFrag2 = Regex.Replace(Fragment, @"<[^>]*>", "");
            string[] fragments = holdFrag2.Split(split);
            foreach (string testFrag in fragments)
            {
                if (testFrag.Length > 30)
                {
                    string holdFrag = RegExHelper.CleanForRegExPatternUse(testFrag.Trim());
                    SearchTest = new Regex("(?<1>" + holdFrag + ")", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    if (SearchTest.IsMatch(Book))
                    {
                        found = holdFrag;
                        break;
                    }
                }
            }
            return found;
        }
    }
}
