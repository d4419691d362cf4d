/*
 * Collects presets for the sorting wrapper. Each Preset() call creates a wrapper, adds its preset
 * to the list at once and returns the wrapper for configuration; the list is then read through
 * Presets. The collection interface works on the same list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Web.Mvc.Mobile
{
    public class SortingPresetBuilder<T> : ICollection<SortingPreset>
        where T : class
    {
        private List<SortingPreset> presets = new List<SortingPreset>();
        public List<SortingPreset> Presets
        {
            get { return presets; }
        }

        /// <summary>
        /// Adds a SortingPreset to the presets list an returns it for use inside the block
        /// </summary>
        /// <returns></returns>
        public SortingPresetWrapper<T> Preset()
        {
            SortingPresetWrapper<T> wrapper = new SortingPresetWrapper<T>();
            // The preset is added before the caller configures it, and later wrapper calls change
            // this same object, so the calls can come in any order.
            this.presets.Add(wrapper.Preset);
            return wrapper;
        }

        #region ICollection<SortingPreset>
        public IEnumerator<SortingPreset> GetEnumerator()
        {
            return presets.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return presets.GetEnumerator();
        }

        /// <summary>
        /// Explicit interface members are reachable only through an
        /// ICollection&lt;SortingPreset&gt; reference, not directly on the builder.
        /// </summary>
        void ICollection<SortingPreset>.Add(SortingPreset s)
        {
            presets.Add(s);
        }

        void ICollection<SortingPreset>.Clear()
        {
            presets.Clear();
        }

        bool ICollection<SortingPreset>.Remove(SortingPreset s)
        {
            return presets.Remove(s);
        }

        bool ICollection<SortingPreset>.IsReadOnly
        {
            get { return false; }
        }

        int ICollection<SortingPreset>.Count
        {
            get { return presets.Count; }
        }

        bool ICollection<SortingPreset>.Contains(SortingPreset s)
        {
            return presets.Contains(s);
        }

        void ICollection<SortingPreset>.CopyTo(SortingPreset[] array, int arrayIndex)
        {
            presets.CopyTo(array, arrayIndex);
        }
        #endregion
    }
}
