/*
 * Opens a new Lucene IndexSearcher on a given index folder, falling back to another index folder
 * when that one is missing.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Talbenor.Domain.Files;

using Lucene.Net.Search;
namespace Talbenor.Domain.Search
{
    /// <summary>
    /// Return searcher object for a given language.
    /// </summary>
    public static class IndexSearcherFactory
    {
        public static Dictionary<string, IndexSearcher> indexes = new Dictionary<string, IndexSearcher>();

        /// <summary>
        /// Return searcher object for a given language.
        /// </summary>
        public static IndexSearcher GetIndexSearcher(string PathToIndex)
        {
            // A missing path falls back to the first folder Directory.GetDirectories returns under
            // the index root; with none there, an exception asks for a re-scan.
            if (!Directory.Exists(PathToIndex))
            {
                string[] dirs = Directory.GetDirectories(FolderHelper.INDEXFolder);
                if (dirs.Length > 0)
                {
                    PathToIndex = dirs[0]; 
                }
                else
                    throw new Exception("Unable to find any Indexes. Re-scan for documents.");
            }
            return new IndexSearcher(PathToIndex);
        }
    }
}
