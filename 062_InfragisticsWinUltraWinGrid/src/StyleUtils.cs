using System;
using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The grid's resolved style values: a property set on the grid's object wins, else the
	/// default the caller gives; each resolved value is cached on the layout until the layout's
	/// cache is dirtied (a property changed).
	/// </summary>
	internal static class StyleUtils
	{
		/// <summary>The grid's properties whose resolved values are cached.</summary>
		internal enum CustomProperty
		{
			RowSelectorActiveRowImage,
			RowSelectorDataChangedImage,
			RowSelectorAddNewRowImage,
			RowSelectorActiveAndDataChangedImage,
			RowSelectorActiveAndAddNewImage,
			CustomRowFiltersDialogIcon,
			CustomRowFiltersDialogImageAddButton,
			CustomRowFiltersDialogImageDeleteButton,
			SummaryDialogIcon,
			SummaryDialogImageAverage,
			SummaryDialogImageCount,
			SummaryDialogImageMaximum,
			SummaryDialogImageMinimum,
			SummaryDialogImageNone,
			SummaryDialogImageSum,
		}

		/// <summary>Whether a resolved value of the property is cached on the layout, and that value.</summary>
		internal static bool GetCachedPropertyVal( UltraGridLayout layout, CustomProperty property, out object cachedValue )
		{
			cachedValue = null;
			if ( null == layout || !layout.CachedPropertyValues.Contains( property ) )
				return false;
			cachedValue = layout.CachedPropertyValues[ property ];
			return true;
		}

		/// <summary>
		/// The resolved value of the property: the value set when it is not the default value,
		/// else the fallback default; cached on the layout.
		/// </summary>
		internal static object GetCachedPropertyVal( UltraGridLayout layout, CustomProperty property, object value, object defaultValue, object fallbackValue )
		{
			object cached;
			if ( GetCachedPropertyVal( layout, property, out cached ) )
				return cached;

			object resolved = null != value && !object.Equals( value, defaultValue ) ? value : fallbackValue;
			if ( null != layout )
				layout.CachedPropertyValues[ property ] = resolved;
			return resolved;
		}

		/// <summary>Drops the layout's cached values, so they are resolved again.</summary>
		internal static void DirtyCachedPropertyVals( UltraGridLayout layout )
		{
			if ( null != layout )
				layout.CachedPropertyValues.Clear();
		}
	}

	/// <summary>The properties of the grid's objects named in their change notifications.</summary>
	public enum PropertyIds
	{
		/// <summary>RowSelectorImageInfo.ActiveRowImage.</summary>
		RowSelectorActiveRowImage,
		/// <summary>RowSelectorImageInfo.DataChangedImage.</summary>
		RowSelectorDataChangedImage,
		/// <summary>RowSelectorImageInfo.AddNewRowImage.</summary>
		RowSelectorAddNewRowImage,
		/// <summary>RowSelectorImageInfo.ActiveAndDataChangedImage.</summary>
		RowSelectorActiveAndDataChangedImage,
		/// <summary>RowSelectorImageInfo.ActiveAndAddNewRowImage.</summary>
		RowSelectorActiveAndAddNewRowImage,
		/// <summary>Appearance.</summary>
		Appearance,
		/// <summary>ButtonAppearance.</summary>
		ButtonAppearance,
		/// <summary>BorderStyle.</summary>
		BorderStyle,
		/// <summary>DropDownStyle.</summary>
		DropDownStyle,
		/// <summary>ReadOnly.</summary>
		ReadOnly,
		/// <summary>AutoEdit.</summary>
		AutoEdit,
		/// <summary>AutoSize.</summary>
		AutoSize,
		/// <summary>Padding.</summary>
		Padding,
		/// <summary>Caption.</summary>
		Caption,
		/// <summary>CaptionAppearance.</summary>
		CaptionAppearance,
		/// <summary>AlphaBlendEnabled.</summary>
		AlphaBlendEnabled,
		/// <summary>RowConnectorColor.</summary>
		RowConnectorColor,
		/// <summary>RowConnectorStyle.</summary>
		RowConnectorStyle,
		/// <summary>ColScrollRegions.</summary>
		ColScrollRegions,
		/// <summary>RowScrollRegions.</summary>
		RowScrollRegions,
		/// <summary>Hidden.</summary>
		Hidden,
		/// <summary>Scrollbar.</summary>
		Scrollbar,
		/// <summary>Remove.</summary>
		Remove,
		/// <summary>Scrollbars.</summary>
		Scrollbars,
	}
}
