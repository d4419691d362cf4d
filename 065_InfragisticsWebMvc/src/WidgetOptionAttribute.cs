using System;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Names the client widget option a model property or wrapper method stands for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method, AllowMultiple = false)]
    public sealed class WidgetOptionAttribute : Attribute
    {
        public WidgetOptionAttribute(string name)
        {
            this.Name = name;
        }

        /// <summary>
        /// The option's name in the widget's JSON.
        /// </summary>
        public string Name { get; private set; }
    }
}
