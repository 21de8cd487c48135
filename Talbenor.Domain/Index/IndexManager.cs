using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Threading;
using Microsoft.Practices.CompositeUI;
using Talbenor.Common.Events;
using Talbenor.Constants;
using Talbenor.Common.Tools;
using Talbenor.Domain.Formatters;
using Talbenor.Domain.Files;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers;
using Lucene.Net.Search;
using Talbenor.Domain.Index.Exists;

namespace Talbenor.Domain.Index
{
    [Service]
    public class IndexManager
    {
        /// <summary>
        /// Raised synchronously when a file starts (fourth argument 1), after every 25 paragraph
        /// groups (the count so far), and before optimizing (-1, with 100 percent).
        /// </summary>
        public event EventHandler<NewFileIndexedArgs> OnFileINDEXed;
        /// <summary>
        /// Denominator of the progress percentage: every file of any extension under the current
        /// language folder. Only .txt, .htm and .html files not yet indexed raise the numerator, so
        /// the figure can finish below 100.
        /// </summary>
        private decimal totalFilesInLanguage = 0;
        /// <summary>
        /// Reset to 0 for each language and raised once per file record; e.g. 3 files out of 40
        /// gives 3/40*100 = 7.5 percent.
        /// </summary>
        private decimal currentFilesProcessedInLanguage = 0;
        public void UpdateIndex()
        {
            try
            {
                // Indexing starts only after the data folder has stopped growing, so files still
                // being copied are not read half-written.
                WaitUntilThereAreNoMoreFilesBeingAdded();
                DirectoryInfo di = new DirectoryInfo(FolderHelper.DATAFolder);
                foreach (DirectoryInfo subFolder in di.GetDirectories())
                {
                    totalFilesInLanguage = subFolder.GetFiles("*.*",SearchOption.AllDirectories).Length;
                    // A language folder that holds one file or none is skipped, and its existing
                    // index is left as it was.
                    if (totalFilesInLanguage > 1)
                    {
                        currentFilesProcessedInLanguage = 0;
                        string Language = subFolder.Name;
                        Analyzer analyzer = SnowBallFactory.GetSnowBall(Language);
                        string subDirINDEX = FolderHelper.INDEXFolderSub(Language);
                        // The argument true creates a new index in place of any existing one, so
                        // each run rebuilds the language from scratch.
                        IndexWriter writer = new IndexWriter(subDirINDEX, analyzer, true);
                        IndexSearcher searcher = Search.IndexSearcherFactory.GetIndexSearcher(subDirINDEX);
                        // The writer and searcher are closed however indexing ends, so the index's
                        // lock and files are let go.
                        try
                        {
                            // Lifts the per-field term limit, so long paragraph groups are indexed
                            // in full instead of being cut at Lucene's default length.
                            writer.SetMaxFieldLength(int.MaxValue);
                            IndexAdder(Language, subFolder, writer, searcher);
                            if (OnFileINDEXed != null) OnFileINDEXed(this, new NewFileIndexedArgs(Language, "-", "Optimizing...",-1, 100));
                            // Merges the segments once all records are written; the event just
                            // before it lets listeners show this step.
                            writer.Optimize();
                        }
                        finally
                        {
                            writer.Close();
                            searcher.Close();
                        }
                    }
                    
                }

            }
            catch (Exception Ex)
            {
                // Wraps any failure with the stage name and keeps the cause as the inner
                // exception.
                throw new Exception("UpdateIndex", Ex);
            }
        }



        private void WaitUntilThereAreNoMoreFilesBeingAdded()
        {
            int OriginalTotal = 0;
            int NewTotal = 0;
            DirectoryInfo di = new DirectoryInfo(FolderHelper.DATAFolder);
            do
            {
                NewTotal = di.GetFiles("*.*",SearchOption.AllDirectories).Length;
                System.Threading.Thread.Sleep(1000);
                OriginalTotal = di.GetFiles("*.*", SearchOption.AllDirectories).Length;
            } while (NewTotal != OriginalTotal);

        }







