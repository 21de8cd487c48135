using System;

namespace Talbenor.Common.Tools
{
    public class RegExHelper
    {
        public static string CleanForRegExPatternUse(string rawText)
        {
            // Each listed character gets a backslash before it so the text matches literally. The
            // backslash is first, so escapes added later are not escaped again.
            string TokenCharacters = "\\.?[](){}<>+*$|";

            foreach (char c in TokenCharacters)
            {
                rawText = rawText.Replace(c.ToString(), "\\" + c);
            }

            return rawText;
        }
    }

    public class PathCleaner
    {
        public static string CommonPath(string Language, string FilePath)
        {
            Language = Language.ToLower();
            // Keeps the part after the first case-insensitive match of the Language folder, the
            // name between two separators, so the name inside a parent folder's name is passed
            // over. If that folder is absent, IndexOf gives -1 and the cut starts at its length - 2.
            string folder = System.IO.Path.DirectorySeparatorChar + Language + System.IO.Path.DirectorySeparatorChar;
            string path = FilePath.Substring(FilePath.ToLower().IndexOf(folder) + folder.Length - 1);
            return path;
        }

    }
}
