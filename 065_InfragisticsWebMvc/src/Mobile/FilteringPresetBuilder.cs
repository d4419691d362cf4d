/*
 * Builds the ListView's list of filtering presets. Preset() creates a FilteringPresetWrapper, adds
 * its preset to the builder's list straight away, and returns the wrapper for chaining. The
 * wrapper's FilteredFields call runs a caller-supplied lambda against a fresh
 * FilteringFilteredFieldsBuilder and stores that builder's list on the preset. The two builders
 * nest this way with T as the shared model type.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Collections;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Defines a FilteringPresetBuilder class
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class FilteringPresetBuilder<T> : ICollection<FilteringPreset> where T : class
    {
        private List<FilteringPreset> presets = new List<FilteringPreset>();

        /// <summary>
        /// Returns the linked list of presets
        /// </summary>
        public List<FilteringPreset> Presets
        {
            get { return presets; }
        }

        /// <summary>
        /// The preset is added before it is configured. A preset whose wrapper is never chained
        /// still sits in the list with no text or fields.
        /// </summary>
        public FilteringPresetWrapper<T> Preset()
        {
            FilteringPresetWrapper<T> wrapper = new FilteringPresetWrapper<T>();
            presets.Add(wrapper.Preset);
            return wrapper;
        }

        public IEnumerator<FilteringPreset> GetEnumerator()
        {
            return presets.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return presets.GetEnumerator();
        }

        void ICollection<FilteringPreset>.Add(FilteringPreset s)
        {
            presets.Add(s);
        }

        void ICollection<FilteringPreset>.Clear()
        {
            presets.Clear();
        }

        bool ICollection<FilteringPreset>.IsReadOnly
        {
            get { return false; }
        }

        bool ICollection<FilteringPreset>.Remove(FilteringPreset s)
        {
            return presets.Remove(s);
        }

        int ICollection<FilteringPreset>.Count
        {
            get { return presets.Count; }
        }

        bool ICollection<FilteringPreset>.Contains(FilteringPreset s)
        {
            return presets.Contains(s);
        }

        void ICollection<FilteringPreset>.CopyTo(FilteringPreset[] array, int arrayIndex)
        {
            presets.CopyTo(array, arrayIndex);
        }

    }

    public class FilteringPresetWrapper<T> where T : class
    {
        private FilteringPreset f = new FilteringPreset();
        public FilteringPreset Preset
        {
            get { return f; }
        }

        public FilteringPresetWrapper<T> Text(string text)
        {
            f.Text = text;
            return this;
        }

        /// <summary>
        /// Each call replaces the preset's filtered fields with a new list instead of appending to
        /// it, so calling it twice keeps only the second lambda's fields. A null fieldsBuilder
        /// throws NullReferenceException on Invoke.
        /// </summary>
        public FilteringPresetWrapper<T> FilteredFields(Action<FilteringFilteredFieldsBuilder<T>> fieldsBuilder)
        {
            var builder = new FilteringFilteredFieldsBuilder<T>();
            fieldsBuilder.Invoke(builder);
            f.FilteredFields = builder.FilteredFields;
            return this;
        }
    }
}
