/*
 * Builds a dictionary from PieChartBaseDescription property names to type descriptor strings,
 * caches it in a static field, and registers it with a TypeDescriptionContext under the name
 * PieChartBase. Register calls EnsureMetadata; on the first call, that method creates the
 * dictionary, fills it through FillMetadata and registers the six event-args metadata types, and
 * later calls reuse the cached dictionary. FillMetadata writes the main entries and then has
 * RegisterOtherMetadata add the data source, tooltip and font entries.
 */
using Infragistics.JScriptGeneration;
using System;
using System.Collections.Generic;
using Infragistics.Portable.Collections.Generic;

namespace Infragistics.Win.Description
{
	public class PieChartBaseDescriptionMetadata
	{
		/// <summary>
		/// Stays null until the first Register call; after that, the same instance is handed to
		/// every context, so its contents are shared across registrations.
		/// </summary>
		private static Dictionary<string, string> _metadata = null;

		/// <summary>
		/// Adds entries for the properties that have no ClientName. Their strings begin with a
		/// parenthesized list of w:, wf: and, for the font entries, web: names, some followed by a
		/// slash and a transform name. This runs last in FillMetadata, so on a key clash these
		/// entries would overwrite earlier ones.
		/// </summary>
		private static void RegisterOtherMetadata(TypeDescriptionContext context, Dictionary<string, string> metadata)
		{
			metadata["DataSourceRef"] = "(w:ItemsSource)DataRef:String";
			metadata["TooltipTemplateRef"] = "(w:ToolTip)DataRef:String";
			metadata["FontFamily"] = "(w:FontFamily/FontFamilyTransform,wf:FontFamily,web:TextStyle/FontFamilyTransform)String";
			metadata["FontSize"] = "(w:FontSize,wf:FontSize,web:TextStyle/FontSizeTransform)Number:double";
			metadata["FontStyle"] = "(w:FontStyle/FontStyleTransform,wf:FontStyle/FontStyleTransform,web:TextStyle/FontStyleTransform)String";
			// Under wf:, FontWeight is mapped onto FontStyle through FontWeightTransform, unlike
			// its w: and web: entries.
			metadata["FontWeight"] = "(w:FontWeight/FontWeightTransform,wf:FontStyle/FontWeightTransform,web:TextStyle/FontWeightTransform)String";
		}

		/// <summary>
		/// Because of the null check, building the dictionary and registering the event-args types
		/// happen only on the first call. The event-args types go only into that first call's
		/// context; later contexts passed to Register do not receive them through this path.
		/// </summary>
		private static void EnsureMetadata(TypeDescriptionContext context)
		{
			if (_metadata == null)
			{
				_metadata = new Dictionary<string, string>();
				// _metadata is assigned before filling, so the field is already non-null while
				// entries are still being added.
				FillMetadata(context, PieChartBaseDescriptionMetadata._metadata);

				LabelClickEventArgsDescriptionMetadata.Register(context);
				SelectedItemChangingEventArgsDescriptionMetadata.Register(context);
				SelectedItemsChangingEventArgsDescriptionMetadata.Register(context);
				SelectedItemChangedEventArgsDescriptionMetadata.Register(context);
				SelectedItemsChangedEventArgsDescriptionMetadata.Register(context);
				SliceClickEventArgsDescriptionMetadata.Register(context);
			}
		}

