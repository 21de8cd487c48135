/*
 * Lists every file under the language's data folder, recursively, as LibraryItem entries carrying
 * a path from PathCleaner.CommonPath and the size in bytes, leaving out files whose path ends in
 * version.txt.
 */
using System.Collections.Generic;
using System;
using System.Web;
using System.Web.Services;
using Talbenor.Domain.Files;
using System.IO;
using Talbenor.Common.Tools;



/// <summary>
/// Summary description for UserLibraryService
/// </summary>
namespace Talbenor.WebServices.ContentUpdate
{
    public class UserLibraryService
    {
        public static List<LibraryItem> FullList(string Language)
        {

            DirectoryInfo di = new DirectoryInfo(FolderHelper.DATAFolderSub(Language));
            // Creating a missing folder makes the listing below return an empty list instead of
            // throwing.
            if (!di.Exists)
                di.Create();
            string[] files = Directory.GetFiles(FolderHelper.DATAFolderSub(Language), "*.*", SearchOption.AllDirectories);


            List<LibraryItem> Files = new List<LibraryItem>();

            foreach (string file in files)
            {
                // The check ignores case and matches any name ending that way, such as
                // a.version.txt.
                if (!file.ToLower().EndsWith("version.txt"))
                {
                    LibraryItem li = new LibraryItem();
                    li.P = PathCleaner.CommonPath(Language, file);
                    FileInfo fi = new FileInfo(file);
                    li.F = fi.Length;
                    Files.Add(li);
                }
            }
            return Files;
        }
    }

}
