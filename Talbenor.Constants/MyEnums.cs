/*
 * Declares enums for node kinds, image indices, search result layouts, book header kinds, document
 * kinds and clicked command kinds.
 */
namespace Talbenor.Constants
{
    public enum NodeType
    {
        A_Folder,
        B_File,
        C_Fragment,
    }

    /// <summary>
    /// Values are set explicitly: Folder through Document are 0 to 3, and NoImage is 10 even though
    /// it is declared first.
    /// </summary>
    public enum ImageIndex
    {
        NoImage = 10,
        Folder = 0,
        FolderOpen = 1,
        DocumentFragment = 2,
        Document = 3
    }

    public enum SearchResultStructure
    {
        BooksOnly = 0,
		FullTree,
        AuthorAndBooks
    }

    public enum BookHeaderType
    {
        FullAllEverything = 0,
        AuthorAndBook
    }

    public enum DocumentType
    {
        Folder = 0,
        File = 1,
        Paragraph = 2
    }

    public enum CommandClickType
    {
        CLOSE,
        NEXT,
        PREVIOUS,
        MAPNOTICE,
        TALBENOR,
        DOWNLOAD,
        UnKnown
    }

}
