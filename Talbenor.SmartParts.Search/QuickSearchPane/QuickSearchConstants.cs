/*
 * Command topic that the presenter's OnSearch handler is bound to.
 */
namespace Talbenor.SmartParts.Search.QuickSearchPane
{
    public static class QuickSearchConstants
    {
        public const string OnSearch = "command://QuickSearchConstants.OnSearch";
    }
}
