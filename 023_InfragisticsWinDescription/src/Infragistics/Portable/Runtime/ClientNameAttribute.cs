using System;

namespace Infragistics.Portable.Runtime
{
    /// <summary>
    /// The name a member has on the client side.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class ClientNameAttribute : Attribute
    {
        public ClientNameAttribute(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }
    }
}
