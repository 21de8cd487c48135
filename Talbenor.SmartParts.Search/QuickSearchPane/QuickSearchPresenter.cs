/*
 * Runs the quick-search pane. It keeps up to 19 past queries, newest first, in nineteen preference
 * slots, validates the typed query and publishes it as a global main-search event. When the view
 * is ready, the presenter reads the history from the slots and passes it to the view. The search
 * command validates the text, records it in history, then raises the event with the result layout
 * from preferences and the IDs stored in the root work item's state. Context-menu requests only
 * trim, quote and validate the text and put it in the search box; they do not start a search.
 */
namespace Talbenor.SmartParts.Search.QuickSearchPane
{
    using System;
    using System.Collections.Generic;
    using Talbenor.Common.Events;
    using Constants;
    using Talbenor.CommonUI.CAB;
    using Talbenor.CommonUI.Error;
    using Talbenor.Domain.Containers;
    using Talbenor.Domain.Validators;
    using Microsoft.Practices.CompositeUI;
    using Microsoft.Practices.CompositeUI.Commands;
    using Microsoft.Practices.CompositeUI.EventBroker;
    using Talbenor.Resources;

    public class QuickSearchPresenter : Presenter<IQuickSearch>
    {
        /// <summary>
        /// Global publication on the same topic that ModuleInitiator.OnSearchLibrary subscribes to,
        /// which is how a search reaches the result tree.
        /// </summary>
        [EventPublication("event://UserEvents.OnMainSearch", PublicationScope.Global)]
        public event EventHandler<MainSearchArgs> OnSearchEvent;

        public override void OnViewReady()
        {
            this.PopulateSearchHistory(); 
        }

        private void PopulateSearchHistory()
        {
            // Slots are read from Search1 to Search19, matching the push order of
            // PushToSearchHistoryStack, so the list is newest first. Empty slots are skipped, so
            // the view may get fewer than 19 entries or none.
            List<string> history = new List<string>();
            try
            {
                if (!String.IsNullOrEmpty(Preferences.Default.Search1)) history.Add(Preferences.Default.Search1);
                if (!String.IsNullOrEmpty(Preferences.Default.Search2)) history.Add(Preferences.Default.Search2);
                if (!String.IsNullOrEmpty(Preferences.Default.Search3)) history.Add(Preferences.Default.Search3);
                if (!String.IsNullOrEmpty(Preferences.Default.Search4)) history.Add(Preferences.Default.Search4);
                if (!String.IsNullOrEmpty(Preferences.Default.Search5)) history.Add(Preferences.Default.Search5);
                if (!String.IsNullOrEmpty(Preferences.Default.Search6)) history.Add(Preferences.Default.Search6);
                if (!String.IsNullOrEmpty(Preferences.Default.Search7)) history.Add(Preferences.Default.Search7);
                if (!String.IsNullOrEmpty(Preferences.Default.Search8)) history.Add(Preferences.Default.Search8);
                if (!String.IsNullOrEmpty(Preferences.Default.Search9)) history.Add(Preferences.Default.Search9);
                if (!String.IsNullOrEmpty(Preferences.Default.Search10)) history.Add(Preferences.Default.Search10);
                if (!String.IsNullOrEmpty(Preferences.Default.Search11)) history.Add(Preferences.Default.Search11);
                if (!String.IsNullOrEmpty(Preferences.Default.Search12)) history.Add(Preferences.Default.Search12);
                if (!String.IsNullOrEmpty(Preferences.Default.Search13)) history.Add(Preferences.Default.Search13);
                if (!String.IsNullOrEmpty(Preferences.Default.Search14)) history.Add(Preferences.Default.Search14);
                if (!String.IsNullOrEmpty(Preferences.Default.Search15)) history.Add(Preferences.Default.Search15);
                if (!String.IsNullOrEmpty(Preferences.Default.Search16)) history.Add(Preferences.Default.Search16);
                if (!String.IsNullOrEmpty(Preferences.Default.Search17)) history.Add(Preferences.Default.Search17);
                if (!String.IsNullOrEmpty(Preferences.Default.Search18)) history.Add(Preferences.Default.Search18);
                if (!String.IsNullOrEmpty(Preferences.Default.Search19)) history.Add(Preferences.Default.Search19);
            }
            catch { }

            // A failure while reading preferences is swallowed, and whatever was collected up to
            // that point is still shown.
            this.View.PopulateHistory(history);
        }

