/*
 * Wraps a book's HTML in a div, giving it class 'RTL' for Arabic, Persian and Hebrew so the text
 * can be styled right to left. The IFDocument overload takes the text and language from the
 * document. The string overload returns "" for empty text and turns any exception into an "Error:
 * " message instead of throwing.
 */
using System;
using Talbenor.Domain.TalbenorDocuments;
using Microsoft.Practices.CompositeUI;

namespace Talbenor.Domain.Formatters
{
	[Service]
	public class BookDisplayFormatter
	{
        public static string StructureForLanguage(IFDocument doc)
		{
			return StructureForLanguage(doc.SimpleFullBookHTML, doc.Language);
		}

		public static string StructureForLanguage(string TextOfBook, string Language)
		{
			var textForShowing = "";
			if (!string.IsNullOrEmpty(TextOfBook))
			{
				try
				{
					textForShowing = LanguageDirection(TextOfBook, Language);
				}
				catch (Exception x)
				{

					textForShowing = "Error: " + x.Message;
				}
			}


			return textForShowing;
		}

        private static string LanguageDirection(string text, string Language)
        {
            var leader = "<div>";

            if (!string.IsNullOrEmpty(text))
            {
                // The language is trimmed and upper-cased, so " arabic " matches; a null language
                // throws, which the caller reports as an error string.
                switch (Language.Trim().ToUpper())
                {
                    case "ARABIC":
                        leader = "<div class='RTL'>";
                        break;
                    case "PERSIAN":
                        leader = "<div class='RTL'>";
                        break;
                    case "HEBREW":
                        leader = "<div class='RTL'>";
                        break;
                    default:
                        break;
                }
            }

            return leader + text + "</div>";

        }

    }
}
