// Stand-in for the Composite UI Application Block: the Windows Forms deck workspace and shell
// application, written from its callers in this program.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Microsoft.Practices.CompositeUI.WinForms
{
    /// <summary>Shows its smart parts (controls) filling it, one on top of the other; the last shown
    /// or activated is on top.</summary>
    public class DeckWorkspace : Control, IWorkspace
    {
        private readonly List<object> parts = new List<object>();

        public object ActiveSmartPart { get; private set; }

        public ReadOnlyCollection<object> SmartParts
        {
            get { return parts.AsReadOnly(); }
        }

        public void Show(object smartPart)
        {
            Show(smartPart, null);
        }

        public void Show(object smartPart, ISmartPartInfo smartPartInfo)
        {
            Control control = (Control)smartPart;
            if (!parts.Contains(smartPart))
            {
                control.Dock = DockStyle.Fill;
                Controls.Add(control);
            }
            Activate(smartPart);
        }

        public void Activate(object smartPart)
        {
            parts.Remove(smartPart);
            parts.Add(smartPart);
            Control control = (Control)smartPart;
            control.Visible = true;
            control.BringToFront();
            ActiveSmartPart = smartPart;
        }

        public void Hide(object smartPart)
        {
            ((Control)smartPart).Visible = false;
            ActiveSmartPart = parts.FindLast(p => ((Control)p).Visible);
        }

        public void Close(object smartPart)
        {
            parts.Remove(smartPart);
            Controls.Remove((Control)smartPart);
            ActiveSmartPart = parts.FindLast(p => ((Control)p).Visible);
        }
    }

    /// <summary>
    /// Starts a Windows Forms program: builds the root work item and the shell form into it,
    /// registers every IWorkspace control of the form by its control Name, loads the modules of the
    /// catalog, activates the root work item once the form is shown and runs the form.
    /// The catalog is ProfileCatalog.xml beside the exe, listing the module assemblies in load order:
    ///   &lt;Modules&gt;
    ///     &lt;Module AssemblyFile="Talbenor.Domain.dll" /&gt;
    ///   &lt;/Modules&gt;
    /// Classes marked [Service] in all listed assemblies become services of the root work item first;
    /// then each assembly's ModuleInit classes are built into the root work item and loaded. Without
    /// a catalog no module is loaded.
    /// </summary>
    public abstract class FormShellApplication<TWorkItem, TShell>
        where TWorkItem : WorkItem, new()
        where TShell : Form
    {
        public const string CatalogFileName = "ProfileCatalog.xml";

        public TWorkItem RootWorkItem { get; private set; }

        public TShell Shell { get; private set; }

        public void Run()
        {
            Application.EnableVisualStyles();
            EventTopics.SetUIThread();
            RootWorkItem = new TWorkItem();
            WorkItem.BuildUp(RootWorkItem, RootWorkItem);
            Shell = RootWorkItem.Items.AddNew<TShell>();
            AddWorkspaces(Shell);
            AfterShellCreated();
            LoadModules();
            Shell.Shown += delegate { RootWorkItem.Activate(); };
            Application.Run(Shell);
        }

        /// <summary>Called after the shell form is built and its workspaces registered, before the
        /// modules load.</summary>
        protected virtual void AfterShellCreated()
        {
        }

        private void AddWorkspaces(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is IWorkspace)
                    RootWorkItem.Workspaces.Add((IWorkspace)control, control.Name);
                AddWorkspaces(control);
            }
        }

        private void LoadModules()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string catalog = Path.Combine(folder, CatalogFileName);
            if (!File.Exists(catalog))
                return;
            XmlDocument document = new XmlDocument();
            document.Load(catalog);
            List<Assembly> assemblies = new List<Assembly>();
            foreach (XmlElement module in document.GetElementsByTagName("Module"))
                assemblies.Add(Assembly.LoadFrom(Path.Combine(folder, module.GetAttribute("AssemblyFile"))));
            foreach (Assembly assembly in assemblies)
                foreach (Type type in assembly.GetTypes())
                    foreach (ServiceAttribute service in type.GetCustomAttributes(typeof(ServiceAttribute), false))
                        if (!type.IsAbstract)
                            RootWorkItem.Services.AddOnDemand(type, service.RegisterAs);
            foreach (Assembly assembly in assemblies)
                foreach (Type type in assembly.GetTypes())
                    if (typeof(ModuleInit).IsAssignableFrom(type) && !type.IsAbstract)
                        ((ModuleInit)RootWorkItem.BuildNew(type)).Load();
        }
    }
}
