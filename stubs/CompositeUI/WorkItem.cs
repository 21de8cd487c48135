// Stand-in for the Composite UI Application Block: work items, their collections and the builder
// that injects and wires what is added to them, written from its callers in this program.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// A container of objects, child work items, workspaces, commands, state and services. Objects
    /// added through its collections are built: their properties injected, their event publications
    /// and subscriptions joined to the event broker and their command handlers to this work item's
    /// commands. Removing an object also removes what was created for it.
    /// </summary>
    public class WorkItem
    {
        internal readonly List<object> items = new List<object>();
        private readonly Dictionary<object, object> createdFor = new Dictionary<object, object>();

        public WorkItem()
        {
            Items = new ManagedObjectCollection<object>(this, o => true);
            SmartParts = new ManagedObjectCollection<object>(this,
                o => o is Control || o.GetType().IsDefined(typeof(SmartPartAttribute), true));
            WorkItems = new ManagedObjectCollection<WorkItem>(this, o => o is WorkItem);
            Workspaces = new WorkspaceCollection(this);
            Commands = new CommandCollection();
            State = new State();
            Services = new ServiceCollection(this);
        }

        public WorkItem Parent { get; private set; }

        public WorkItem RootWorkItem
        {
            get { return Parent == null ? this : Parent.RootWorkItem; }
        }

        public ManagedObjectCollection<object> Items { get; private set; }
        public ManagedObjectCollection<object> SmartParts { get; private set; }
        public ManagedObjectCollection<WorkItem> WorkItems { get; private set; }
        public WorkspaceCollection Workspaces { get; private set; }
        public CommandCollection Commands { get; private set; }
        public State State { get; private set; }
        public ServiceCollection Services { get; private set; }

        public void Activate()
        {
            OnActivated();
        }

        protected virtual void OnActivated()
        {
        }

        /// <summary>Creates an object of the type and builds it into this work item; a work item is
        /// made a child of this one and built into itself.</summary>
        internal object BuildNew(Type type)
        {
            object o = Activator.CreateInstance(type);
            items.Add(o);
            WorkItem child = o as WorkItem;
            if (child != null)
                child.Parent = this;
            BuildUp(o, child ?? this);
            return o;
        }

        internal static void BuildUp(object o, WorkItem context)
        {
            for (Type t = o.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    MethodInfo setter = p.GetSetMethod();
                    if (setter == null || setter.GetBaseDefinition() != setter)
                        continue;
                    object value;
                    if (p.IsDefined(typeof(CreateNewAttribute), true))
                    {
                        value = context.BuildNew(p.PropertyType);
                        context.createdFor[value] = o;
                    }
                    else if (p.IsDefined(typeof(DependencyAttribute), true))
                        value = context.FindOwn(p.PropertyType) ?? context.BuildNew(p.PropertyType);
                    else if (p.IsDefined(typeof(ServiceDependencyAttribute), true))
                        value = context.Services.Get(p.PropertyType);
                    else
                        continue;
                    p.SetValue(o, value, null);
                }
            }
            EventTopics.Register(o);
            context.Commands.RegisterHandlers(o);
        }

        private object FindOwn(Type type)
        {
            if (type.IsInstanceOfType(this))
                return this;
            return items.Find(type.IsInstanceOfType);
        }

        internal void Remove(object o)
        {
            if (!items.Remove(o))
                return;
            createdFor.Remove(o);
            EventTopics.Unregister(o);
            Commands.UnregisterHandlers(o);
            foreach (KeyValuePair<object, object> built in new List<KeyValuePair<object, object>>(createdFor))
                if (built.Value == o)
                    Remove(built.Key);
            WorkItem child = o as WorkItem;
            if (child != null)
            {
                foreach (object inner in child.items.ToArray())
                    child.Remove(inner);
                child.Parent = null;
            }
        }
    }

    /// <summary>One view of a work item's objects: those its filter accepts.</summary>
    public class ManagedObjectCollection<T> where T : class
    {
        private readonly WorkItem owner;
        private readonly Predicate<object> filter;

        internal ManagedObjectCollection(WorkItem owner, Predicate<object> filter)
        {
            this.owner = owner;
            this.filter = filter;
        }

        public TNew AddNew<TNew>() where TNew : T
        {
            return (TNew)owner.BuildNew(typeof(TNew));
        }

        public void Remove(T item)
        {
            owner.Remove(item);
        }

        public List<TFind> FindByType<TFind>()
        {
            List<TFind> found = new List<TFind>();
            foreach (object o in owner.items)
                if (o is TFind && filter(o))
                    found.Add((TFind)o);
            return found;
        }
    }

    /// <summary>Workspaces by name; a name this work item lacks is looked up in its parents.</summary>
    public class WorkspaceCollection
    {
        private readonly WorkItem owner;
        private readonly Dictionary<string, IWorkspace> workspaces = new Dictionary<string, IWorkspace>();

        internal WorkspaceCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        public IWorkspace this[string name]
        {
            get
            {
                IWorkspace workspace;
                if (workspaces.TryGetValue(name, out workspace))
                    return workspace;
                if (owner.Parent != null)
                    return owner.Parent.Workspaces[name];
                throw new KeyNotFoundException("No workspace named " + name);
            }
        }

        public void Add(IWorkspace workspace, string name)
        {
            workspaces[name] = workspace;
        }
    }

    /// <summary>Values a work item keeps by key; a missing key reads as null.</summary>
    public class State
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public object this[string key]
        {
            get
            {
                object value;
                values.TryGetValue(key, out value);
                return value;
            }
            set { values[key] = value; }
        }
    }

    /// <summary>A module's entry point: built into the root work item, then Load is called.</summary>
    public abstract class ModuleInit
    {
        public virtual void Load()
        {
        }
    }
}
