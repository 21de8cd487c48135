/*
 * Returns, sorted, the title-cased names of the index subfolders that hold more than one file,
 * taken as the languages with a built index.
 */
using System;
using System.Collections.Generic;
using Talbenor.Domain.Files;
using System.IO;
using Talbenor.Common.Tools;
using Lucene.Net.Index;

namespace Talbenor.Domain.Index.Structure
{
    public class Languages
    {
        public static string[] ListOfLanguages()
        {
            List<string> langs = new List<string>();
            DirectoryInfo indexDir = new DirectoryInfo(FolderHelper.INDEXFolder);
            foreach (DirectoryInfo subDir in indexDir.GetDirectories())
            {
                // Only files directly inside each folder are counted, not files in its subfolders.
                if(subDir.GetFiles().Length > 1) langs.Add(GeneralTools.ToTitleCase(subDir.Name));
            }
            langs.Sort();
            return langs.ToArray();
        
        }
    }
}
