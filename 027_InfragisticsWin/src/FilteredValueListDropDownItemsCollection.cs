using System;
using System.Collections.Generic;

namespace Infragistics.Win
{
	/// <summary>
	/// The rows of a <see cref="ValueListDropDown"/> filtered by typed text: the items whose display text starts with
	/// (or contains) the text, each with the matching part noted for highlighting.
	/// </summary>
	internal class FilteredValueListDropDownItemsCollection : ValueListDropDownItemsCollection
	{
		private List<ValueListItem> items = new List<ValueListItem>();
		private string itemFilter;
		private AutoSuggestFilterMode filterMode = AutoSuggestFilterMode.Default;

		internal FilteredValueListDropDownItemsCollection( ValueListDropDown dropDown ) : base( dropDown )
		{
		}

		/// <summary>Whether a filter text is set.</summary>
		internal bool IsFiltered
		{
			get { return !string.IsNullOrEmpty( this.itemFilter ); }
		}

		internal string ItemFilter
		{
			get { return this.itemFilter; }
		}

		internal AutoSuggestFilterMode FilterMode
		{
			get { return this.filterMode; }
		}

		public override int Count
		{
			get { return this.items.Count; }
		}

		public override ValueListItem this[ int index ]
		{
			get { return this.items[ index ]; }
		}

		/// <summary>Filters by text in the mode; returns the index (in the filtered rows) of the item whose text equals the text, else -1.</summary>
		internal int Reset( string text, AutoSuggestFilterMode filterMode )
		{
			this.itemFilter = text;
			this.filterMode = filterMode;
			return this.Reset();
		}

		/// <summary>Filters the list's items again by the text set.</summary>
		internal int Reset()
		{
			this.items.Clear();
			Dictionary<ValueListItem, AutoSuggestFilterModeInfo> selections = this.DropDown.CachedTextSelections;
			selections.Clear();
			if ( !this.IsFiltered )
				return -1;

			int equalIndex = -1;
			foreach ( ValueListItem item in this.DropDown.ValueListItems )
			{
				string displayText = item.DisplayString;
				int start = AutoSuggestFilterMode.Contains == this.filterMode
					? displayText.IndexOf( this.itemFilter, StringComparison.CurrentCultureIgnoreCase )
					: ( displayText.StartsWith( this.itemFilter, StringComparison.CurrentCultureIgnoreCase ) ? 0 : -1 );
				if ( start < 0 )
					continue;

				if ( equalIndex < 0 && displayText.Length == this.itemFilter.Length )
					equalIndex = this.items.Count;
				this.items.Add( item );
				selections[ item ] = new AutoSuggestFilterModeInfo( displayText, start, this.itemFilter.Length );
			}
			return equalIndex;
		}
	}
}