        /// <summary>
        /// Goes depth first over parentDir's subfolders: each subfolder gets its folder record,
        /// then its whole subtree, then records for its own files. Files lying directly in the
        /// language folder passed in by UpdateIndex are never visited.
        /// </summary>
        public void IndexAdder(string Language, DirectoryInfo parentDir, IndexWriter writer, IndexSearcher searcher)
        {

            try
            {
                foreach (DirectoryInfo folder in parentDir.GetDirectories())
                {
                    AddFolderToIndex(Language, folder, writer, searcher);

                    if (folder.GetDirectories().Length > 0) IndexAdder(Language, folder, writer, searcher);

                    List<FileInfo> AllFiles = new List<FileInfo>();
                    AllFiles.AddRange(folder.GetFiles());
                    // Extensions are compared after lower-casing, so "BOOK.HTML" passes as well.
                    AllFiles = AllFiles.FindAll((FileInfo f) => { return f.Extension.ToLower() == ".txt" || f.Extension.ToLower() == ".htm" || f.Extension.ToLower() == ".html"; });
                    foreach (FileInfo file in AllFiles)
                        AddFileToIndex(Language, folder, file, writer, searcher);

                }
            }
            catch (Exception Ex)
            {
                throw new Exception("IndexAdder: " + Language, Ex);
            }
        }







        private void AddFileToIndex(string language, DirectoryInfo folder, FileInfo file, IndexWriter writer, IndexSearcher searcher)
        {
            try
            {

                // Skips a file the searcher already finds in the index, so its paragraphs are not
                // added a second time.
                if (!IndexExists.FileHasBeenIndexedAlready(file, searcher))
                {

                    // Religion is the first folder under the language folder, and author is the
                    // file's own folder name; e.g. A\B\c.txt gives religion A and author B, while
                    // a file in A alone gives A for both.
                    string religion = GetReligionFromPath(folder, language);
                    string author = GetAuthorFromPath(folder);
                    // Incremented before the event is raised, so the first file reports 1 out of
                    // the total.
                    currentFilesProcessedInLanguage++;
                    decimal Percentdone = decimal.Divide(this.currentFilesProcessedInLanguage,this.totalFilesInLanguage) * 100;
                    if (OnFileINDEXed != null) OnFileINDEXed(this, new NewFileIndexedArgs(language, religion, file.Name,1, Percentdone));

                    Document doc = new Document();
                    int id = GeneralTools.HashCodePositive(file.FullName);
                    // The parentid is the same hash that AddFolderToIndex stores as the id of the
                    // containing folder; IndexTree relies on this to join rows into a tree.
                    int parentid = GeneralTools.HashCodePositive(folder.FullName);
                    doc.Add(new Field("id", id.ToString(), Field.Store.YES, Field.Index.UN_TOKENIZED));
                    doc.Add(new Field("parentid", parentid.ToString(), Field.Store.YES, Field.Index.UN_TOKENIZED));
                    doc.Add(new Field("pathxml", CreatePathXML(file, language), Field.Store.YES, Field.Index.UN_TOKENIZED));
                    doc.Add(new Field("type", Enum.GetName(typeof(DocumentType), DocumentType.File), Field.Store.YES, Field.Index.UN_TOKENIZED));
                    doc.Add(new Field("title", CleanFileNameForDisplay(file), Field.Store.YES, Field.Index.UN_TOKENIZED));
                    // Language and religion are normalised by CleanForUnTokenEntry, while author
                    // is stored unchanged.
                    doc.Add(new Field("language", CleanForUnTokenEntry(language), Field.Store.YES, Field.Index.UN_TOKENIZED));
                    doc.Add(new Field("religion", CleanForUnTokenEntry(religion), Field.Store.YES, Field.Index.UN_TOKENIZED));
                    doc.Add(new Field("author", author, Field.Store.YES, Field.Index.UN_TOKENIZED));

                    writer.AddDocument(doc);


                    // The paragraph records take this file's id as their parentid, which is how
                    // IndexCounter.GetDocNumbers finds them.
                    AddParagraphsToIndex(Percentdone,language, id, file, religion, author, writer);
                }
            }
            catch (Exception Ex)
            {
                throw new Exception("AddFileToIndex " + language, Ex);
            }

        }



