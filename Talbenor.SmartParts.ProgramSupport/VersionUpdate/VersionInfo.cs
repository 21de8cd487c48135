/*
 * Holds an application version and a version number for each language pack, built either from this
 * installation or from downloaded XML. The parameterless constructor takes the entry assembly's
 * version and reads a number from VERSION.TXT in each subfolder of DATAFolder, using the
 * upper-cased folder name as the language. The string constructor parses XML rooted at INFORMATION
 * for APPVERSION, LANGUAGES/LANGUAGE elements with NAME and VERSION attributes, and the two
 * download file names. In both cases the list must exist before the readers run, since they only
 * add to it. Entries are looked up by language through the indexer.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Talbenor.Domain.Files;
using Talbenor.Common.Tools;
using Talbenor.Common.Configuration;
using Talbenor.CommonUI.Error;

namespace Talbenor.SmartParts.ProgramSupport.VersionUpdate
{
    public class VersionInfo
    {
        /// <summary>
        /// Stays null when the entry assembly cannot be obtained.
        /// </summary>
        private Version _AppVersion;
        private string _DownloadZIPFileNameBAHAI, _DownloadZIPFileNameCHRISTIAN;
        private List<LanguageVersionInfo> _LanguageVersionInfos;

        public VersionInfo()
        {
            LanguageVersionInfos = new List<LanguageVersionInfo>();
            GetVersion();
            GetVersionsOfLanguages();
        }

        /// <summary>
        /// Both names start as "talbenor.zip". A missing node makes InnerText throw, and the
        /// empty catch keeps whatever was already set. For example, if BAHAIDOWNLOAD is present and
        /// CHRISTIANDOWNLOAD is missing, the first name is read from the XML and the second keeps
        /// the default.
        /// </summary>
        private void GetDownloadZipFileName(XmlDocument xml)
        {
            DownloadZIPFileNameBAHAI = "talbenor.zip";
            DownloadZIPFileNameCHRISTIAN = "talbenor.zip";
            try
            {
                XmlNode node = xml.SelectSingleNode("INFORMATION/BAHAIDOWNLOAD");
                DownloadZIPFileNameBAHAI = node.InnerText;
                node = xml.SelectSingleNode("INFORMATION/CHRISTIANDOWNLOAD");
                DownloadZIPFileNameCHRISTIAN = node.InnerText;

            }
            catch (Exception) { }


        }

        /// <summary>
        /// Malformed XML, a missing APPVERSION node or a non-numeric VERSION attribute throws out
        /// of this constructor. A missing download name does not.
        /// </summary>
        public VersionInfo(string DownloadXML)
        {
            LanguageVersionInfos = new List<LanguageVersionInfo>();
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(DownloadXML);
            GetVersion(xml);
            GetVersionsOfLanguages(xml);
            GetDownloadZipFileName(xml); 
            
        }

        private void GetVersionsOfLanguages(XmlDocument xml)
        {
            // Names are kept as written in the XML, while local names are upper-cased. The indexer
            // compares exactly, so an XML entry is found only under the case used in the XML.
            XmlNodeList nl = xml.SelectNodes("INFORMATION/LANGUAGES/LANGUAGE");
            if (nl != null)
                foreach (XmlElement node in nl)
                {
                    string Language = node.GetAttribute("NAME");
                    // A missing VERSION attribute reads as an empty string, which int.Parse
                    // rejects.
                    int VERSION = int.Parse(node.GetAttribute("VERSION"));
                    LanguageVersionInfos.Add(new LanguageVersionInfo(Language, VERSION));
                }
        }

        private void GetVersionsOfLanguages()
        {
            // Only direct subfolders are scanned, and each one is treated as one language.
            DirectoryInfo dir = new DirectoryInfo(FolderHelper.DATAFolder);
            foreach (DirectoryInfo path in dir.GetDirectories())
            {
                FileInfo[] info = path.GetFiles("*.txt");
                foreach (FileInfo file in info)
                {
                    int CurrentVersion = -1;
                    if (file.Name.ToUpper() == "VERSION.TXT")
                    {
                        string Language = file.Directory.Name.ToUpper();
                        // TryParse accepts surrounding white space, so a file holding "3" followed
                        // by a line break gives version 3.
                        if (int.TryParse(File.ReadAllText(file.FullName), out CurrentVersion))
                        {
                            LanguageVersionInfos.Add(new LanguageVersionInfo(Language, CurrentVersion));
                            // Stops at the first readable VERSION.TXT, so each folder adds at most
                            // one entry.
                            break;
                        }
                    }
                    // When the folder's VERSION.TXT yields no version, or the folder has none, it
                    // is written as "1"; another .txt file leaves a VERSION.TXT as it is. The
                    // folder is listed only on a later run.
                    if (CurrentVersion == -1 && (file.Name.ToUpper() == "VERSION.TXT" || !File.Exists(Path.Combine(path.FullName, "VERSION.TXT"))))
                        File.WriteAllText(Path.Combine(path.FullName, "VERSION.TXT"), "1");
                }
            }
        }


        private void GetVersion(XmlDocument xml)
        {
            XmlNode node = xml.SelectSingleNode("INFORMATION/APPVERSION");
            AppVersion = new Version(node.InnerText);
        }
        private void GetVersion()
        {
            Assembly asm = Assembly.GetEntryAssembly();
            if (asm != null)
                AppVersion = asm.GetName().Version;

        }

        #region Properties
        public Version AppVersion
        {
            get { return _AppVersion; }
            set { _AppVersion = value; }
        }

        public string DownloadZIPFileNameBAHAI
        {
            get { return _DownloadZIPFileNameBAHAI; }
            set { _DownloadZIPFileNameBAHAI = value; }
        }

        public string DownloadZIPFileNameCHRISTIAN
        {
            get { return _DownloadZIPFileNameCHRISTIAN; }
            set { _DownloadZIPFileNameCHRISTIAN = value; }
        }


        public List<LanguageVersionInfo> LanguageVersionInfos
        {
            get { return _LanguageVersionInfos; }
            set { _LanguageVersionInfos = value; }
        }

        /// <summary>
        /// Returns the first entry whose name matches exactly, or null when none does.
        /// </summary>
        public LanguageVersionInfo this[string LANGUAGE]
        {
            get { return LanguageVersionInfos.Find(delegate(LanguageVersionInfo x) { return x.Language == LANGUAGE; }); }
        }
        #endregion

    }

    public class LanguageVersionInfo
    {
        private string _Language;
        private int _VersionNumber;

        public LanguageVersionInfo(string Language, int VersionNumber)
        {
            this.Language = Language;
            this.VersionNumber = VersionNumber;
        }

        public string Language
        {
            get { return _Language; }
            set { _Language = value; }
        }
        public int VersionNumber
        {
            get { return _VersionNumber; }
            set { _VersionNumber = value; }
        }

    }
}
