/*
 * Exposes the application's appSettings values as static properties, each resolving its key
 * through the private get helper on every read, since the class keeps no fields or cache. String
 * properties return the configured text unless it is null or empty, in which case a built-in
 * default is used. Integer properties parse with int.TryParse, and AllowInternetUse stays on
 * unless the text says false. DownloadAppURL is derived from DownloadFolderURL rather than read
 * from its own key. Changing a default here changes behaviour wherever that setting is absent from
 * the configuration file.
 */
using System;
using System.Configuration;

namespace Talbenor.Common.Configuration
{
    public class Config
    {
        /// <summary>
        /// Returns null when the appSettings key is missing.
        /// </summary>
        private static string get(string term){
            // The value comes back untrimmed, so a key set to spaces is not empty to the
            // IsNullOrEmpty checks below and is returned in place of the default.
            string returnString = ConfigurationManager.AppSettings[term];
            return returnString;
        }

        public static string BaseInstallFolder
        {
            get
            {
                // Unlike the other string settings there is no fallback, so a missing key reaches
                // the caller as null.
                return get("BaseInstallFolder");
            }
        }

        /// <summary>
        /// A missing or empty value falls back to "BAHAI". The other string settings use the same
        /// pattern with their own fallback.
        /// </summary>
        public static string BaseReligion
        {
            get{
                string returnString = get("BaseReligion");
                if (string.IsNullOrEmpty(returnString))
                    return "BAHAI";
                return returnString;
            }
        }

        public static string RealBookAtomURL
        {
            get
            {
                string returnString = get("RealBookAtomURL");
                if (string.IsNullOrEmpty(returnString))
                    return "http://books.google.com/books/feeds/volumes?q=";
                return returnString;
            }
        }

        /// <summary>
        /// Missing or empty gives 500. Text that is not a number gives 0, because TryParse sets num
        /// to 0 when it fails.
        /// </summary>
        public static int IndexParagraphByteSize {
            get
            {
                string returnString = get("IndexParagraphByteSize");
                if (string.IsNullOrEmpty(returnString))
                    return 500;

                int num = 500;
                // int.TryParse accepts surrounding whitespace and a leading sign, and no range is
                // checked: " 600 " gives 600 and "-5" gives -5. On failure, control falls through
                // to the next return with num already set to 0.
                if (int.TryParse(returnString, out num))
                    return num;

                return num;
            }
        }
        
        /// <summary>
        /// Missing or empty gives 75. Text that is not a number gives 0, because TryParse
        /// overwrites num.
        /// </summary>
        public static int MaxFoundBooksToShowInResults
        {
            get
            {
                string returnString = get("MaxFoundBooksToShowInResults");
                if (string.IsNullOrEmpty(returnString))
                    return 75;

                int num = 75;
                if (int.TryParse(returnString, out num))
                    return num;

                return num;
             }
        }

        /// <summary>
        /// Query terms shorter than this add nothing to a search result's score. Missing or empty gives 3.
        /// </summary>
        public static int HiLiteTermMinLength
        {
            get
            {
                string returnString = get("HiLiteTermMinLength");
                if (string.IsNullOrEmpty(returnString))
                    return 3;

                int num = 3;
                // A non-numeric value gives 0 here too, so no term is below the length limit.
                if (int.TryParse(returnString, out num))
                    return num;

                return num;
            }
        }

        /// <summary>
        /// Missing or empty gives 150. Text that is not a number gives 0, because TryParse
        /// overwrites the 150.
        /// </summary>
        public static int LengthOfSearchResultInTree
        {
            get { 
                string returnString = get("LengthOfSearchResultInTree");
                if (string.IsNullOrEmpty(returnString))
                    return 150;
                int returnInt = 150;
                // Ignoring the TryParse result gives the same outcome as the if-form in the other
                // integer properties: the parsed value, or 0 when parsing fails.
                int.TryParse(returnString, out returnInt);
                return returnInt;
            }
        }