        /// <summary>
        /// Reads the whole file, cleans it and groups its paragraphs with ParagraphFormatter, then
        /// writes one record per group. Groups are numbered from 0 in both id and
        /// paragraphposition; e.g. file id 812 yields 812p0, 812p1 and so on.
        /// </summary>
        private void AddParagraphsToIndex(decimal percentDone,string language, int parentid, FileInfo file, string religion, string author, IndexWriter writer)
        {
            try
            {
                

                Encoding fileEncoding = GetEncoding(file);
                string filetxt =Talbenor.Domain.Formatters.PlainTextFormatter.CleanForIndexing(File.ReadAllText(file.FullName, fileEncoding));
                ParagraphFormatter formatter = new ParagraphFormatter();
                List<string> GroupsOfParagraphs = formatter.FormatAndGroup(filetxt);
                int i = 0;
                foreach (string paragraph in GroupsOfParagraphs)
                {
                    string thisId = string.Format("{0}p{1}", parentid, i);

                    Document doc = new Document();
                    doc.Add(new Field("id", thisId, Field.Store.YES, Field.Index.UN_TOKENIZED));
                    doc.Add(new Field("parentid", parentid.ToString(), Field.Store.YES, Field.Index.UN_TOKENIZED));
                    doc.Add(new Field("type", Enum.GetName(typeof(DocumentType), DocumentType.Paragraph), Field.Store.YES, Field.Index.UN_TOKENIZED));
                    doc.Add(new Field("language", CleanForUnTokenEntry(language), Field.Store.YES, Field.Index.UN_TOKENIZED));
                    doc.Add(new Field("religion", CleanForUnTokenEntry(religion), Field.Store.YES, Field.Index.UN_TOKENIZED));
                    doc.Add(new Field("author", author, Field.Store.YES, Field.Index.UN_TOKENIZED));
                    doc.Add(new Field("paragraphposition", i.ToString(), Field.Store.YES, Field.Index.UN_TOKENIZED));
                    // contents is the only tokenized field and the only one stored with a term
                    // vector; IndexCounter sums its term frequencies.
                    doc.Add(new Field("contents", paragraph, Field.Store.YES, Field.Index.TOKENIZED, Field.TermVector.YES));     

                    writer.AddDocument(doc);
                    i++;
                    // i has already been incremented, so the event fires after the 25th, 50th and
                    // later groups; a file with fewer than 25 groups raises none here.
                    if (OnFileINDEXed != null) if (i % 25 == 0) OnFileINDEXed(this, new NewFileIndexedArgs(language, religion, file.Name, i, percentDone));
                }
            }
            catch (Exception Ex)
            {
                throw new Exception("AddParagraphsToIndex " + language, Ex);
            }
        }



        




        /// <summary>
        /// Writes a folder record whose parentid is the hash of its parent's path. For a top-level
        /// subfolder that parent is the language folder, which has no record of its own, so those
        /// rows have no parent row. Author is left empty.
        /// </summary>
        private void AddFolderToIndex(string language, DirectoryInfo folder, IndexWriter writer, IndexSearcher searcher)
        {
            try
            {


                if (!IndexExists.FolderHasBeenIndexedAlready(folder, searcher))
                {
                    string religion = GetReligionFromPath(folder, language);
                    string author = string.Empty;

                    Document doc = new Document();

                    int id = GeneralTools.HashCodePositive( folder.FullName);
                    int parentid = GeneralTools.HashCodePositive(folder.Parent.FullName);
                    doc.Add(new Field("id", id.ToString(), Field.Store.YES, Field.Index.UN_TOKENIZED));
                    doc.Add(new Field("parentid", parentid.ToString(), Field.Store.YES, Field.Index.UN_TOKENIZED));
                    doc.Add(new Field("type", Enum.GetName(typeof(DocumentType), DocumentType.Folder), Field.Store.YES, Field.Index.UN_TOKENIZED));
                    doc.Add(new Field("title", folder.Name, Field.Store.YES, Field.Index.UN_TOKENIZED));
                    doc.Add(new Field("language", CleanForUnTokenEntry(language), Field.Store.YES, Field.Index.UN_TOKENIZED));
                    doc.Add(new Field("religion", CleanForUnTokenEntry(religion), Field.Store.YES, Field.Index.UN_TOKENIZED));
                    doc.Add(new Field("author", author, Field.Store.YES, Field.Index.UN_TOKENIZED));

                    writer.AddDocument(doc);
                }
            }
            catch (Exception Ex)
            {
                throw new Exception("AddFolderToIndex " + language, Ex);
            }
        }

