/*
 * Fetches the list of languages as XML from the configured language-list URL and turns the text of
 * each languages/l element into a LanguageItem. A failure never throws out of Languages: it
 * returns a one-item list holding an error label. Only failures other than network errors also
 * show an error report.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using Talbenor.CommonUI.Error;

namespace Talbenor.SmartParts.ProgramSupport.GetLanguage
{
    public class GetLanguageDomain
    {
        public static List<LanguageItem> Languages()
        {
            List<LanguageItem> ret = new List<LanguageItem>();
            try
            {
                WebClient wc = new WebClient();
                XmlDocument myXmlDocument = new XmlDocument();
                // The whole response is read into a string and then parsed, and the reader is
                // disposed as soon as loading ends.
                using (StreamReader resData = new StreamReader(wc.OpenRead(Talbenor.Common.Configuration.Config.LanguageListURL)))
                    myXmlDocument.LoadXml(resData.ReadToEnd());
                foreach (XmlNode node in myXmlDocument.SelectNodes("languages/l"))
                {
                    ret.Add(new LanguageItem(node.InnerText));
                }
            }
            catch (WebException)
            {
                // A network error adds the same label but shows no report, so the caller sees only
                // the single error entry.
                ret.Add(new LanguageItem("Internet ERROR"));
            }
            catch (Exception ex)
            {
                ret.Add(new LanguageItem("Internet ERROR"));
                ReportError.Show("Unable to get language list from server", ex);
            }
            return ret;
        }
    }

    public class LanguageItem
    {
        /// <summary>
        /// The text is kept only for display, because ToString returns it, so the item shows this
        /// text when bound to a list control.
        /// </summary>
        private readonly string Language;
        public LanguageItem(string Language)
        {
            this.Language = Language;
        }
        public override string ToString()
        {
            return Language;
        }
    }
}
