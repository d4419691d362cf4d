using System;
using System.Web.Mvc;
using Infragistics.Web.Mvc.Mobile;
using System.Linq.Expressions;

namespace Infragistics.Web.Mvc.Mobile
{
	public class FilteringPresetWrapper<T> where T : class
	{
		FilteringPreset f = new FilteringPreset();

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
		/// Sets the filtered fields of this preset using a builder.
		/// </summary>
		/// <param name="fieldsBuilder">The action that fills the filtered fields builder.</param>
		/// <returns></returns>
		public FilteringPresetWrapper<T> FilteredFields(Action<FilteringFilteredFieldsBuilder<T>> fieldsBuilder)
		{
			var builder = new FilteringFilteredFieldsBuilder<T>();

			// The action runs at once on a new builder, so calling FilteredFields twice replaces
			// the earlier fields instead of adding to them.
			fieldsBuilder(builder);

			// Hands over the builder's own list rather than a copy, so the preset and the builder
			// share one list.
			f.FilteredFields = builder.FilteredFields;

			return this;
		}
	}
}
