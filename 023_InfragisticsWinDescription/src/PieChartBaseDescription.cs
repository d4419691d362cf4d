/*
 * Holds the settable options of a pie-style chart as plain values that other code reads and writes
 * by property name. Every property except the six event references at the end stores its value in
 * a private field and then calls MarkDirty from the Description base with the property's own name,
 * so setting a property is how a change gets recorded. The property names are the keys under which
 * PieChartBaseDescriptionMetadata describes each value's type, and Type returns the same name that
 * metadata is registered under. The class is abstract, so concrete chart descriptions derive from
 * it and can override Type.
 */
using System;
using Infragistics.JScriptGeneration;
using System.Xml.Serialization;

using Infragistics.Portable.Runtime;
using Infragistics.Portable.Collections.Generic;

namespace Infragistics.Win.Description
{
	[DontHide]
	[DontObfuscate]
	public abstract class PieChartBaseDescription : Description
	{
		/// <summary>
		/// Backing fields keep the language defaults until a setter runs: null for strings and
		/// arrays, 0 for the doubles and false for the bools. A fresh instance therefore reports,
		/// for example, FontSize 0 and StartAngle 0 rather than any chart default.
		/// </summary>
		private string _tooltipTemplateRef;
		private string _dataSourceRef;
		private string _fontFamily;
		private double _fontSize;
		private string _fontWeight;
		private string _fontStyle;
		private double _innerExtent;
		private string _valueMemberPath;
		private string _labelMemberPath;
		private string _legendLabelMemberPath;
		private string _labelsPosition;
		private string _labelOuterColor;
		private string _labelInnerColor;
		private string _leaderLineVisibility;
		private string _leaderLineType;
		private double _leaderLineMargin;
		private double _othersCategoryThreshold;
		private string _othersCategoryType;
		private string _othersCategoryText;
		private double _explodedRadius;
		private double _radiusFactor;
		private bool _allowSliceSelection;
		private bool _allowSliceExplosion;
		/// <summary>
		/// Holds slice indexes, which the metadata describes as an int collection; the array is
		/// kept by reference, so editing its elements in place does not pass through the setter or
		/// MarkDirty.
		/// </summary>
		private int[] _explodedSlices;
		private double _labelExtent;
		private double _startAngle;
		private string _sweepDirection;
		private string _othersCategoryFill;
		private string _othersCategoryStroke;
		private double _othersCategoryStrokeThickness;
		private double _othersCategoryOpacity;
		private string _selectedSliceFill;
		private string _selectedSliceStroke;
		private double _selectedSliceStrokeThickness;
		private double _selectedSliceOpacity;
		/// <summary>
		/// Brushes and Outlines are string arrays that the metadata marks as brush collections;
		/// like the other arrays they are stored by reference, so assign a new array to have the
		/// change marked.
		/// </summary>
		private string[] _brushes;
		private string[] _outlines;
		private string _legendItemTemplateRef;
		private string _legendItemBadgeTemplateRef;
		private bool _isSurfaceInteractionDisabled;
		private string _formatLabelRef;
		private string _formatLegendLabelRef;
		private double _pixelScalingRatio;
		private double _actualPixelScalingRatio;
		private string _selectionMode;
		private string _selectedItemRef;
		/// <summary>
		/// Takes arbitrary objects; the metadata lists it as an object collection.
		/// </summary>
		private object[] _selectedItems;
		private string _textStyle;

		#region Properties
		/// <summary>
		/// Every field-backed property follows this pattern: assign first, then call MarkDirty with
		/// a literal equal to the property name. The setter does not compare against the old value,
		/// so assigning the same value again still calls MarkDirty. When renaming a property, keep
		/// the literal, the property name and the metadata key in step.
		/// </summary>
		[ClientName("tooltipTemplateRef")]
		public string TooltipTemplateRef
		{
			get { return _tooltipTemplateRef; }
			set
			{
				_tooltipTemplateRef = value;
				this.MarkDirty("TooltipTemplateRef");
			}
		}

		/// <summary>
		/// DataSourceRef and the four font properties below carry no ClientName attribute; their
		/// metadata entries are added separately in RegisterOtherMetadata rather than in
		/// FillMetadata's main list.
		/// </summary>
		public string DataSourceRef
		{
			get { return _dataSourceRef; }
			set
			{
				_dataSourceRef = value;
				this.MarkDirty("DataSourceRef");
			}
		}

		public string FontFamily
		{
			get { return _fontFamily; }
			set
			{
				_fontFamily = value;
				this.MarkDirty("FontFamily");
			}
		}

