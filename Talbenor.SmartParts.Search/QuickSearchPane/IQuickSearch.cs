/*
 * View contract the quick-search presenter drives: query text, messages and the history list.
 */
namespace Talbenor.SmartParts.Search.QuickSearchPane
{
    using System;
    using System.Collections.Generic;

    public interface IQuickSearch
    {
        String SearchText { set; get; }
        void ShowMessage(String Message);
        void PopulateHistory(List<String> history);
    }
}
