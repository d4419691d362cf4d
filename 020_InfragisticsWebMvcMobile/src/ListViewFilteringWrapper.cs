/*
 * Fluent setter for one ListViewFiltering object. Each method writes a single option and returns
 * the wrapper, so calls chain. Presets, SearchBarFields and FilteredFields pass a fresh
 * sub-builder to the caller's delegate and then assign that builder's collection, so calling one
 * of them twice replaces the earlier result. Filtering returns the filtering object with all the
 * values set so far.
 */
using System;

namespace Infragistics.Web.Mvc.Mobile
{ 
	public class ListViewFilteringWrapper<T>
		where T : class
	{
		public ListViewFilteringWrapper()
		{}

		public ListViewFilteringWrapper<T> Presets(Action<FilteringPresetBuilder<T>> builder)
		{
			FilteringPresetBuilder<T> fb = new FilteringPresetBuilder<T>();
			builder(fb);
			// The builder's list itself is assigned, not a copy of its items.
			f.Presets = fb.Presets;
			return this;
		}

		public ListViewFilteringWrapper<T> FilterExprUrlKey(string key)
		{
			f.FilterExprUrlKey = key;
			return this;
		}

		public ListViewFilteringWrapper<T> CaseSensitive(bool caseSensitive)
		{
			f.CaseSensitive = caseSensitive;
			return this;
		}

		public ListViewFilteringWrapper<T> Type(OpType type)
		{
			f.Type = type;
			return this;
		}

		public ListViewFilteringWrapper<T> FilterState(string filterState)
		{
			f.FilterState = filterState;
			return this;
		}

		public ListViewFilteringWrapper<T> SearchBarEnabled(bool searchBarEnabled)
		{
			f.SearchBarEnabled = searchBarEnabled;
			return this;
		}

		public ListViewFilteringWrapper<T> SearchBarPlaceHolder(string searchBarPlaceHolder)
		{
			f.SearchBarPlaceHolder = searchBarPlaceHolder;
			return this;
		}

		public ListViewFilteringWrapper<T> SearchBarFields(Action<SearchBarFieldBuilder<T>> builder)
		{
			SearchBarFieldBuilder<T> fb = new SearchBarFieldBuilder<T>();
			builder(fb);
			// Assigns the builder's own list. The fields were added to it as soon as the caller's
			// delegate created them, so later changes made through their wrappers still show here.
			f.SearchBarFields = fb.SearchBarFields;
			return this;
		}

		public ListViewFilteringWrapper<T> SearchBarFieldName(string searchBarFieldName)
		{
			f.SearchBarFieldName = searchBarFieldName;
			return this;
		}

		public ListViewFilteringWrapper<T> SearchBarCondition(string searchBarCondition)
		{
			f.SearchBarCondition = searchBarCondition;
			return this;
		}

		public ListViewFilteringWrapper<T> SearchBarAllFieldsCondition(string searchBarAllFieldsCondition)
		{
			f.SearchBarAllFieldsCondition = searchBarAllFieldsCondition;
			return this;
		}

		public ListViewFilteringWrapper<T> FilterPresetsLabel(string filterPresetsLabel)
		{
			f.FilterPresetsLabel = filterPresetsLabel;
			return this;
		}

		public ListViewFilteringWrapper<T> FilteredFields(Action<FilteringFilteredFieldsBuilder<T>> fieldsBuilder)
		{
			FilteringFilteredFieldsBuilder<T> ffb = new FilteringFilteredFieldsBuilder<T>();
			fieldsBuilder(ffb);
			f.FilteredFields = ffb.FilteredFields;
			return this;
		}

		public ListViewFiltering Filtering
		{
			get
			{
				return f;
			}
		}

		/// <summary>
		/// This initializer runs before the constructor body, so every setter can write to f
		/// without a null check.
		/// </summary>
		private ListViewFiltering f = new ListViewFiltering();
	}
}
