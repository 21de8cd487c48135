/*
 * Holds one language's bookmarks in an inner list, exposes that list through IList, and stores it
 * as an XML file named after the language in the bookmark folder. The language constructor loads
 * at once. The parameterless constructor leaves the list null until Load runs, so Load must come
 * before any list member is used. Add numbers each item one above the highest ID, and GetParent
 * matches ParentID against those IDs. Save writes the whole list to the same path Load reads.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Talbenor.Domain.Files;

namespace Talbenor.Domain.Bookmark
{
	public class BookmarkCollection : IList<BookmarkEntity>
	{


		#region Properties

		private string __Language;
		public string Language { get { return __Language; } set { __Language = value; } }

		#endregion


		#region Private Fields

		//bad hack, collection should have been derived from list.
		private List<BookmarkEntity> list = null;

		#endregion


		#region Constructor

		public BookmarkCollection(string Language)
		{
			this.Language = Language;
			Load();
		}

		/// <summary>
		/// Defalt required by serialization
		/// </summary>
		public BookmarkCollection()
		{
		}


		#endregion


		#region Collection Implmentation

		public IEnumerator<BookmarkEntity> GetEnumerator()
		{
			return list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public void Add(BookmarkEntity item)
		{
			// Any ID the caller set is replaced. For example, with IDs 3 and 7 present the new
			// item gets 8, and in an empty collection it gets 1.
			item.ID = NextID();
			list.Add(item);
		}

		public void Clear()
		{
			list.Clear();
		}

		public bool Contains(BookmarkEntity item)
		{
			return list.Contains(item);
		}

		public void CopyTo(BookmarkEntity[] array, int arrayIndex)
		{
			list.CopyTo(array, arrayIndex);
		}

		public bool Remove(BookmarkEntity item)
		{
			bool Removed = false;
			// A null item returns false and changes nothing. Types other than Search and Folder are
			// not removed, and false is reported.
			if (item != null)
			{
				switch (item.BookmarkType)
				{
					case BookmarkType.Search:
						Removed = list.Remove(item);
						break;
					case BookmarkType.Folder:
						Removed = list.Remove(item);
						break;
				}
			}
			return Removed;
		}

		public int Count
		{
			get { return list.Count; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public int IndexOf(BookmarkEntity item)
		{
			return list.IndexOf(item);
		}

		/// <summary>
		/// Insert and the indexer store items with the ID they already carry. They do not call
		/// NextID.
		/// </summary>
		public void Insert(int index, BookmarkEntity item)
		{
			list.Insert(index, item);
		}

		public void RemoveAt(int index)
		{
			list.RemoveAt(index);
		}

		public BookmarkEntity this[int index]
		{
			get
			{
				return list[index];
			}
			set
			{
				list[index] = value;
			}
		}

		/// <summary>
		/// Scans every entry for the highest ID. Because Next starts at 0, negative IDs never lower
		/// the result.
		/// </summary>
		private int NextID()
		{
			int Next = 0;
			foreach (BookmarkEntity entity in this)
			{
				if (Next < entity.ID) Next = entity.ID;
			}
			return Next + 1;
		}

		#endregion


		#region Routines

		public BookmarkEntity GetParent(BookmarkEntity child)
		{
			foreach (BookmarkEntity Entity in this)
			{
				// Returns the first entry whose ID equals the child's ParentID, or null when none
				// matches. A null child throws here.
				if (child.ParentID == Entity.ID) return Entity;
			}
			return null;
		}

		public void Save()
		{
			string FilePath = Path.Combine(FolderHelper.BOOKMARKFolder, Language + ".XML");
			XmlSerializer s = new XmlSerializer(typeof(List<BookmarkEntity>));
			// StreamWriter replaces any existing file at this path.
			TextWriter w = new StreamWriter(FilePath);
			s.Serialize(w, list);
			w.Close();
		}

		public void Load()
		{
			XmlSerializer s = new XmlSerializer(typeof(List<BookmarkEntity>));
			string FilePath = Path.Combine(FolderHelper.BOOKMARKFolder, Language + ".XML");
			// When the file is missing, the list keeps its current contents. On a first load that
			// is null, which is then replaced by an empty list.
			if (File.Exists(FilePath))
			{
				try
				{
					using (TextReader r = new StreamReader(FilePath))
						list = (List<BookmarkEntity>)s.Deserialize(r);
				}
				catch (System.Exception ex)
				{
					// The parse or read error is kept as the inner exception.
					throw new System.Exception("Load Bookmarks", ex);
				}
			}
			if (list == null) list = new List<BookmarkEntity>();
		}

		#endregion

	}

}
