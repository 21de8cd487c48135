/*
 * Rebuilds a book's display HTML from the per-language Lucene index. The document's parent id
 * selects every index entry of the book, the paragraph to focus gets an anchor and a 'ptf'
 * wrapper, and the lines are turned into HTML by FormatParagraphs, which also accepts raw text.
 */
using System;
using System.Collections.Generic;
using Talbenor.Common;
using Talbenor.Common.Tools;
using Talbenor.Constants;
using Talbenor.Domain.Files;
using Talbenor.Domain.Index.Structure;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers;
using Lucene.Net.Search;
using System.Text;
using Talbenor.Domain.TalbenorDocuments;

namespace Talbenor.Domain.Index
{
	public class BookText
	{

        #region Get source before its analyzed

        /// <summary>
        /// Get Original Text for this ID, (research ID that is for the whole book)
        /// </summary>
        /// <param name="document">the book, paragraph or folder selected</param>
        /// <returns>HTML text of the book</returns>
        public static string CleanFullSimpleHTML(IFDocument document)
        {
            string Ret = "";

            string queryText;
            // A File is found by its own ID and a Paragraph by its ParentID, so both show the
            // whole book. A Folder gets a notice, and any other type returns "".
            switch (document.DocumentType)
            {
                case DocumentType.File:
                    queryText = "parentid:" + document.ID;
                    Ret = GetText(document , queryText, document.ParagraphToFocus);
                    break;
                case DocumentType.Paragraph:
                    queryText = "parentid:" + document.ParentID;
                    Ret = GetText(document, queryText, document.ParagraphToFocus);
                    break;
                case DocumentType.Folder:
                    Ret = "<div class='infobox'>You selected a folder, please select a book or document.</div>";
                    break;
            }
            return Ret;
        }
     
		private static string GetText(IFDocument document, string queryText, string ParagraphToFocus)
		{
			// The index folder comes from the document's language; INDEXFolderSub throws if that
			// language resolves outside INDEX.
			IndexReader reader = IndexReader.Open(FolderHelper.INDEXFolderSub(document.Language));
			IndexSearcher searcher = new IndexSearcher(reader);
			Lucene.Net.Analysis.Analyzer analyzer = new Lucene.Net.Analysis.Standard.StandardAnalyzer();
			QueryParser qp = new QueryParser("contents", analyzer);
			Query query = qp.Parse(queryText);
			BookHitCollector hitCollector = new BookHitCollector(searcher);
			// The collector holds the found documents, so the reader is closed once the search is
			// done, or has failed.
			try
			{
				searcher.Search(query, hitCollector);
			}
			finally
			{
				reader.Close();
			}

			List<string> paragraphs = new List<string>();

			#region 2nd pass -Find paragraph to focus and Highlight it
			foreach (Lucene.Net.Documents.Document doc in hitCollector.Documents)
			{
				var value = doc.Get("contents");
				// The focused entry is wrapped before splitting, so the anchor and the opening div
				// join its first line and the closing div its last.
				if (doc.Get("id") == ParagraphToFocus) //Highlight Paragraph to raise to focus
				{
					value =
						"<a name='SEARCHRESULT' id='SEARCHRESULT'></a>" +
						"<div class='ptf'>" + value + "</div>"
						;
				}

				// Splits on "\n" and drops empty lines; any "\r" stays in the text.
				paragraphs.AddRange(value.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries));
			}
			#endregion

			StringBuilder formatted = FormatParagraphs(paragraphs);

			return formatted.ToString();
		}

		public static StringBuilder FormatParagraphs(string rawParagraphs)
		{
			List<string> paragraphs = new List<string>();
			paragraphs.AddRange(rawParagraphs.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries));

			return FormatParagraphs(paragraphs);
		}

		public static StringBuilder FormatParagraphs(List<string> rawParagraphs)
		{
			StringBuilder formatted = new StringBuilder();

			string[] parArr;
			foreach (string para in rawParagraphs)
			{
				// Each entry is split again, so lines are handled the same whether the caller
				// split them or not.
				parArr = para.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string p in parArr)
				{
					// Short lines end with a break, longer ones become paragraphs: a 20-character
					// heading gives "heading<br>", an 80-character line gives "<p>…</p>". Length
					// counts any markup, so the focused paragraph's first line, with its anchor,
					// is always long.
					if (p.Length < 50)
					{
						formatted.AppendFormat("{0}<br>\n", p);
					}
					else
					{
						formatted.AppendFormat("<p>{0}</p>\n", p);
					}
				}
			}
			return formatted;
		}
		#endregion
	}
}
