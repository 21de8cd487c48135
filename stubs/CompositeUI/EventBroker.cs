// Stand-in for the Composite UI Application Block: the event broker, written from its callers in
// this program.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.Practices.CompositeUI.EventBroker
{
    /// <summary>
    /// This stub has only Global, while CAB's enum also offers WorkItem and Descendants scopes.
    /// </summary>
    public enum PublicationScope
    {
        Global
    }

    /// <summary>
    /// This stub lacks CAB's Background option, which runs a handler on a background thread.
    /// </summary>
    public enum ThreadOption
    {
        /// <summary>The handler runs on the thread that raised the event.</summary>
        Publisher,
        /// <summary>The handler runs on the user interface thread.</summary>
        UserInterface
    }

    /// <summary>The event is published under the topic: raising it calls every subscriber of the
    /// topic in every work item.</summary>
    [AttributeUsage(AttributeTargets.Event)]
    public class EventPublicationAttribute : Attribute
    {
        /// <summary>
        /// The scope argument is ignored here, unlike CAB, which restricts delivery to the work
        /// items the scope names.
        /// </summary>
        public EventPublicationAttribute(string topic, PublicationScope scope = PublicationScope.Global)
        {
            Topic = topic;
        }

        public string Topic { get; private set; }
    }

    /// <summary>The method, taking (object sender, TArgs e), is called whenever the topic is raised.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class EventSubscriptionAttribute : Attribute
    {
        public EventSubscriptionAttribute(string topic)
        {
            Topic = topic;
        }

        public EventSubscriptionAttribute(string topic, ThreadOption threadOption)
        {
            Topic = topic;
            ThreadOption = threadOption;
        }

        public string Topic { get; private set; }
        public ThreadOption ThreadOption { get; set; }
    }

    /// <summary>Topics by name, shared by all work items, with their publishers and subscribers.</summary>
    internal static class EventTopics
    {
        private static readonly object sync = new object();
        private static readonly Dictionary<string, List<Subscription>> subscribers = new Dictionary<string, List<Subscription>>();
        private static readonly List<Publication> publications = new List<Publication>();
        private static SynchronizationContext uiContext;
        private static int uiThreadId;

        /// <summary>Takes the calling thread, with its Windows Forms context, as the user interface thread.</summary>
        internal static void SetUIThread()
        {
            if (!(SynchronizationContext.Current is WindowsFormsSynchronizationContext))
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            uiContext = SynchronizationContext.Current;
            uiThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        internal static void Register(object o)
        {
            if (uiContext == null && SynchronizationContext.Current is WindowsFormsSynchronizationContext)
                SetUIThread();
            foreach (EventInfo ev in o.GetType().GetEvents(BindingFlags.Public | BindingFlags.Instance))
                foreach (EventPublicationAttribute a in ev.GetCustomAttributes(typeof(EventPublicationAttribute), true))
                {
                    Publication p = new Publication { Owner = o, Event = ev, Topic = a.Topic };
                    p.Handler = Delegate.CreateDelegate(ev.EventHandlerType, p, typeof(Publication).GetMethod("Raise"));
                    ev.AddEventHandler(o, p.Handler);
                    lock (sync) publications.Add(p);
                }
            foreach (MethodInfo m in o.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
                foreach (EventSubscriptionAttribute a in m.GetCustomAttributes(typeof(EventSubscriptionAttribute), true))
                    lock (sync)
                    {
                        List<Subscription> list;
                        if (!subscribers.TryGetValue(a.Topic, out list))
                            subscribers[a.Topic] = list = new List<Subscription>();
                        list.Add(new Subscription { Owner = o, Method = m, Option = a.ThreadOption });
                    }
        }

        internal static void Unregister(object o)
        {
            lock (sync)
            {
                foreach (Publication p in publications.FindAll(p => p.Owner == o))
                {
                    p.Event.RemoveEventHandler(o, p.Handler);
                    publications.Remove(p);
                }
                foreach (List<Subscription> list in subscribers.Values)
                    list.RemoveAll(s => s.Owner == o);
            }
        }

        internal static void Fire(string topic, object sender, EventArgs e)
        {
            Subscription[] list;
            lock (sync)
            {
                List<Subscription> found;
                if (!subscribers.TryGetValue(topic, out found))
                    return;
                list = found.ToArray();
            }
            Exception first = null;
            foreach (Subscription s in list)
            {
                Exception error = s.Option == ThreadOption.UserInterface && uiContext != null && Thread.CurrentThread.ManagedThreadId != uiThreadId
                    ? SendToUIThread(s, sender, e)
                    : s.Call(sender, e);
                if (first == null)
                    first = error;
            }
            if (first != null)
                ExceptionDispatchInfo.Capture(first).Throw();
        }

        private static Exception SendToUIThread(Subscription s, object sender, EventArgs e)
        {
            Exception error = null;
            uiContext.Send(delegate { error = s.Call(sender, e); }, null);
            return error;
        }

        private class Subscription
        {
            public object Owner;
            public MethodInfo Method;
            public ThreadOption Option;

            public Exception Call(object sender, EventArgs e)
            {
                try
                {
                    Method.Invoke(Owner, new object[] { sender, e });
                    return null;
                }
                catch (TargetInvocationException x)
                {
                    return x.InnerException;
                }
                catch (Exception x)
                {
                    return x;
                }
            }
        }

        private class Publication
        {
            public object Owner;
            public EventInfo Event;
            public string Topic;
            public Delegate Handler;

            public void Raise(object sender, EventArgs e)
            {
                Fire(Topic, sender, e);
            }
        }
    }
}
