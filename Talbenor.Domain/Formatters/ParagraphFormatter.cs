/*
 * Splits clean text on newlines and packs the trimmed lines back into newline-joined groups sized
 * by Config.IndexParagraphByteSize, for indexing as paragraphs.
 */
using System;
using System.Collections.Generic;

using Talbenor.Domain.Index;
using Talbenor.Domain.Files;

using Talbenor.Common.Configuration;

using Lucene.Net.Analysis;
using Lucene.Net.Documents;

namespace Talbenor.Domain.Formatters
{
    public class ParagraphFormatter
    {
        /// <summary>
        /// Format book into maximum indexed paragraphs, seperated by newlines.
        /// </summary>
        public List<string> FormatAndGroup(string CleanText)
        {
            int maxByteSize = Config.IndexParagraphByteSize;
            List<string> paragraphs = new List<string>();
            // Empty entries are dropped, so consecutive newlines do not produce empty lines inside
            // a group.
            string[] original = CleanText.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
            string tempBucket = "";
            for (int i = 0; i < original.Length; i++)
            {
                string newParagraph = original[i].Trim();

                if(string.IsNullOrEmpty(tempBucket)) 
                    tempBucket = newParagraph; 
                else
                    tempBucket = string.Format("{0}\n{1}", tempBucket, newParagraph);
                
                // The limit is compared with the character count after the line is added, so each
                // emitted group except the last is longer than the limit. With a limit of 10,
                // "abcdef" (6) stays in the bucket, and adding "ghij" makes 11, which is emitted.
                if (tempBucket.Length > maxByteSize)
                {
                    paragraphs.Add(tempBucket); 
                    tempBucket = string.Empty;
                }
            }
            if (!string.IsNullOrEmpty(tempBucket)) paragraphs.Add(tempBucket); 

            Console.WriteLine(paragraphs.Count);

            return paragraphs;
        }
    }
}