		/// <summary>
		/// Writes into the dictionary it is given rather than into _metadata, so a caller can
		/// collect these entries into its own dictionary. Indexer assignment overwrites any
		/// existing value for the same key instead of throwing on duplicates.
		/// </summary>
		internal static void FillMetadata(TypeDescriptionContext context, Dictionary<string, string> metadata)
		{
			metadata["InnerExtent"] = "Number:double";
			metadata["ValueMemberPath"] = "String";
			metadata["LabelMemberPath"] = "String";
			metadata["LegendLabelMemberPath"] = "String";
			// ExportedType entries pair the string storage type with a named type, here
			// LabelsPosition.
			metadata["LabelsPosition"] = "ExportedType:string:LabelsPosition";
			metadata["LabelOuterColor"] = "Brush";
			metadata["LabelInnerColor"] = "Brush";
			metadata["LeaderLineVisibility"] = "ExportedType:string:Visibility";
			metadata["LeaderLineType"] = "ExportedType:string:LeaderLineType";
			metadata["LeaderLineMargin"] = "Number:double";
			metadata["OthersCategoryThreshold"] = "Number:double";
			metadata["OthersCategoryType"] = "ExportedType:string:OthersCategoryType";
			metadata["OthersCategoryText"] = "String";
			metadata["ExplodedRadius"] = "Number:double";
			metadata["RadiusFactor"] = "Number:double";
			metadata["AllowSliceSelection"] = "Boolean";
			metadata["AllowSliceExplosion"] = "Boolean";
			// Described as Collection:int:IndexCollection:Int32, matching the int[] property.
			metadata["ExplodedSlices"] = "Collection:int:IndexCollection:Int32";
			metadata["LabelExtent"] = "Number:double";
			metadata["StartAngle"] = "Number:double";
			metadata["SweepDirection"] = "ExportedType:string:SweepDirection";
			metadata["OthersCategoryFill"] = "(w:OthersCategoryStyle.Fill,wf:OthersCategoryFill)String";
			metadata["OthersCategoryStroke"] = "(w:OthersCategoryStyle.Stroke,wf:OthersCategoryStroke)String";
			metadata["OthersCategoryStrokeThickness"] = "(w:OthersCategoryStyle.StrokeThickness,wf:OthersCategoryStrokeThickness)Number:double";
			metadata["OthersCategoryOpacity"] = "(w:OthersCategoryStyle.Opacity,wf:OthersCategoryOpacity)Number:double";
			metadata["SelectedSliceFill"] = "(w:SelectedStyle.Fill,wf:SelectedSliceFill)String";
			metadata["SelectedSliceStroke"] = "(w:SelectedStyle.Stroke,wf:SelectedSliceStroke)String";
			metadata["SelectedSliceStrokeThickness"] = "(w:SelectedStyle.StrokeThickness,wf:SelectedSliceStrokeThickness)Number:double";
			metadata["SelectedSliceOpacity"] = "(w:SelectedStyle.Opacity,wf:SelectedSliceOpacity)Number:double";
			metadata["Brushes"] = "BrushCollection:string";
			metadata["Outlines"] = "BrushCollection:string";
			metadata["LegendItemTemplateRef"] = "(w:LegendItemTemplate,wf:LegendItemTemplate)DataRef::object";
			metadata["LegendItemBadgeTemplateRef"] = "(w:LegendItemBadgeTemplate,wf:LegendItemBadgeTemplate)DataRef::object";
			metadata["IsSurfaceInteractionDisabled"] = "Boolean";
			metadata["FormatLabelRef"] = "(w:FormatLabel,wf:FormatLabel)MethodRef";
			metadata["FormatLegendLabelRef"] = "(w:FormatLegendLabel,wf:FormatLegendLabel)MethodRef";
			metadata["PixelScalingRatio"] = "Number:double";
			metadata["ActualPixelScalingRatio"] = "Number:double";
			metadata["SelectionMode"] = "ExportedType:string:SliceSelectionMode";
			metadata["SelectedItemRef"] = "(w:SelectedItem,wf:SelectedItem)DataRef";
			metadata["SelectedItems"] = "Collection:Object:ObjectCollection:Object";
			metadata["TextStyle"] = "String";
			// These EventRef entries cover the six NativeProperty event references, each naming
			// the camel-case client event.
			metadata["LabelClickRef"] = "EventRef::labelClick";
			metadata["SelectedItemChangingRef"] = "EventRef::selectedItemChanging";
			metadata["SelectedItemsChangingRef"] = "EventRef::selectedItemsChanging";
			metadata["SelectedItemChangedRef"] = "EventRef::selectedItemChanged";
			metadata["SelectedItemsChangedRef"] = "EventRef::selectedItemsChanged";
			metadata["SliceClickRef"] = "EventRef::sliceClick";

			PieChartBaseDescriptionMetadata.RegisterOtherMetadata(context, metadata);
		}

		/// <summary>
		/// Can be called more than once: each call registers the same cached dictionary under
		/// PieChartBase, the name that PieChartBaseDescription.Type returns.
		/// </summary>
		public static void Register(TypeDescriptionContext context)
		{
			EnsureMetadata(context);

			context.Register("PieChartBase", _metadata);
		}
	}
}
