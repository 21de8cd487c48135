using System.Collections.Generic;

namespace Talbenor.Constants
{
    public class CountryCodes
    {
        /// <summary>
        /// Returns the code stored under LanguageName, matched exactly, case-sensitively and
        /// against the whole key, or null when there is no entry; for example "French" gives "fr",
        /// while "french" gives null.
        /// </summary>
        public static string GetCode(string LanguageName)
        {
            // The table of 171 entries is built again on every call, so each call pays for the
            // full build. Add throws ArgumentException on a repeated key, so a new entry must use
            // a name not already present or every call will fail.
            Dictionary<string, string> Codes = new Dictionary<string, string>();
            Codes.Add("Abkhazian", "ab");
            Codes.Add("Avestan", "ae");
            Codes.Add("Afrikaans", "af");
            Codes.Add("Amharic", "am");
            Codes.Add("Aragonese", "an");
            Codes.Add("Arabic", "ar");
            Codes.Add("Assamese", "as");
            Codes.Add("Aymara", "ay");
            Codes.Add("Azerbaijani", "az");
            Codes.Add("Bashkir", "ba");
            Codes.Add("Belarusian", "be");
            Codes.Add("Bulgarian", "bg");
            Codes.Add("Bihari", "bh");
            Codes.Add("Bislama", "bi");
            Codes.Add("Bengali", "bn");
            Codes.Add("Tibetan", "bo");
            Codes.Add("Breton", "br");
            Codes.Add("Bosnian", "bs");
            Codes.Add("Catalan", "ca");
            Codes.Add("Chechen", "ce");
            Codes.Add("Chamorro", "ch");
            Codes.Add("Corsican", "co");
            Codes.Add("Czech", "cs");
            // Some keys join several names with "; " or ", ", and lookup matches only the whole
            // key: "Church Slavic; Slavonic; Old Bulgarian" gives "cu", but "Church Slavic" alone
            // gives null.
            Codes.Add("Church Slavic; Slavonic; Old Bulgarian", "cu");
            Codes.Add("Chuvash", "cv");
            Codes.Add("Welsh", "cy");
            Codes.Add("Danish", "da");
            Codes.Add("German", "de");
            Codes.Add("Divehi; Dhivehi; Maldivian", "dv");
            Codes.Add("Dzongkha", "dz");
            Codes.Add("Greek, Modern (1453-)", "el");
            Codes.Add("English", "en");
            Codes.Add("Esperanto", "eo");
            Codes.Add("Spanish; Castilian", "es");
            Codes.Add("Estonian", "et");
            Codes.Add("Basque", "eu");
            Codes.Add("Persian", "fa");
            Codes.Add("Finnish", "fi");
            Codes.Add("Fijian", "fj");
            Codes.Add("Faroese", "fo");
            Codes.Add("French", "fr");
            Codes.Add("Western Frisian", "fy");
            Codes.Add("Irish", "ga");
            Codes.Add("Gaelic; Scottish Gaelic", "gd");
            Codes.Add("Galician", "gl");
            Codes.Add("Guarani", "gn");
            Codes.Add("Gujarati", "gu");
            Codes.Add("Manx", "gv");
            Codes.Add("Hausa", "ha");
            Codes.Add("Hebrew", "he");
            Codes.Add("Hindi", "hi");
            Codes.Add("Hiri Motu", "ho");
            Codes.Add("Croatian", "hr");
            Codes.Add("Haitian; Haitian Creole ", "ht");
            Codes.Add("Hungarian", "hu");
            Codes.Add("Armenian", "hy");
            Codes.Add("Herero", "hz");
            Codes.Add("Interlingua (International Auxiliary Language Association)", "ia");
            Codes.Add("Indonesian", "id");
            Codes.Add("Interlingue", "ie");
            Codes.Add("Sichuan Yi", "ii");
            Codes.Add("Inupiaq", "ik");
            Codes.Add("Ido", "io");
            Codes.Add("Icelandic", "is");
            Codes.Add("Italian", "it");
            Codes.Add("Inuktitut", "iu");
            Codes.Add("Japanese", "ja");
            Codes.Add("Javanese", "jv");
            Codes.Add("Georgian", "ka");
            Codes.Add("Kikuyu; Gikuyu", "ki");
            Codes.Add("Kuanyama; Kwanyama", "kj");
            Codes.Add("Kazakh", "kk");
            Codes.Add("Kalaallisut", "kl");
            Codes.Add("Khmer", "km");
            Codes.Add("Kannada", "kn");
            Codes.Add("Korean", "ko");
            Codes.Add("Kashmiri", "ks");
            Codes.Add("Kurdish", "ku");
            Codes.Add("Komi", "kv");
            Codes.Add("Cornish", "kw");
            Codes.Add("Kirghiz", "ky");
            Codes.Add("Latin", "la");
            Codes.Add("Luxembourgish; Letzeburgesch", "lb");
            Codes.Add("Limburgan; Limburger; Limburgish", "li");
            Codes.Add("Lingala", "ln");
            Codes.Add("Lao", "lo");
            Codes.Add("Lithuanian", "lt");
            Codes.Add("Latvian", "lv");
            Codes.Add("Malagasy", "mg");
            Codes.Add("Marshallese", "mh");
            Codes.Add("Maori", "mi");
            Codes.Add("Macedonian", "mk");
            Codes.Add("Malayalam", "ml");
            Codes.Add("Mongolian", "mn");
            Codes.Add("Moldavian", "mo");
            Codes.Add("Marathi", "mr");
            Codes.Add("Malay", "ms");
            Codes.Add("Maltese", "mt");
            Codes.Add("Burmese", "my");
            Codes.Add("Nauru", "na");
            Codes.Add("Norwegian Bokmal", "nb");
            Codes.Add("Ndebele, North", "nd");
            Codes.Add("Nepali", "ne");
            Codes.Add("Ndonga", "ng");
            Codes.Add("Dutch", "nl");
            Codes.Add("Norwegian Nynorsk", "nn");
            Codes.Add("Norwegian", "no");
            Codes.Add("Ndebele, South", "nr");
            Codes.Add("Navaho, Navajo", "nv");
            Codes.Add("Nyanja; Chichewa; Chewa", "ny");
            Codes.Add("Occitan (post 1500); Provencal", "oc");
            Codes.Add("Oromo", "om");
            Codes.Add("Oriya", "or");
            Codes.Add("Ossetian; Ossetic", "os");
            Codes.Add("Panjabi", "pa");
            Codes.Add("Pali", "pi");
            Codes.Add("Polish", "pl");
            Codes.Add("Pushto", "ps");
            Codes.Add("Portuguese", "pt");
            Codes.Add("Quechua", "qu");
            Codes.Add("Raeto-Romance", "rm");
            Codes.Add("Rundi", "rn");
            Codes.Add("Romanian", "ro");
            Codes.Add("Russian", "ru");
            Codes.Add("Kinyarwanda", "rw");
            Codes.Add("Sanskrit", "sa");
            Codes.Add("Sardinian", "sc");
            Codes.Add("Sindhi", "sd");
            Codes.Add("Northern Sami", "se");
            Codes.Add("Sango", "sg");
            Codes.Add("Sinhala; Sinhalese", "si");
            Codes.Add("Slovak", "sk");
            Codes.Add("Slovenian", "sl");
            Codes.Add("Samoan", "sm");
            Codes.Add("Shona", "sn");
            Codes.Add("Somali", "so");
            Codes.Add("Albanian", "sq");
            Codes.Add("Serbian", "sr");
            Codes.Add("Swati", "ss");
            Codes.Add("Sotho, Southern", "st");
            Codes.Add("Sundanese", "su");
            Codes.Add("Swedish", "sv");
            Codes.Add("Swahili", "sw");
            Codes.Add("Tamil", "ta");
            Codes.Add("Telugu", "te");
            Codes.Add("Tajik", "tg");
            Codes.Add("Thai", "th");
            Codes.Add("Tigrinya", "ti");
            Codes.Add("Turkmen", "tk");
            Codes.Add("Tagalog", "tl");
            Codes.Add("Tswana", "tn");
            Codes.Add("Tonga (Tonga Islands)", "to");
            Codes.Add("Turkish", "tr");
            Codes.Add("Tsonga", "ts");
            Codes.Add("Tatar", "tt");
            Codes.Add("Twi", "tw");
            Codes.Add("Tahitian", "ty");
            Codes.Add("Uighur", "ug");
            Codes.Add("Ukrainian", "uk");
            Codes.Add("Urdu", "ur");
            Codes.Add("Uzbek", "uz");
            Codes.Add("Vietnamese", "vi");
            Codes.Add("Volapuk", "vo");
            Codes.Add("Walloon", "wa");
            Codes.Add("Wolof", "wo");
            Codes.Add("Xhosa", "xh");
            Codes.Add("Yiddish", "yi");
            Codes.Add("Yoruba", "yo");
            Codes.Add("Zhuang; Chuang", "za");
            Codes.Add("Chinese", "zh");
            Codes.Add("Zulu", "zu");

            // An unknown name returns null rather than throwing, so callers must check for null
            // before using the code. A null LanguageName is different: ContainsKey throws
            // ArgumentNullException for a null key.
            if (Codes.ContainsKey(LanguageName))
                    return Codes[LanguageName];
            else
                return null ;
        }
    }
    public class UserEvents
    {
        public const string ForceCSSRefresh = "event://ForceCSSRefresh";
        public const string StatusMessageUpdate = "event://StatusMessageUpdate";
        public const string FinishedDownloadingUpdates = "event://FinishedDownloadingUpdates";
        public const string CommandHTMLClick = "event://CommandHTMLClick";
        public const string OnHover = "event://OnHover";
        public const string OnMainSearch = "event://UserEvents.OnMainSearch";
        public const string SearchRequestFromRightClickContextMenu = "event://UserEvents.SearchRequestFromRightClickContaxtMenu";
        public const string AddBookmark = "event://UserEvents.AddBookmark";
        public const string LanguageChosen = "event://UserEvents.LanguageChosen";
    }
    public class SystemEvents
    {
        public const string ShellCommand = "event://SystemEvents.ShellCommand";
        public const string SearchFormatChanged = "event://SystemEvents.SearchFormatChanged";
        public const string BookChosen = "event://SystemEvents.BookChosen";
        public const string ApplicationShuttingDown = "event://SystemEvents.ApplicationShuttingDown";
        public const string OnFileINDEXed = "event://SystemEvents.OnFileINDEXed";
        public const string OnNewFilesReadyForIndexing = "event://SystemEvents.OnNewFilesReadyForIndexing";
        public const string IndexHasBeenUpdated = "event://SystemEvents.IndexHasBeenUpdated";
        public const string CloseSplash = "event://SystemEvents.CloseSplash";
        public const string ApplicationReady = "event://SystemEvents.ApplicationReady";
    }
    public class ShellCommands
    {
        public const string FILE_Exit = "Command://ShellCommands.FILE_Exit";
        public const string TOOLS_AddYourDocuments = "Command://ShellCommands.TOOLS_AddYourDocuments";
        public const string TOOLS_ScanForNewDocuments = "Command://ShellCommands.TOOLS_ScanForNewDocuments";
        public const string TOOLS_WebVersion = "Command://ShellCommands.TOOLS_WebVersion";
        public const string TOOLS_USB = "Command://ShellCommands.TOOLS_USB";
        public const string HELP_About = "Command://ShellCommands.HELP.About";
        public const string HELP_CheckForUpdates = "Command://ShellCommands.HELP.CheckForUpdates";
        public const string HELP_Feedback = "Command://ShellCommands.HELP.Feedback";
        public const string HELP_HelpTopics = "Command://ShellCommands.HELP.HelpTopics";
        public const string HELP_WebSite = "Command://ShellCommands.HELP.WebSite";
    }
    
}
