/*
 * A DataTable of search-result tree rows with seven columns: ID, ParentID, Title, ImageIndex,
 * SearchResultEntity, Type and Path. Folder, book and fragment rows are added through their own
 * methods, each setting Type to a NodeType member name and tidying the title. SortByFolder
 * reorders the rows in place by Type, then Path.
 */
using System;
using System.Data;
using Talbenor.Constants;
using Talbenor.Domain.Containers;

namespace Talbenor.Domain.Tree
{
	public class SearchResultDataTable : DataTable
	{
		/// <summary>
		/// The Type values are enum names with prefixes A_, B_ and C_, so sorting on Type puts
		/// folders first, then files, then fragments.
		/// </summary>
		public string fragmentID = Enum.GetName(typeof(NodeType), NodeType.C_Fragment);
		public string fileID = Enum.GetName(typeof(NodeType), NodeType.B_File);
		public string folderID = Enum.GetName(typeof(NodeType), NodeType.A_Folder);
		
		public SearchResultDataTable()
		{
			Columns.Add("ID", typeof(string));
			Columns.Add("ParentID", typeof(string));
			Columns.Add("Title", typeof(string));
			Columns.Add("ImageIndex", typeof(int));
			Columns.Add("SearchResultEntity", typeof(SearchResultEntity));
			Columns.Add("Type", typeof(string));
			Columns.Add("Path", typeof(string));
		}

		public void AddFolderRow(string ID, string ParentID, string TitleText, string Path)
		{
			try
			{
				// Folder rows have no image or result entity; book and fragment rows have an empty
				// Path.
				Rows.Add(new object[] { ID, ParentID, CleanForDisplay(TitleText), null, null, folderID, Path });
			}
			catch (Exception x)
			{

				// Rethrows with the row ID added, keeping the original exception as the inner one.
				throw new Exception("AddFolderRow " + ID, x);
			}

		}
		public void AddBookRow(string ID, string ParentID, string TitleText, ImageIndex ImageIndex)
		{
			try
			{
				Rows.Add(new object[] { ID, ParentID, CleanForDisplay(TitleText), (int)ImageIndex, null, fileID ,""});
			}
			catch (Exception x)
			{

				throw new Exception("AddBookRow " + ID, x);
			}

		}

		public void AddBookRow(string ID, string ParentID, string DisplayText)
		{
			AddBookRow(ID, ParentID, DisplayText,  ImageIndex.Document);
		}

		public void AddFragmentRow(string ID, string ParentID, string DisplayText, SearchResultEntity SearchResultEntity)
		{
			try
			{
				Rows.Add(new object[] { ID, ParentID, CleanForDisplay(DisplayText), (int)ImageIndex.DocumentFragment, SearchResultEntity,fragmentID,""});
			}
			catch (Exception x)
			{

				throw new Exception("AddFragmentRow " + ID , x);
			}

		}

		/// <summary>
		/// Example: "My_Book.txt" becomes "My Book". The extensions are removed wherever they
		/// occur, not only at the end.
		/// </summary>
		private static string CleanForDisplay(string Text)
		{
			if (string.IsNullOrEmpty(Text))
				return "";
			else
				return Text.Replace("_", " ").Replace(".txt", "").Replace(".htm","");
		}

		/// <summary>
		/// Returns the ParentID of the first matching row; if nothing matches, rows[0] throws.
		/// </summary>
		public string GetIDOfSearch(string SearchID)
		{
			var SearchIDFilter = "id=" + SearchID;
			DataRow[] rows = this.Select(SearchIDFilter);

			return (string)rows[0]["ParentID"];
		}

		public SearchResultDataTable SortByFolder()
		{
			// Sorts through the default view, copies the sorted rows, then re-adds them by
			// position, so the copy's order must match the seven columns set in the constructor.
			// Returns this table.
			this.DefaultView.Sort = "[Type] , [Path]";
			var TheNewDataTable = this.DefaultView.ToTable();
			Rows.Clear();
			foreach (var itm in TheNewDataTable.Rows)
			{
				DataRow row = (DataRow)itm;
				Rows.Add(new object[] { row[0], row[1], row[2], row[3], row[4],row[5],row[6] });
			}
			return this;
		}

	}
}
