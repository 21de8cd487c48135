/*
 * Finds the available languages from folder names. List and LanguageItemList return each INDEX
 * subfolder that holds at least one file or subfolder; ListDATAFolders returns every DATA
 * subfolder. A missing INDEX or DATA folder makes GetDirectories throw.
 */
using System.Collections.Generic;
using System.IO;
using Talbenor.Common;
using Talbenor.Common.Tools;
using Talbenor.Domain.Files;
using Talbenor.Domain.Index.Structure;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers;
using Lucene.Net.Search;
using Talbenor.Domain.Containers;

namespace Talbenor.Domain.Tree
{
	public class LanguageList
	{
		public static List<string> List()
		{
			var list = new List<string>();
			var dirInfo = new DirectoryInfo(FolderHelper.INDEXFolder);

			foreach (var d in dirInfo.GetDirectories())
			{
				// Empty language folders are left out, so an index not yet built does not show up.
				if (d.GetFiles().Length > 0 || d.GetDirectories().Length > 0)
					list.Add(d.Name);
			}

			return list;
		}

		public static List<string> ListDATAFolders()
		{
			var list = new List<string>();
			var dirInfo = new DirectoryInfo(FolderHelper.DATAFolder);

			foreach (var d in dirInfo.GetDirectories())
			{
				list.Add(d.Name);
			}

			return list;
		}

		public static List<LanguageItem> LanguageItemList()
		{
			var list = new List<LanguageItem>();
			var dirInfo = new DirectoryInfo(FolderHelper.INDEXFolder);

			foreach (var d in dirInfo.GetDirectories())
			{
				if (d.GetFiles().Length > 0 || d.GetDirectories().Length > 0)
					list.Add(new LanguageItem(d.Name));
			}

			return list;
		}
	}

	/// <summary>
	/// Wraps a language name; ToString returns the name unchanged.
	/// </summary>
	public class LanguageItem
	{
		public string Language;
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
