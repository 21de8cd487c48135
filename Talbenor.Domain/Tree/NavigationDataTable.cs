/*
 * A flat DataTable for the navigation tree, one row per file or folder, with a fixed five-column
 * schema set in the constructor. The Add methods supply every column in schema order and tidy the
 * title through CleanForDisplay. They rethrow any failure with the row ID in the message and the
 * original as the inner exception.
 */
using System;
using System.Data;

using Talbenor.Common.Tools;
using Talbenor.Domain.Files;
using Talbenor.Constants;

namespace Talbenor.Domain.Tree
{
    /// <summary>
    /// Navigation tree rows linked by ParentID. The Type column holds the NodeType name, "B_File" or
    /// "A_Folder".
    /// </summary>
    public class NavigationDataTable : DataTable
    {
        /// <summary>
        /// Enum names written to the Type column; these are public fields, so changing them alters
        /// what later rows record.
        /// </summary>
        public string file = Enum.GetName(typeof(NodeType), NodeType.B_File);
        public string folder = Enum.GetName(typeof(NodeType), NodeType.A_Folder);


        #region ///////////////// constructor //////////////////
        public NavigationDataTable()
        {
            Columns.Add("ID", typeof(string));
            Columns.Add("ParentID", typeof(string));
            Columns.Add("Title", typeof(string));
            Columns.Add("ImageIndex", typeof(int));
            Columns.Add("Type", typeof(string));
            Namespace = "http://library.example";
        }
        #endregion


        public void AddFileRow(string ID, string ParentID, string DisplayText)
        {
            try
            {
                // Values must follow the column order ID, ParentID, Title, ImageIndex, Type;
                // ImageIndex is cast to int to fit its column.
                Rows.Add(new object[] { ID, ParentID, CleanForDisplay(DisplayText), (int)ImageIndex.Document, this.file });

            } catch (Exception laExcp) {
              throw new Exception("AddFileRow " + ID, laExcp);
            } 
        }


        public void AddFolderRow(string ID, string ParentID, string DisplayText)
        {
          try {
              Rows.Add(new object[] { ID, ParentID, CleanForDisplay(DisplayText), (int)ImageIndex.Folder, this.folder });
          } catch (Exception laExcp) {
            throw new Exception("AddFolderRow " + ID, laExcp);
          } 
        }

        private static string CleanForDisplay(string Text)
        {
            if (string.IsNullOrEmpty(Text)) return string.Empty;
            // The replacements apply anywhere in the text, not only at the end: "My_Book.txt"
            // becomes "My Book".
            return Text.Replace("_", " ").Replace(".txt", "").Replace(".htm", "");
        }
    }
}
