using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.WinForms;

namespace Talbenor.Common.CAB
{
    /// <summary>
    /// The program's start: builds the root work item and the shell form, loads the modules listed in
    /// ProfileCatalog.xml beside the exe and runs the form.
    /// </summary>
    public abstract class SmartClientApplication<TWorkItem, TShell> : FormShellApplication<TWorkItem, TShell>
        where TWorkItem : WorkItem, new()
        where TShell : Form
    {
    }
}
