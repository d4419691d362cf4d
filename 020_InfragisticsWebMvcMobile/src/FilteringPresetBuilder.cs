/*
 * Collects filtering presets for a list view. Each Preset() call creates a FilteringPresetWrapper,
 * stores its preset in the list right away, and returns the wrapper so text and fields can be set
 * on the stored object. Presets keep the order of the calls, and the list can also be reached
 * through the Presets property and the explicit ICollection members.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using System.Collections.Generic;
using Infragistics.Web.Mvc.Mobile;

namespace Infragistics.Web.Mvc.Mobile
{
	public class FilteringPresetBuilder<T> : ICollection<FilteringPreset> where T : class
	{
		private List<FilteringPreset> presets = new List<FilteringPreset>();

		/// <summary>
		/// Gets the presets.
		/// </summary>
		public List<FilteringPreset> Presets
		{
			get { return presets; }
		}

		/// <summary>
		/// Adds a preset to the list of available filters.
		/// </summary>
		/// <returns></returns>
		public FilteringPresetWrapper<T> Preset()
		{
			var wrapper = new FilteringPresetWrapper<T>();

			presets.Add(wrapper.Preset);

			return wrapper;
		}

		#region ICollection
		public IEnumerator<FilteringPreset> GetEnumerator()
		{
			return presets.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return presets.GetEnumerator();
		}

		/// <summary>
		/// Adds without checking for null or duplicates, so the same preset can appear twice.
		/// </summary>
		void ICollection<FilteringPreset>.Add(FilteringPreset s)
		{
			presets.Add(s);
		}

		void ICollection<FilteringPreset>.Clear()
		{
			presets.Clear();
		}

		bool ICollection<FilteringPreset>.Remove(FilteringPreset s)
		{
			return presets.Remove(s);
		}

		bool ICollection<FilteringPreset>.IsReadOnly
		{
			get { return false; }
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
		#endregion
	}
}
