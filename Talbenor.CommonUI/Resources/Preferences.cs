/*
 * Stores settings as flat string pairs in one process-wide instance. The constructor reads each
 * child of the XML root into a dictionary keyed by element name, getters fall back to a fixed
 * default for a missing key, and each setter rewrites the whole file from the dictionary. Get and
 * Set lock the dictionary so a read never overlaps a rewrite.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Talbenor.Resources
{
    /// <summary>
    /// The user's choices, kept between runs in Preferences.xml in the user's application data
    /// folder. Each change is saved at once.
    /// </summary>
    public sealed class Preferences
    {
        private static readonly string fileName = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Talbenor"), "Preferences.xml");
        /// <summary>
        /// Built in the static initialiser, so the file is read once per process; a malformed file
        /// makes Load throw here, which reaches callers as a TypeInitializationException on first
        /// use of the class.
        /// </summary>
        private static readonly Preferences defaultInstance = new Preferences();
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static Preferences Default
        {
            get { return defaultInstance; }
        }

        private Preferences()
        {
            if (!File.Exists(fileName)) return;
            XmlDocument document = new XmlDocument();
            document.Load(fileName);
            // Element names are the keys; a repeated element keeps its last text, and any nested
            // markup is flattened into InnerText.
            foreach (XmlNode node in document.DocumentElement.ChildNodes)
                values[node.Name] = node.InnerText;
        }

        private string Get(string name, string defaultValue)
        {
            lock (values)
            {
                string value;
                // A stored empty string is returned as it is; the default applies only when the
                // key is missing, e.g. Get("UIFontSizePt", "10") gives "10" until that setting is
                // first saved.
                return values.TryGetValue(name, out value) ? value : defaultValue;
            }
        }

        private void Set(string name, string value)
        {
            lock (values)
            {
                // The dictionary is updated before the write, so if writing fails the new value
                // still holds in memory for this run but is gone after a restart.
                values[name] = value;
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                using (XmlWriter writer = XmlWriter.Create(fileName, new XmlWriterSettings { Indent = true }))
                {
                    writer.WriteStartElement("Preferences");
                    // Keys become element names, so the name of any new setting must be a valid
                    // XML name; elements are written in the dictionary's enumeration order.
                    foreach (KeyValuePair<string, string> pair in values)
                        writer.WriteElementString(pair.Key, pair.Value);
                    writer.WriteEndElement();
                }
            }
        }

        public string Language { get { return Get("Language", "English"); } set { Set("Language", value); } }

        public string SearchResultStructure { get { return Get("SearchResultStructure", "FullTree"); } set { Set("SearchResultStructure", value); } }

        public string UIFontName { get { return Get("UIFontName", "Arial"); } set { Set("UIFontName", value); } }

        public string UIFontSizePt { get { return Get("UIFontSizePt", "10"); } set { Set("UIFontSizePt", value); } }

        public string UIColorBackground { get { return Get("UIColorBackground", "White"); } set { Set("UIColorBackground", value); } }

        public string UIColorFont { get { return Get("UIColorFont", "Black"); } set { Set("UIColorFont", value); } }

        /// <summary>
        /// Search1 to Search19 default to empty and are written to the file only once set, so an
        /// empty string means never set or cleared.
        /// </summary>
        public string Search1 { get { return Get("Search1", ""); } set { Set("Search1", value); } }

        public string Search2 { get { return Get("Search2", ""); } set { Set("Search2", value); } }

        public string Search3 { get { return Get("Search3", ""); } set { Set("Search3", value); } }

        public string Search4 { get { return Get("Search4", ""); } set { Set("Search4", value); } }

        public string Search5 { get { return Get("Search5", ""); } set { Set("Search5", value); } }

        public string Search6 { get { return Get("Search6", ""); } set { Set("Search6", value); } }

        public string Search7 { get { return Get("Search7", ""); } set { Set("Search7", value); } }

        public string Search8 { get { return Get("Search8", ""); } set { Set("Search8", value); } }

        public string Search9 { get { return Get("Search9", ""); } set { Set("Search9", value); } }

        public string Search10 { get { return Get("Search10", ""); } set { Set("Search10", value); } }

        public string Search11 { get { return Get("Search11", ""); } set { Set("Search11", value); } }

        public string Search12 { get { return Get("Search12", ""); } set { Set("Search12", value); } }

        public string Search13 { get { return Get("Search13", ""); } set { Set("Search13", value); } }

        public string Search14 { get { return Get("Search14", ""); } set { Set("Search14", value); } }

        public string Search15 { get { return Get("Search15", ""); } set { Set("Search15", value); } }

        public string Search16 { get { return Get("Search16", ""); } set { Set("Search16", value); } }

        public string Search17 { get { return Get("Search17", ""); } set { Set("Search17", value); } }

        public string Search18 { get { return Get("Search18", ""); } set { Set("Search18", value); } }

        public string Search19 { get { return Get("Search19", ""); } set { Set("Search19", value); } }
    }
}
