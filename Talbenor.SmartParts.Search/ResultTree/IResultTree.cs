/*
 * Contract between the result-tree presenter and view: loading results, reading the focused row
 * and showing progress.
 */
namespace Talbenor.SmartParts.Search.ResultTree
{
    using System.Data;
    using Talbenor.Domain.Containers;

    public interface IResultTree
    {
        void SetDataSource(DataTable table);
        SearchResultEntity SearchResultEntity { get; }
        string ID { get; }
        SearchTreeNodeType SearchTreeNodeType { get; }
        void EnableProgressBar();
    }
}