		/// <summary>
		/// No range check is done here, so a zero or negative size is stored and marked exactly as
		/// given.
		/// </summary>
		public double FontSize
		{
			get { return _fontSize; }
			set
			{
				_fontSize = value;
				this.MarkDirty("FontSize");
			}
		}

		public string FontWeight
		{
			get { return _fontWeight; }
			set
			{
				_fontWeight = value;
				this.MarkDirty("FontWeight");
			}
		}

		public string FontStyle
		{
			get { return _fontStyle; }
			set
			{
				_fontStyle = value;
				this.MarkDirty("FontStyle");
			}
		}

		/// <summary>
		/// Returns the fixed name PieChartBase, the same string
		/// PieChartBaseDescriptionMetadata.Register uses as its key; a derived description can
		/// override it with the name of its own registration.
		/// </summary>
		public virtual string Type
		{
			get { return "PieChartBase"; }
		}

		/// <summary>
		/// Sets nothing, so all options begin at the field defaults noted above.
		/// </summary>
		public PieChartBaseDescription()
		{
		}

		#endregion // Properties

		/// <summary>
		/// ClientName gives the camel-case form of each property name; the six event references at
		/// the end are the exception and keep Pascal-case client names.
		/// </summary>
		[ClientName("innerExtent")]
		public double InnerExtent
		{
			get { return _innerExtent; }
			set
			{
				_innerExtent = value;
				this.MarkDirty("InnerExtent");
			}
		}

		[ClientName("valueMemberPath")]
		public string ValueMemberPath
		{
			get { return _valueMemberPath; }
			set
			{
				_valueMemberPath = value;
				this.MarkDirty("ValueMemberPath");
			}
		}

		[ClientName("labelMemberPath")]
		public string LabelMemberPath
		{
			get { return _labelMemberPath; }
			set
			{
				_labelMemberPath = value;
				this.MarkDirty("LabelMemberPath");
			}
		}

		[ClientName("legendLabelMemberPath")]
		public string LegendLabelMemberPath
		{
			get { return _legendLabelMemberPath; }
			set
			{
				_legendLabelMemberPath = value;
				this.MarkDirty("LegendLabelMemberPath");
			}
		}

		/// <summary>
		/// LabelsPosition, LeaderLineVisibility, LeaderLineType, OthersCategoryType, SweepDirection
		/// and SelectionMode are plain strings here, while their metadata names an exported type
		/// for each; this class does not check the string against that type.
		/// </summary>
		[ClientName("labelsPosition")]
		public string LabelsPosition
		{
			get { return _labelsPosition; }
			set
			{
				_labelsPosition = value;
				this.MarkDirty("LabelsPosition");
			}
		}

		/// <summary>
		/// Colors, fills and strokes are kept as strings; LabelOuterColor and LabelInnerColor are
		/// described as Brush in the metadata.
		/// </summary>
		[ClientName("labelOuterColor")]
		public string LabelOuterColor
		{
			get { return _labelOuterColor; }
			set
			{
				_labelOuterColor = value;
				this.MarkDirty("LabelOuterColor");
			}
		}

		[ClientName("labelInnerColor")]
		public string LabelInnerColor
		{
			get { return _labelInnerColor; }
			set
			{
				_labelInnerColor = value;
				this.MarkDirty("LabelInnerColor");
			}
		}

		[ClientName("leaderLineVisibility")]
		public string LeaderLineVisibility
		{
			get { return _leaderLineVisibility; }
			set
			{
				_leaderLineVisibility = value;
				this.MarkDirty("LeaderLineVisibility");
			}
		}

		[ClientName("leaderLineType")]
		public string LeaderLineType
		{
			get { return _leaderLineType; }
			set
			{
				_leaderLineType = value;
				this.MarkDirty("LeaderLineType");
			}
		}

		[ClientName("leaderLineMargin")]
		public double LeaderLineMargin
		{
			get { return _leaderLineMargin; }
			set
			{
				_leaderLineMargin = value;
				this.MarkDirty("LeaderLineMargin");
			}
		}

		/// <summary>
		/// This threshold, along with OthersCategoryType, OthersCategoryText and the OthersCategory
		/// style properties, is stored independently; no cross-property checks are made when any of
		/// them changes.
		/// </summary>
		[ClientName("othersCategoryThreshold")]
		public double OthersCategoryThreshold
		{
			get { return _othersCategoryThreshold; }
			set
			{
				_othersCategoryThreshold = value;
				this.MarkDirty("OthersCategoryThreshold");
			}
		}

		[ClientName("othersCategoryType")]
		public string OthersCategoryType
		{
			get { return _othersCategoryType; }
			set
			{
				_othersCategoryType = value;
				this.MarkDirty("OthersCategoryType");
			}
		}

