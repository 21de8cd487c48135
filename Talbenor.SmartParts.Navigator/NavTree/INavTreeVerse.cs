/*
 * Contract for a view that shows a DataTable as a tree and reports the selected ID and language.
 */
using System.Collections.Generic;
using System.Data;

namespace Talbenor.SmartParts.Navigator.NavTree
{
    public interface INavTreeVerse
    {
        void SetDataSource(DataTable table);
        string SelectedID { get; }
        string SelectedLanguage { get; }

        void SetLanguageList(List<string> list, string DefaultLanguage);
    }
}
