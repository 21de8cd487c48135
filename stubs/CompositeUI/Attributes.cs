// Stand-in for the Composite UI Application Block: the injection attributes, written from its
// callers in this program.
using System;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>Marks a class in a module assembly as a service of the root work item, registered by
    /// its own type and by RegisterAs when given; one instance is built on first use.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ServiceAttribute : Attribute
    {
        public ServiceAttribute(Type registerAs = null)
        {
            RegisterAs = registerAs;
        }

        public Type RegisterAs { get; private set; }
    }

    /// <summary>The property gets the service of its type seen from the work item that builds the
    /// object (the work item itself when the type is a work item).</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ServiceDependencyAttribute : Attribute
    {
    }
}

namespace Microsoft.Practices.ObjectBuilder
{
    /// <summary>The property gets a new object of its type, built into the same work item.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class CreateNewAttribute : Attribute
    {
    }

    /// <summary>The property gets the work item's own object of its type (the work item itself or one
    /// of its items), or a new one built into that work item.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DependencyAttribute : Attribute
    {
    }
}
