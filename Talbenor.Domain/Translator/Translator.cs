/*
 * Translates a handful of fixed interface labels for a culture. The word is upper-cased and
 * trimmed, then compared with five known labels under the culture's two-letter language code.
 * German, Portuguese, French, Farsi, Arabic and Korean have entries, and anything else comes back
 * exactly as it was passed in.
 */
using System;
using System.Globalization;

using Talbenor.Domain.Index.Structure;
using Talbenor.Constants;

namespace Talbenor.Domain.Translator
{
    public class Translator
    {

        /// <summary>
        /// Translator.Get("one")
        /// </summary>
        /// <param name="WORD"></param>
        /// <returns></returns>
        public static string Get(string WORD, CultureInfo cultureInfo)
        {
            // Only the lookup key is normalized; the untouched WORD is the default result, so "
            // books " with an unknown culture returns " books ". A null WORD throws here.
            string term = WORD.ToUpper().Trim();

            string sendback = WORD;

            // The code is upper-cased and taken from the language part only, so fr and fr-CA both
            // select FR.
            switch (cultureInfo.TwoLetterISOLanguageName.ToUpper())
            {
                // The ifs are independent, but the labels differ, so at most one of them assigns.
                case "DE":  // German
                    if(term == "BOOKS") sendback = "B\u00fccher";
                    if (term == "BOOK") sendback = "Buch";
                    if (term == "BOOK READER") sendback = "Buchleser";
                    if (term == "SEARCH RESULTS") sendback = "Suchergebnisse";
                    // Every language here except Korean maps BOOKMARKS to the English word.
                    if (term == "BOOKMARKS") sendback = "Bookmarks";

                    break;
                case "PT":  // Portuguese
                    if(term == "BOOKS") sendback = "Livros";
                    if (term == "BOOK") sendback = "Livro";
                    if (term == "BOOK READER") sendback = "Leitor de Livro";
                    if (term == "SEARCH RESULTS") sendback = "Resultado da procura";
                    if (term == "BOOKMARKS") sendback = "Bookmarks";

                    break;
                case "FR":  // French
                    if(term == "BOOKS") sendback = "Livres";
                    if (term == "BOOK") sendback = "Livre";
                    if (term == "BOOK READER") sendback = "Lecteur de livre";
                    if (term == "SEARCH RESULTS") sendback = "R\u00e9sultats de recherche";
                    if (term == "BOOKMARKS") sendback = "Bookmarks";

                    break;
                case "FA":  // Farsi
                    if(term == "BOOKS") sendback = "\u0643\u062a\u0627\u0628";
                    if (term == "BOOK") sendback = "\u0643\u062a\u0627\u0628";
                    if (term == "BOOK READER") sendback = "\u062e\u0648\u0627\u0646\u062f\u0646 \u0645\u062a\u0646 \u06a9\u062a\u0627\u0628";
                    if (term == "SEARCH RESULTS") sendback = "\u0646\u062a\u0627\u06cc\u062c \u062c\u0633\u062a\u062c\u0648";
                    if (term == "BOOKMARKS") sendback = "Bookmarks";

                    break;
                case "AR":  // Arabic
                    if(term == "BOOKS") sendback = "\u0643\u062a\u0628";
                    if (term == "BOOK") sendback = "\u0643\u062a\u0627\u0628";
                    if (term == "BOOK READER") sendback = "\u0642\u0627\u0631\u0626 \u0627\u0644\u0643\u062a\u0627\u0628 \u0627\u0644\u0625\u0644\u0643\u062a\u0631\u0648\u0646\u064a";
                    if (term == "SEARCH RESULTS") sendback = "\u0646\u062a\u0627\u0626\u062c \u0627\u0644\u0628\u062d\u062b";
                    if (term == "BOOKMARKS") sendback = "Bookmarks";

                    break;
                case "KO":  // Korean
                    if(term == "BOOKS") sendback = "\ub3c4\uc11c";
                    if (term == "BOOK") sendback = "\ucc45";
                    if (term == "BOOK READER") sendback = "\uc11c\ucc45 \ubdf0\uc5b4";
                    if (term == "SEARCH RESULTS") sendback = "\uac80\uc0c9\uacb0\uacfc";
                    if (term == "BOOKMARKS") sendback = "\ubd81\ub9c8\ud06c";

                    break;
            }

            return sendback;
        }


    }
}