        /// <summary>
        /// Only "false", in any case and with surrounding spaces allowed, turns this off. A missing
        /// value or any other text keeps it on.
        /// </summary>
        public static bool AllowInternetUse {
            // When this is false, GeneralTools.InternetRun returns without starting a browser, and
            // OnLineCheck.GetHostEntry returns false without a DNS lookup.
            get
            {
                string returnString = get("AllowInternetUse");
                bool returnBool = true;
                // The null check comes first because ToUpper would throw on null. Example: " False
                // " becomes " FALSE ", then "FALSE" after Trim, which turns the setting off. An
                // empty string or "no" leaves it on.
                if (returnString != null && returnString.ToUpper().Trim() == "FALSE")
                    returnBool = false;
   
                return returnBool;
            }
        }

        public static string WebVersionURL
       {
            get
            {
                string returnString = get("WebVersionURL");
                if (string.IsNullOrEmpty(returnString))
                    return "http://library.example";
                return returnString;
            }
        }

        public static string AboutURL
        {
            get
            {
                string returnString = get("AboutURL");
                if (string.IsNullOrEmpty(returnString))
                    return "http://library.example/WinApp/Pages/About.aspx";
                return returnString;
            }
        }

        public static string DownloadFolderURL {
            get
            {
                string returnString = get("DownloadFolderURL");
                if (string.IsNullOrEmpty(returnString))
                    return "http://library.example/WinApp/DownloadResources/";
                
                return returnString;
            } 
        }

        public static string DownloadAppURL
        {
            get
            {
                string url = DownloadFolderURL;
                // DownloadFolderURL already applies this same fallback, so url here is either the
                // configured folder or that default.
                if (string.IsNullOrEmpty(url))
                    url = "http://library.example/WinApp/DownloadResources/";

                // Adding the slash only when it is missing keeps the join to a single separator:
                // ".../DownloadResources" and ".../DownloadResources/" both give
                // ".../DownloadResources/Talbenor.zip".
                if (!url.EndsWith("/"))
                    url += "/";

                return url + "Talbenor.zip";
            }
        }
       
        public static string HelpURL{
            get{
                string returnString = get("HelpURL");
                if (string.IsNullOrEmpty(returnString))
                    return "http://library.example/WinApp/Pages/Help.aspx";
                return returnString;
            }
        }

        public static string FeedBackURL{
            get{
                string returnString = get("FeedBackURL");
                // The fallback here is a mailto link rather than an http address.
                if (string.IsNullOrEmpty(returnString))
                    return "mailto:feedback@library.example";
                return returnString;
            }
        }

        public static string DownloadURL
        {
            get
            {
                string returnString = get("DownloadURL");
                if (string.IsNullOrEmpty(returnString))
                    return "http://library.example/WinApp/Pages/Download.aspx";
                return returnString;
            }
        }

        public static string HomePageURL
        {
            get
            {
                string returnString = get("HomePageURL");
                if (string.IsNullOrEmpty(returnString))
                    return "http://library.example/WinApp/Pages/AppHome.aspx";
                return returnString;
            }
        }

        public static string LanguageListURL
        {
            get
            {
                string returnString = get("LanguageListURL");
                if (string.IsNullOrEmpty(returnString))
                    return "http://library.example/Services/Rest.svc/Languages";
                return returnString;
            }
        }

        public static string OnLineCheckHost
        {
            get
            {
                string returnString = get("OnLineCheckHost");
                // OnLineCheck.IsOnline passes this value to Dns.GetHostEntry, so it should be a
                // bare host name, not a URL with a scheme or path.
                if (string.IsNullOrEmpty(returnString))
                    return "google.com";
                return returnString;
            }
        }

        public static string ContentUpdateURL
        {
            get
            {
                string returnString = get("ContentUpdateURL");
                if (string.IsNullOrEmpty(returnString))
                    return "http://library.example/WinApp/Services/WinApp.asmx";
                return returnString;
            }
        }

        public static string DictionaryURL
        {
            get
            {
                string returnString = get("DictionaryURL");
                if (string.IsNullOrEmpty(returnString))
                    return "http://library.example/Services/DictService.asmx";
                return returnString;
            }
        }

        public static string RegisterInstallURL
        {
            get
            {
                string returnString = get("RegisterInstallURL");
                if (string.IsNullOrEmpty(returnString))
                    return "http://library.example/Services/Rest.svc/Register";
                return returnString;
            }
        }

    }
}
