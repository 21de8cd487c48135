/*
 * Lists the kinds of bookmark: a search, a folder, or an unknown kind.
 */
namespace Talbenor.Domain.Bookmark
{
	public enum BookmarkType
	{
		Search,
		Folder,
		Unknown
	}
}
