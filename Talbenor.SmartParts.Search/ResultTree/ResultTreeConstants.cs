/*
 * Command topic invoked when the focused node of the results tree changes.
 */
namespace Talbenor.SmartParts.Search.ResultTree
{
    public static class ResultTreeConstants
    {
        public const string OnSelectedNode = "command://ResultTreeConstants.OnSelectedNode";
    }
}
