using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// The application styling facts of the editor controls (check editor, option set, calculator): the
	/// roles of their elements, the order in which a style set and a control's own settings resolve, and
	/// the resolved values a control caches.
	/// </summary>
	internal static partial class StyleUtils
	{
		/// <summary>The roles of the editor controls' elements.</summary>
		internal enum Role
		{
			UltraCheckEditor,
			UltraOptionSet,
			UltraOptionSetItem,
			UltraCalculator,
			UltraCalculatorButton,
			UltraCalculatorButtonAction,
			UltraCalculatorButtonImmediateAction,
			UltraCalculatorButtonOperator,
			UltraCalculatorButtonPendingCalculations,
			UltraCalculatorButtonMemory,
			UltraCalculatorButtonNumeric,
		}

		/// <summary>The resolved values a control caches until its style changes.</summary>
		internal enum CachedProperty
		{
			ImageTransparentColor,
			GlyphStyle,
		}

		private class Cache
		{
			internal int Version;
			internal Dictionary<CachedProperty, object> Values = new Dictionary<CachedProperty, object>();
		}

		private static readonly ConditionalWeakTable<Control, Cache> caches = new ConditionalWeakTable<Control, Cache>();

		private static ComponentRole GetComponentRole( Control control )
		{
			ISupportAppStyling styled = control as ISupportAppStyling;
			return null != styled ? styled.ComponentRole : null;
		}

		/// <summary>The role of one of the control's elements; null when the control has no component role.</summary>
		internal static UIRole GetRole( Control control, Role role )
		{
			ComponentRole componentRole = GetComponentRole( control );
			return null != componentRole ? componentRole.GetRole( role.ToString() ) : null;
		}

		/// <summary>The role of the control itself (named after its component role).</summary>
		internal static UIRole GetMainRole( Control control )
		{
			ComponentRole componentRole = GetComponentRole( control );
			return null != componentRole ? componentRole.GetRole( componentRole.Name ) : null;
		}

		/// <summary>The order in which the style set and the control's own settings resolve.</summary>
		internal static ResolutionOrderInfo GetResolutionOrder( Control control )
		{
			return ComponentRole.GetResolutionOrderInfo( GetComponentRole( control ) );
		}

		/// <summary>
		/// The button style the control draws with: its own setting unless that is Default (the style sets
		/// give no button style here), else the fallback.
		/// </summary>
		internal static UIElementButtonStyle GetResolvedButtonStyle( Control control, UIRole role, UIElementButtonStyle controlValue, UIElementButtonStyle fallback )
		{
			return (UIElementButtonStyle)StyleUtilities.CalculateResolvedValue( GetResolutionOrder( control ).ResolutionOrder,
				UIElementButtonStyle.Default, controlValue, UIElementButtonStyle.Default, fallback );
		}

		/// <summary>The value cached for the property since the control's style last changed; false when none is.</summary>
		internal static bool GetCachedPropertyVal( Control control, CachedProperty property, out object value )
		{
			value = null;
			Cache cache;
			if ( null == control || !caches.TryGetValue( control, out cache ) )
				return false;

			ComponentRole componentRole = GetComponentRole( control );
			if ( null != componentRole && componentRole.Version != cache.Version )
			{
				cache.Values.Clear();
				cache.Version = componentRole.Version;
				return false;
			}
			return cache.Values.TryGetValue( property, out value );
		}

		/// <summary>
		/// Resolves the property from the control's value (the style sets give none here; defaultValue means
		/// "not set", fallback is used then), caches it and returns it.
		/// </summary>
		internal static object CachePropertyValue( Control control, CachedProperty property, object controlValue, object defaultValue, object fallback )
		{
			object value = StyleUtilities.CalculateResolvedValue( GetResolutionOrder( control ).ResolutionOrder, defaultValue, controlValue, defaultValue, fallback );
			Cache cache = caches.GetOrCreateValue( control );
			ComponentRole componentRole = GetComponentRole( control );
			if ( null != componentRole && componentRole.Version != cache.Version )
			{
				cache.Values.Clear();
				cache.Version = componentRole.Version;
			}
			cache.Values[ property ] = value;
			return value;
		}

		/// <summary>The control's settings or style changed: its cached values are stale.</summary>
		internal static void DirtyCachedPropertyVals( Control control )
		{
			Cache cache;
			if ( null != control && caches.TryGetValue( control, out cache ) )
				cache.Values.Clear();

			StyleUtilities.DirtyCachedPropertyVals( control );
		}
	}
}
