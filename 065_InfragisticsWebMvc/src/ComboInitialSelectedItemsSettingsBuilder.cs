/*
 * Collects ComboInitialSelectedItemsSettings objects for a combo. Each
 * InitialSelectedItemsSettings call creates a ComboInitialSelectedItemsSettingsWrapper, adds the
 * wrapper's Settings object to the internal list and returns the wrapper for configuration. The
 * list is also exposed through the Settings property and through ICollection members, all of which
 * forward to the same List.
 */
namespace Infragistics.Web.Mvc
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// T is only passed on to each wrapper it creates.
    /// </summary>
    public class ComboInitialSelectedItemsSettingsBuilder<T> : ICollection<ComboInitialSelectedItemsSettings> where T : class
    {
        private List<ComboInitialSelectedItemsSettings> settings = new List<ComboInitialSelectedItemsSettings>();


        /// <summary>
        /// Returns the list itself, not a copy, so changes made through it show up in enumeration
        /// and Count.
        /// </summary>
        public List<ComboInitialSelectedItemsSettings> Settings
        {
            get
            {
                return this.settings;
            }
        }

        /// <summary>
        /// begins to build up a collection of <see cref="ComboInitialSelectedItemsSettings"/>
        /// </summary>
        public ComboInitialSelectedItemsSettingsWrapper<T> InitialSelectedItemsSettings()
        {
            // Adds one entry per call, in call order.
            var wrapper = new ComboInitialSelectedItemsSettingsWrapper<T>();
            this.settings.Add(wrapper.Settings);
            return wrapper;
        }


        //Interface implementations that pass on handling to the List object

        public IEnumerator<ComboInitialSelectedItemsSettings> GetEnumerator()
        {
            return this.settings.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.settings.GetEnumerator();
        }

        /// <summary>
        /// Add, Clear, Remove, Count and the other ICollection members are explicit
        /// implementations, reachable only through an
        /// ICollection&lt;ComboInitialSelectedItemsSettings&gt; reference.
        /// </summary>
        void ICollection<ComboInitialSelectedItemsSettings>.Add(ComboInitialSelectedItemsSettings s)
        {
            this.settings.Add(s);
        }

        void ICollection<ComboInitialSelectedItemsSettings>.Clear()
        {
            this.settings.Clear();
        }

        bool ICollection<ComboInitialSelectedItemsSettings>.Remove(ComboInitialSelectedItemsSettings s)
        {
            return this.settings.Remove(s);
        }

        bool ICollection<ComboInitialSelectedItemsSettings>.IsReadOnly
        {
            get
            {
                return false;
            }
        }

        int ICollection<ComboInitialSelectedItemsSettings>.Count
        {
            get
            {
                return this.settings.Count;
            }
        }

        bool ICollection<ComboInitialSelectedItemsSettings>.Contains(ComboInitialSelectedItemsSettings s)
        {
            return this.settings.Contains(s);
        }

        void ICollection<ComboInitialSelectedItemsSettings>.CopyTo(ComboInitialSelectedItemsSettings[] array, int arrayIndex)
        {
            this.settings.CopyTo(array, arrayIndex);
        }
    }
}
