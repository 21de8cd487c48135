/*
 * Builds a new navigation table for a language, filled by IndexTree.FillNavigationTreeData.
 */
using Talbenor.Constants;
using Talbenor.Domain.Files;
using Talbenor.Domain.Index;
using Talbenor.Domain.Index.Structure;
using System.Web;

namespace Talbenor.Domain.Tree
{
	public class NavigatorTree
	{
		/// <summary>
		/// Static, so shared by all callers; each call replaces it with a new table.
		/// </summary>
		static NavigationDataTable dt;
		public static NavigationDataTable GetHierarchicalDataTableTree(string Language)
		{

			dt = new NavigationDataTable();

			IndexTree.FillNavigationTreeData(dt,Language);

			return dt;
		}
    }
}
