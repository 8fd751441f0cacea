// Marks a method of HostSession as one of the host's own actions that a typed line can start
// (inserting or updating a feature, ...): "NAME word word". The method takes the words after the
// name (IList<string>).
using System;

namespace Belderix.Host
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class HostActionAttribute : Attribute
    {
        public HostActionAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
