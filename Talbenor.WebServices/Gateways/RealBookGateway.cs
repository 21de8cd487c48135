/*
 * Runs a book search against the Atom feed at Config.RealBookAtomURL and turns each entry into a
 * RealBookItem. The response is read line by line, cleaned, parsed as XML and queried with XPath
 * under the Atom namespace. It returns null when offline or when any step fails, and the list
 * otherwise, which RealBookFormatter then renders.
 */
using System.Collections.Generic;
using System.Xml;
using System.Net;
using Talbenor.Common.Tools;
using Talbenor.Common.Configuration;
using Talbenor.WebServices.Domain;
using System.IO;
using System.Text;
using System;

namespace Talbenor.WebServices.Gateways
{
    public class RealBookGateway
    {
        public static List<RealBookItem> GetRealBookSearchResult(string SearchPhrase)
        {
            
            if (!OnLineCheck.IsOnline())
                return null;

            List<RealBookItem> Items = new List<RealBookItem>();
            WebRequest wr = System.Net.WebRequest.Create(Config.RealBookAtomURL + SearchPhrase);
            XmlDocument xd = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities the feed refers
            // to.
            xd.XmlResolver = null;

            try
            {
                StreamReader sr = new StreamReader(wr.GetResponse().GetResponseStream());
                
                StringBuilder sb;
                using (sr)
                {
                    sb = new StringBuilder();
                    String Line;
                    while ((Line = sr.ReadLine()) != null)
                    {
                        // Blank lines are dropped and every "dc:" is removed, so elements like
                        // dc:creator become creator in the default namespace; when that namespace
                        // is Atom, as the ab:entry query needs for unprefixed entries, they match
                        // the ab: queries below.
                        if (Line.Length > 0)
                            sb.AppendLine(Line.Replace("dc:", ""));
                    }
                    sr.Close();
                    xd.LoadXml(sb.ToString());
                }
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(xd.NameTable);
                nsmgr.AddNamespace("ab", "http://www.w3.org/2005/Atom");

                XmlNodeList xnl = xd.SelectNodes("//ab:entry", nsmgr);

                foreach (XmlElement xe in xnl)
                {
                    Uri Thumbnail = null;
                    List<string> Title = new List<string>();
                    List<string> Author = new List<string>();
                    string Quote = "";
                    Uri PreviewLink = null;
                    XmlNodeList xllist = xe.SelectNodes("ab:link", nsmgr);
                    if (xllist != null)
                    {
                        foreach (XmlElement xlist in xllist)
                        {
                            // A link with no rel attribute reads as "" and is passed over.
                            if (xlist.GetAttribute("rel").EndsWith("thumbnail"))
                                Thumbnail = new Uri(xlist.Attributes["href"].InnerText);
                            // When several links match, the last one wins; a relative or malformed
                            // href makes new Uri throw, and the catch then discards the whole
                            // result.
                            if (xlist.GetAttribute("rel").EndsWith("preview"))
                                PreviewLink = new Uri(xlist.Attributes["href"].InnerText);

                        }
                    }
                    XmlNodeList xlCreator = xe.SelectNodes("ab:creator", nsmgr);
                    XmlNodeList xlDescription = xe.SelectNodes("ab:description", nsmgr);
                    XmlNodeList xlTitle = xe.SelectNodes("ab:title", nsmgr);
                    if (xlCreator != null)
                    {
                        foreach (XmlElement xe2 in xlCreator)
                        {
                            Author.Add(xe2.InnerText);  
                        }
                    }
                    // All creators are kept, but only the last description and the first title are
                    // used.
                    if (xlDescription != null)
                    {
                        foreach (XmlElement xe2 in xlDescription)
                        {
                            Quote = xe2.InnerText;

                        }
                    }
                    if (xlTitle !=null && xlTitle.Count > 0)
                        Title.Add(xlTitle[0].InnerText);

                    Items.Add(new RealBookItem(Thumbnail, Title, Author, Quote, PreviewLink));
                }

            }
            catch
            {
                // One bad entry fails the whole search, giving null just as the offline case does.
                Items = null;
            }
            
            

            return Items;
        }

        
    }
}