        [CommandHandler(QuickSearchConstants.OnSearch)]
        public void OnSearch(Object sender, EventArgs e)
        {
            try
            {
                // Forward request to the Main Search Workspace
                ValidQueryInfo vqi = ValidateQuery.IsValidQueryText(this.View.SearchText, Preferences.Default.Language);
                // Invalid text stops here, before history is touched or the event is raised.
                if (!vqi.IsValid)
                {
                    this.View.ShowMessage("That query isn't valid. Please try again.\n\n" + vqi.Message);
                    return;
                }

                // The text is recorded before the result layout is parsed, so it stays in history
                // even if a later step throws.
                PushToSearchHistoryStack(this.View.SearchText);

                // Enum.Parse throws when the stored preference is not a member name of
                // SearchResultStructure; the catch below reports this and no search is raised.
                SearchResultStructure searchResultStructure = (SearchResultStructure)Enum.Parse(typeof(SearchResultStructure), Preferences.Default.SearchResultStructure);
                // The as cast gives null when the state entry is missing or is not a List of
                // strings, and that null is passed on in the event arguments.
                List<String> _ids = base.WorkItem.RootWorkItem.State[StateNames.selectedIDs] as List<String>;
                OnSearchEvent(this, new MainSearchArgs(this.View.SearchText, _ids, searchResultStructure));
            }
            catch (Exception ex)
            {
                ReportError.Show("OnSearch", ex);
            }
        }

        private void PushToSearchHistoryStack(String text)
        {
            try
            {
                // Only the newest slot is compared, so repeating the last query leaves history
                // unchanged while an older duplicate is pushed again. Example: with history a, b,
                // pushing b gives b, a, b, and pushing b once more changes nothing.
                if (Preferences.Default.Search1 == text) return;
                if (String.IsNullOrEmpty(text)) return;

                // Slots are shifted from the oldest end upward so each value is copied before it
                // is overwritten, and the old Search19 value is dropped. Copying top-down instead
                // would fill every slot with Search1.
                Preferences.Default.Search19 = Preferences.Default.Search18;
                Preferences.Default.Search18 = Preferences.Default.Search17;
                Preferences.Default.Search17 = Preferences.Default.Search16;
                Preferences.Default.Search16 = Preferences.Default.Search15;
                Preferences.Default.Search15 = Preferences.Default.Search14;
                Preferences.Default.Search14 = Preferences.Default.Search13;
                Preferences.Default.Search13 = Preferences.Default.Search12;
                Preferences.Default.Search12 = Preferences.Default.Search11;
                Preferences.Default.Search11 = Preferences.Default.Search10;
                Preferences.Default.Search10 = Preferences.Default.Search9;
                Preferences.Default.Search9 = Preferences.Default.Search8;
                Preferences.Default.Search8 = Preferences.Default.Search7;
                Preferences.Default.Search7 = Preferences.Default.Search6;
                Preferences.Default.Search6 = Preferences.Default.Search5;
                Preferences.Default.Search5 = Preferences.Default.Search4;
                Preferences.Default.Search4 = Preferences.Default.Search3;
                Preferences.Default.Search3 = Preferences.Default.Search2;
                Preferences.Default.Search2 = Preferences.Default.Search1;
                Preferences.Default.Search1 = text;
            }
            catch { }
        }

        /// <summary>
        /// Conduct search when requested via the context menu (whether from TOC or Reader
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [EventSubscription("event://UserEvents.SearchRequestFromRightClickContaxtMenu")]
        public void OnSearchOnRequestLibrary(Object sender, MainSearchArgs e)
        {
            try
            {
                // Empty text is ignored without any message.
                if (String.IsNullOrEmpty(e.SearchText))
                    return;

                string textToSearch = CleanAndQuoteSurroundTextFromContextSearch(e);

                // Then make sure it isn't empty, and its valid
                ValidQueryInfo vqi = ValidateQuery.IsValidQueryText(textToSearch, Preferences.Default.Language);
                if (vqi.IsValid)
                {
                    // All is valid, put the cleaned-up text in the search ext field
                    this.View.SearchText = textToSearch;
                }
                else
                {
                    // When the cleaned text is invalid, nothing is written to the search box and
                    // its previous contents stay.
                    this.View.ShowMessage("That query isn't valid. Please try again.\n\n" + vqi.Message);
                }
            }
            catch (Exception ex)
            { ReportError.Show("OnSearchOnRequestLibrary", ex); }
        }

        /// <summary>
        /// Trims the text and wraps it in double quotes, adding only the quote that is missing.
        /// Examples: ` foo bar ` becomes "foo bar", and "foo becomes "foo". Text of only spaces
        /// trims to empty, gets a leading quote and then already ends with a quote, so the result
        /// is a single quote character. Returns an empty string when e is null or an exception is
        /// reported.
        /// </summary>
        private string CleanAndQuoteSurroundTextFromContextSearch(MainSearchArgs e)
        {
            try
            {
                if (e != null)
                {
                    string textToSearch = e.SearchText;

                    // First "clean" it up by removing any leading and trailing spaces
                    textToSearch = textToSearch.Trim();

                    // Then, make sure it starts with quotes...
                    if (!textToSearch.StartsWith("\"")) textToSearch = "\"" + textToSearch;

                    // and ends with quotes...
                    if (!textToSearch.EndsWith("\"")) textToSearch += "\"";

                    return textToSearch;
                }
            }
            catch (Exception ex)
            {
                ReportError.Show("CleandAndQuoteSurroundTextFromContextSearch", ex);
            }

            return "";
        }
    }
}
