// Stand-in for the Composite UI Application Block: commands, written from its callers in this
// program.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Microsoft.Practices.CompositeUI.Commands
{
    /// <summary>The method, taking (object sender, EventArgs e), handles the named command of the
    /// work item its object is built into.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class CommandHandlerAttribute : Attribute
    {
        public CommandHandlerAttribute(string commandName)
        {
            CommandName = commandName;
        }

        public string CommandName { get; private set; }
    }

    /// <summary>A named command: Execute, or any event an invoker was added for, calls its handlers.</summary>
    public class Command
    {
        private readonly List<KeyValuePair<object, MethodInfo>> handlers = new List<KeyValuePair<object, MethodInfo>>();

        /// <summary>Runs the command whenever the invoker (a control, a bar item...) raises the named event.</summary>
        public void AddInvoker(object invoker, string eventName)
        {
            EventInfo ev = invoker.GetType().GetEvent(eventName);
            if (ev == null)
                throw new ArgumentException(invoker.GetType().FullName + " has no event " + eventName);
            MethodInfo onInvoke = typeof(Command).GetMethod("OnInvoke", BindingFlags.NonPublic | BindingFlags.Instance);
            ev.AddEventHandler(invoker, Delegate.CreateDelegate(ev.EventHandlerType, this, onInvoke));
        }

        private void OnInvoke(object sender, EventArgs e)
        {
            Execute();
        }

        public void Execute()
        {
            foreach (KeyValuePair<object, MethodInfo> handler in handlers.ToArray())
            {
                try
                {
                    handler.Value.Invoke(handler.Key, new object[] { this, EventArgs.Empty });
                }
                catch (TargetInvocationException x)
                {
                    ExceptionDispatchInfo.Capture(x.InnerException).Throw();
                }
            }
        }

        internal void AddHandler(object target, MethodInfo method)
        {
            handlers.Add(new KeyValuePair<object, MethodInfo>(target, method));
        }

        internal void RemoveHandlers(object target)
        {
            handlers.RemoveAll(h => h.Key == target);
        }
    }

    /// <summary>A work item's commands by name; a name not seen before makes a new command.</summary>
    public class CommandCollection
    {
        private readonly Dictionary<string, Command> commands = new Dictionary<string, Command>();

        public Command this[string name]
        {
            get
            {
                Command command;
                if (!commands.TryGetValue(name, out command))
                    commands[name] = command = new Command();
                return command;
            }
        }

        public Command Get(string name)
        {
            return this[name];
        }

        internal void RegisterHandlers(object o)
        {
            foreach (MethodInfo m in o.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
                foreach (CommandHandlerAttribute a in m.GetCustomAttributes(typeof(CommandHandlerAttribute), true))
                    this[a.CommandName].AddHandler(o, m);
        }

        internal void UnregisterHandlers(object o)
        {
            foreach (Command command in commands.Values)
                command.RemoveHandlers(o);
        }
    }
}
