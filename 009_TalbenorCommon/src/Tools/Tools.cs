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
            // Keeps the part after the first case-insensitive match of Language. If Language is
            // absent, IndexOf gives -1 and the cut starts at Language.Length - 1.
            string path = FilePath.Substring(FilePath.ToLower().IndexOf(Language) + Language.Length);
            return path;
        }

    }
}
