// Stand-in for the Composite UI Application Block: the services of a work item, written from its
// callers in this program.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.CompositeUI.Services
{
    /// <summary>
    /// Services by the type they are registered as. A work item sees its own services, then its
    /// parents'. Asking for a work item type gives the nearest work item of that type, starting
    /// with the asking one.
    /// </summary>
    public class ServiceCollection
    {
        private readonly WorkItem owner;
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        private readonly Dictionary<Type, Type> onDemand = new Dictionary<Type, Type>();

        internal ServiceCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        public void Add<TService>(TService service)
        {
            services[typeof(TService)] = service;
        }

        public TService Get<TService>()
        {
            return (TService)Get(typeof(TService));
        }

        /// <summary>Registers a class whose one instance is built into this work item when first
        /// asked for, under its own type and under registerAs.</summary>
        internal void AddOnDemand(Type type, Type registerAs)
        {
            onDemand[type] = type;
            if (registerAs != null)
                onDemand[registerAs] = type;
        }

        internal object Get(Type type)
        {
            for (WorkItem wi = owner; wi != null; wi = wi.Parent)
            {
                if (type.IsInstanceOfType(wi))
                    return wi;
                object service = wi.Services.Find(type);
                if (service != null)
                    return service;
            }
            throw new InvalidOperationException("Service not found: " + type.FullName);
        }

        private object Find(Type type)
        {
            object service;
            if (services.TryGetValue(type, out service))
                return service;
            Type implementation;
            if (!onDemand.TryGetValue(type, out implementation))
                return null;
            if (!services.TryGetValue(implementation, out service))
            {
                service = owner.BuildNew(implementation);
                services[implementation] = service;
            }
            foreach (KeyValuePair<Type, Type> entry in new List<KeyValuePair<Type, Type>>(onDemand))
                if (entry.Value == implementation)
                {
                    services[entry.Key] = service;
                    onDemand.Remove(entry.Key);
                }
            return service;
        }
    }
}