        private string GetAuthorFromPath(DirectoryInfo folder)
        {

            return folder.Name;
        }


        /// <summary>
        /// Removes the language data folder prefix from the path, trims slashes and takes the first
        /// remaining segment; e.g. &lt;language folder&gt;\A\B gives A.
        /// </summary>
        private string GetReligionFromPath(DirectoryInfo dir, string language)
        {
            try
            {
                string DATAFolderLanguage = FolderHelper.DATAFolderSub(language);
                string religionFolderName = dir.FullName.Replace(DATAFolderLanguage, "");
                religionFolderName = religionFolderName.Trim("\\/".ToCharArray());
                string[] SubFolders = religionFolderName.Split("\\/" .ToCharArray());
                if (SubFolders.Length > 0) return SubFolders[0];
                return religionFolderName;
            }
            catch (Exception)
            {
                throw new Exception("GetReligionFromPath " + language);
            }
        }

        /// <summary>
        /// Lower-cases and trims, then drops apostrophes and hyphens; e.g. " Old-Norse's " becomes
        /// "oldnorses". Values compared against these fields need the same cleaning to match.
        /// </summary>
        public static string CleanForUnTokenEntry(string tokenLabel)
        {
            return tokenLabel.ToLower().Trim().Replace("'", "").Replace("-", "");
        }

        private string CleanFileNameForDisplay(FileInfo file)
        {
            // Removes every occurrence of the extension text and turns underscores into spaces;
            // e.g. "Book_One.txt" gives "Book One".
            string title = file.Name.Replace(file.Extension, "");
            title = title.Replace("_", " ");
            return title;
        }

        /// <summary>
        /// Walks up from the file's folder until it reaches the language data folder (exact
        /// full-name match) or the root. It then writes the collected folders outermost first, with
        /// the file title last, e.g.
        /// &lt;FOLDERS&gt;&lt;FOLDER&gt;A&lt;/FOLDER&gt;&lt;FOLDER&gt;B&lt;/FOLDER&gt;&lt;FILE&gt;c&lt;/FILE&gt;&lt;/FOLDERS&gt;.
        /// </summary>
        private string CreatePathXML(FileInfo file, string Language)
        {
            string DataFolderSubLang = FolderHelper.DATAFolderSub(Language);
            DirectoryInfo thisfile = file.Directory;
            XmlDocument doc = new XmlDocument();
            try
            {
                List<DirectoryInfo> Paths = new List<DirectoryInfo>();
              
                while(thisfile != null && thisfile.FullName != DataFolderSubLang)
                {
                    Paths.Add(thisfile);
                    thisfile = thisfile.Parent;
                }
                XmlElement Folders = doc.CreateElement("FOLDERS");
                doc.AppendChild(Folders);
                for (int i = Paths.Count-1; i >= 0; i--)
                {
                    DirectoryInfo path = Paths[i];
                    XmlElement Folder = doc.CreateElement("FOLDER");
                    Folder.InnerText = path.Name;
                    Folders.AppendChild(Folder);
                    // Index 0 is the file's own folder and the last one written, so FILE comes
                    // right after it.
                    if (i == 0)
                    {
                        XmlElement File = doc.CreateElement("FILE");
                        File.InnerText = CleanFileNameForDisplay(file);
                        Folders.AppendChild(File);
                    }
                }

                
            }
            catch (Exception Ex)
            {
                throw new Exception("CreatePathXML " + Language, Ex);
            }

            return doc.InnerXml;
        }




        private Encoding GetEncoding(FileInfo File)
        {
            // Every file is read as UTF-8, whatever its actual encoding.
            return Encoding.UTF8;
        }


        /// <summary>
        /// Removes the language's index folder and everything in it; any error, including a missing
        /// folder, is ignored.
        /// </summary>
        public void DeleteIndex(string Language)
        {
            try
            {
                Directory.Delete(FolderHelper.INDEXFolderSub(Language), true);
            }
            catch
            {
            }
        }








    }
}