		[ClientName("othersCategoryText")]
		public string OthersCategoryText
		{
			get { return _othersCategoryText; }
			set
			{
				_othersCategoryText = value;
				this.MarkDirty("OthersCategoryText");
			}
		}

		[ClientName("explodedRadius")]
		public double ExplodedRadius
		{
			get { return _explodedRadius; }
			set
			{
				_explodedRadius = value;
				this.MarkDirty("ExplodedRadius");
			}
		}

		[ClientName("radiusFactor")]
		public double RadiusFactor
		{
			get { return _radiusFactor; }
			set
			{
				_radiusFactor = value;
				this.MarkDirty("RadiusFactor");
			}
		}

		/// <summary>
		/// AllowSliceSelection and AllowSliceExplosion are independent flags; setting
		/// ExplodedSlices or SelectedItems does not consult them here.
		/// </summary>
		[ClientName("allowSliceSelection")]
		public bool AllowSliceSelection
		{
			get { return _allowSliceSelection; }
			set
			{
				_allowSliceSelection = value;
				this.MarkDirty("AllowSliceSelection");
			}
		}

		[ClientName("allowSliceExplosion")]
		public bool AllowSliceExplosion
		{
			get { return _allowSliceExplosion; }
			set
			{
				_allowSliceExplosion = value;
				this.MarkDirty("AllowSliceExplosion");
			}
		}

		[ClientName("explodedSlices")]
		public int[] ExplodedSlices
		{
			get { return _explodedSlices; }
			set
			{
				_explodedSlices = value;
				this.MarkDirty("ExplodedSlices");
			}
		}

		[ClientName("labelExtent")]
		public double LabelExtent
		{
			get { return _labelExtent; }
			set
			{
				_labelExtent = value;
				this.MarkDirty("LabelExtent");
			}
		}

		[ClientName("startAngle")]
		public double StartAngle
		{
			get { return _startAngle; }
			set
			{
				_startAngle = value;
				this.MarkDirty("StartAngle");
			}
		}

		[ClientName("sweepDirection")]
		public string SweepDirection
		{
			get { return _sweepDirection; }
			set
			{
				_sweepDirection = value;
				this.MarkDirty("SweepDirection");
			}
		}

		[ClientName("othersCategoryFill")]
		public string OthersCategoryFill
		{
			get { return _othersCategoryFill; }
			set
			{
				_othersCategoryFill = value;
				this.MarkDirty("OthersCategoryFill");
			}
		}

		[ClientName("othersCategoryStroke")]
		public string OthersCategoryStroke
		{
			get { return _othersCategoryStroke; }
			set
			{
				_othersCategoryStroke = value;
				this.MarkDirty("OthersCategoryStroke");
			}
		}

		[ClientName("othersCategoryStrokeThickness")]
		public double OthersCategoryStrokeThickness
		{
			get { return _othersCategoryStrokeThickness; }
			set
			{
				_othersCategoryStrokeThickness = value;
				this.MarkDirty("OthersCategoryStrokeThickness");
			}
		}

		[ClientName("othersCategoryOpacity")]
		public double OthersCategoryOpacity
		{
			get { return _othersCategoryOpacity; }
			set
			{
				_othersCategoryOpacity = value;
				this.MarkDirty("OthersCategoryOpacity");
			}
		}

		/// <summary>
		/// The selected-slice style values have per-target aliases in the metadata; for example,
		/// SelectedSliceFill maps to SelectedStyle.Fill under w: and to SelectedSliceFill under
		/// wf:.
		/// </summary>
		[ClientName("selectedSliceFill")]
		public string SelectedSliceFill
		{
			get { return _selectedSliceFill; }
			set
			{
				_selectedSliceFill = value;
				this.MarkDirty("SelectedSliceFill");
			}
		}

		[ClientName("selectedSliceStroke")]
		public string SelectedSliceStroke
		{
			get { return _selectedSliceStroke; }
			set
			{
				_selectedSliceStroke = value;
				this.MarkDirty("SelectedSliceStroke");
			}
		}

		[ClientName("selectedSliceStrokeThickness")]
		public double SelectedSliceStrokeThickness
		{
			get { return _selectedSliceStrokeThickness; }
			set
			{
				_selectedSliceStrokeThickness = value;
				this.MarkDirty("SelectedSliceStrokeThickness");
			}
		}

		[ClientName("selectedSliceOpacity")]
		public double SelectedSliceOpacity
		{
			get { return _selectedSliceOpacity; }
			set
			{
				_selectedSliceOpacity = value;
				this.MarkDirty("SelectedSliceOpacity");
			}
		}

		[ClientName("brushes")]
		public string[] Brushes
		{
			get { return _brushes; }
			set
			{
				_brushes = value;
				this.MarkDirty("Brushes");
			}
		}

		[ClientName("outlines")]
		public string[] Outlines
		{
			get { return _outlines; }
			set
			{
				_outlines = value;
				this.MarkDirty("Outlines");
			}
		}

		[ClientName("legendItemTemplateRef")]
		public string LegendItemTemplateRef
		{
			get { return _legendItemTemplateRef; }
			set
			{
				_legendItemTemplateRef = value;
				this.MarkDirty("LegendItemTemplateRef");
			}
		}

		[ClientName("legendItemBadgeTemplateRef")]
		public string LegendItemBadgeTemplateRef
		{
			get { return _legendItemBadgeTemplateRef; }
			set
			{
				_legendItemBadgeTemplateRef = value;
				this.MarkDirty("LegendItemBadgeTemplateRef");
			}
		}

		[ClientName("isSurfaceInteractionDisabled")]
		public bool IsSurfaceInteractionDisabled
		{
			get { return _isSurfaceInteractionDisabled; }
			set
			{
				_isSurfaceInteractionDisabled = value;
				this.MarkDirty("IsSurfaceInteractionDisabled");
			}
		}

		/// <summary>
		/// FormatLabelRef and FormatLegendLabelRef hold references to methods rather than values;
		/// the metadata tags them as MethodRef.
		/// </summary>
		[ClientName("formatLabelRef")]
		public string FormatLabelRef
		{
			get { return _formatLabelRef; }
			set
			{
				_formatLabelRef = value;
				this.MarkDirty("FormatLabelRef");
			}
		}

		[ClientName("formatLegendLabelRef")]
		public string FormatLegendLabelRef
		{
			get { return _formatLegendLabelRef; }
			set
			{
				_formatLegendLabelRef = value;
				this.MarkDirty("FormatLegendLabelRef");
			}
		}

		/// <summary>
		/// PixelScalingRatio and ActualPixelScalingRatio are separate stored values, and setting
		/// one does not update the other.
		/// </summary>
		[ClientName("pixelScalingRatio")]
		public double PixelScalingRatio
		{
			get { return _pixelScalingRatio; }
			set
			{
				_pixelScalingRatio = value;
				this.MarkDirty("PixelScalingRatio");
			}
		}

		[ClientName("actualPixelScalingRatio")]
		public double ActualPixelScalingRatio
		{
			get { return _actualPixelScalingRatio; }
			set
			{
				_actualPixelScalingRatio = value;
				this.MarkDirty("ActualPixelScalingRatio");
			}
		}

		[ClientName("selectionMode")]
		public string SelectionMode
		{
			get { return _selectionMode; }
			set
			{
				_selectionMode = value;
				this.MarkDirty("SelectionMode");
			}
		}

		/// <summary>
		/// SelectedItemRef is a reference string, while SelectedItems holds the objects themselves;
		/// this class does not keep the two in sync.
		/// </summary>
		[ClientName("selectedItemRef")]
		public string SelectedItemRef
		{
			get { return _selectedItemRef; }
			set
			{
				_selectedItemRef = value;
				this.MarkDirty("SelectedItemRef");
			}
		}

		[ClientName("selectedItems")]
		public object[] SelectedItems
		{
			get { return _selectedItems; }
			set
			{
				_selectedItems = value;
				this.MarkDirty("SelectedItems");
			}
		}

		[ClientName("textStyle")]
		public string TextStyle
		{
			get { return _textStyle; }
			set
			{
				_textStyle = value;
				this.MarkDirty("TextStyle");
			}
		}

		/// <summary>
		/// The event references are auto-properties marked NativeProperty. Unlike every other
		/// property, they do not call MarkDirty when set, and the metadata tags each one as an
		/// EventRef naming a camel-case event such as labelClick.
		/// </summary>
		[NativeProperty]
		[ClientName("LabelClickRef")]
		public string LabelClickRef { get; set; }

		[NativeProperty]
		[ClientName("SelectedItemChangingRef")]
		public string SelectedItemChangingRef { get; set; }

		[NativeProperty]
		[ClientName("SelectedItemsChangingRef")]
		public string SelectedItemsChangingRef { get; set; }

		[NativeProperty]
		[ClientName("SelectedItemChangedRef")]
		public string SelectedItemChangedRef { get; set; }

		[NativeProperty]
		[ClientName("SelectedItemsChangedRef")]
		public string SelectedItemsChangedRef { get; set; }

		[NativeProperty]
		[ClientName("SliceClickRef")]
		public string SliceClickRef { get; set; }
	}
}
