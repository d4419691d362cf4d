using System;
using System.Linq;
using System.Web.Mvc;
using System.ComponentModel.DataAnnotations;
using Infragistics.Web.Mvc.Mobile;


namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// The Model object used during the binding of client side resources for the widget.
	/// </summary>
	public abstract class SeriesViewerModel : MobileModelBase
	{



		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;bool&gt;"/> value that determines whether the user will be able to zoom horizontally.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="true"/>
		/// </Remarks>
		public bool? HorizontalZoomable
		{
			// Nullable booleans stay unset until assigned, which lets the client apply its own
			// default, here true.
			get { return GetBool("horizontalZoomable"); }
			set
			{
				SetBool("horizontalZoomable", value);
			}
		}



		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;bool&gt;"/> value that determines whether the user will be able to zoom vertically.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="true"/>
		/// </Remarks>
		public bool? VerticalZoomable
		{
			get { return GetBool("verticalZoomable"); }
			set
			{
				SetBool("verticalZoomable", value);
			}
		}



		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;bool&gt;"/> value that determines whether users are allowed to use touch interaction within the DataChart.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="null"/>
		/// </Remarks>
		public bool? IsSurfaceInteractionDisabled
		{
			get { return GetBool("isSurfaceInteractionDisabled"); }
			set
			{
				SetBool("isSurfaceInteractionDisabled", value);
			}
		}



		/// <summary>
		/// Gets or sets a <see cref="Nullable"/>&lt;<see cref="WindowResponse"/>&gt; value that determines how to adjust the client WindowRect when the view is docked.
		/// Valid values are:
		/// Immediate.
		/// Delayed.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="Immediate"/>
		/// </Remarks>
		public WindowResponse? WindowResponse
		{
			// Stored camelized, so Immediate is sent as "immediate".
			get { return this.GetStringEnum<WindowResponse>("windowResponse"); }
			set { this.SetCamelizedStringEnum<WindowResponse>("windowResponse", value); }
		}		



		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;double&gt;"/> value that determines the minimum WindowRect width when zooming.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="0.02"/>
		/// </Remarks>
		public double? WindowRectMinWidth
		{
			// A minimum of 0.02 means one can zoom in to at most 50 times.
			get { return GetDouble("windowRectMinWidth"); }
			set
			{
				SetDouble("windowRectMinWidth", value);
			}
		}



		/// <summary>
		/// Gets or sets a <see cref="Nullable"/>&lt;<see cref="Visibility"/>&gt; value that determines whether the pane is visible.
		/// Valid values are:
		/// Hidden.
		/// Visible.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="Hidden"/>
		/// </Remarks>
		public Visibility? OverviewPlusDetailPaneVisibility
		{
			get { return this.GetStringEnum<Visibility>("overviewPlusDetailPaneVisibility"); }
			set { this.SetCamelizedStringEnum<Visibility>("overviewPlusDetailPaneVisibility", value); }
		}		



		/// <summary>
		/// Gets or sets a <see cref="Nullable"/>&lt;<see cref="Visibility"/>&gt; value that determines the visibility of the crosshair.
		/// Valid values are:
		/// Hidden.
		/// Visible.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="Hidden"/>
		/// </Remarks>
		public Visibility? CrosshairVisibility
		{
			get { return this.GetStringEnum<Visibility>("crosshairVisibility"); }
			set { this.SetCamelizedStringEnum<Visibility>("crosshairVisibility", value); }
		}		



		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;bool&gt;"/> value that determines whether the crosshair responds to a drag using the DragModifier key.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="false"/>
		/// </Remarks>
		public bool? IsDragCrosshairEnabled
		{
			get { return GetBool("isDragCrosshairEnabled"); }
			set
			{
				SetBool("isDragCrosshairEnabled", value);
			}
		}



		/// <summary>
		/// Gets or sets a <see cref="String"/> value that determines the background of the plot area of the pane.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="null"/>
		/// </Remarks>
		public string PlotAreaBackground
		{
			get { return GetString("plotAreaBackground"); }
			set
			{
				SetString("plotAreaBackground", value);
			}
		}



		/// <summary>
		/// Gets or sets a <see cref="Nullable"/>&lt;<see cref="InteractionState"/>&gt; value that determines the default interaction of the Pane.
		/// Valid values are:
		/// None.
		/// Pan.
		/// Navigate.
		/// Crosshair.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="Pan"/>
		/// </Remarks>
		public InteractionState? DefaultInteraction
		{
			// This sets the plain drag action. DragModifier and PanModifier pick other actions
			// while a key is held.
			get { return this.GetStringEnum<InteractionState>("defaultInteraction"); }
			set { this.SetCamelizedStringEnum<InteractionState>("defaultInteraction", value); }
		}		



		/// <summary>
		/// Gets or sets a <see cref="Nullable"/>&lt;<see cref="ModifierKeys"/>&gt; value that determines the modification key used to determine whether a drag will be interpreted as crosshair interaction or navigation.
		/// Valid values are:
		/// None.
		/// Control.
		/// ControlShift.
		/// Shift.
		/// ControlShiftAlt.
		/// ControlAlt.
		/// ShiftAlt.
		/// Alt.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="None"/>
		/// </Remarks>
		public ModifierKeys? DragModifier
		{
			get { return this.GetStringEnum<ModifierKeys>("dragModifier"); }
			set { this.SetCamelizedStringEnum<ModifierKeys>("dragModifier", value); }
		}		



		/// <summary>
		/// Gets or sets a <see cref="Nullable"/>&lt;<see cref="ModifierKeys"/>&gt; value that determines the modifier key used to enable pan interaction.
		/// Valid values are:
		/// None.
		/// Control.
		/// ControlShift.
		/// Shift.
		/// ControlShiftAlt.
		/// ControlAlt.
		/// ShiftAlt.
		/// Alt.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="None"/>
		/// </Remarks>
		public ModifierKeys? PanModifier
		{
			get { return this.GetStringEnum<ModifierKeys>("panModifier"); }
			set { this.SetCamelizedStringEnum<ModifierKeys>("panModifier", value); }
		}		



		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;double&gt;"/> value that determines the current horizontal position of the DataWindow WindowRect. This value should be between 0 and 1.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="0"/>
		/// </Remarks>
		public double? WindowPositionHorizontal
		{
			get { return GetDouble("windowPositionHorizontal"); }
			set
			{
				SetDouble("windowPositionHorizontal", value);
			}
		}



		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;double&gt;"/> value that determines the current vertical position of the DataWindow WindowRect. This value should be between 0 and 1.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="0"/>
		/// </Remarks>
		public double? WindowPositionVertical
		{
			get { return GetDouble("windowPositionVertical"); }
			set
			{
				SetDouble("windowPositionVertical", value);
			}
		}



		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;double&gt;"/> value that determines the current horizontal zoom factor of the DataWindow WindowRect. This value should be between 0 and 1.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="0.3"/>
		/// </Remarks>
		public double? WindowScaleHorizontal
		{
			// These scale values are the same window as WindowRect, expressed as fractions of the
			// data range.
			get { return GetDouble("windowScaleHorizontal"); }
			set
			{
				SetDouble("windowScaleHorizontal", value);
			}
		}



		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;double&gt;"/> value that determines the current vertical zoom factor of the DataWindow WindowRect. This value should be between 0 and 1.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="0.3"/>
		/// </Remarks>
		public double? WindowScaleVertical
		{
			get { return GetDouble("windowScaleVertical"); }
			set
			{
				SetDouble("windowScaleVertical", value);
			}
		}



		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;double&gt;"/> value that determines the Top Margin of the pane canvas.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="0"/>
		/// </Remarks>
		public double? TopMargin
		{
			get { return GetDouble("topMargin"); }
			set
			{
				SetDouble("topMargin", value);
			}
		}



		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;double&gt;"/> value that determines the Left Margin of the pane canvas.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="0"/>
		/// </Remarks>
		public double? LeftMargin
		{
			get { return GetDouble("leftMargin"); }
			set
			{
				SetDouble("leftMargin", value);
			}
		}



		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;double&gt;"/> value that determines the Right Margin of the pane canvas.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="0"/>
		/// </Remarks>
		public double? RightMargin
		{
			get { return GetDouble("rightMargin"); }
			set
			{
				SetDouble("rightMargin", value);
			}
		}



		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;double&gt;"/> value that determines the Bottom Margin of the pane canvas.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="0"/>
		/// </Remarks>
		public double? BottomMargin
		{
			get { return GetDouble("bottomMargin"); }
			set
			{
				SetDouble("bottomMargin", value);
			}
		}



		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;double&gt;"/> value that determines the Auto Margin Width of the pane canvas.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="0.25"/>
		/// </Remarks>
		public double? AutoMarginWidth
		{
			// The 0.25 default is a fraction, unlike the fixed margins above, which are in pixels.
			get { return GetDouble("autoMarginWidth"); }
			set
			{
				SetDouble("autoMarginWidth", value);
			}
		}



		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;double&gt;"/> value that determines the Auto Margin Height of the pane canvas.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="0.25"/>
		/// </Remarks>
		public double? AutoMarginHeight
		{
			get { return GetDouble("autoMarginHeight"); }
			set
			{
				SetDouble("autoMarginHeight", value);
			}
		}



		/// <summary>
		/// Gets or sets a <see cref="String"/> value that determines an Url specifying a background image of the overview pane.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="null"/>
		/// </Remarks>
		public string OverviewPlusDetailPaneBackgroundImageUri
		{
			get { return GetString("overviewPlusDetailPaneBackgroundImageUri"); }
			set
			{
				SetString("overviewPlusDetailPaneBackgroundImageUri", value);
			}
		}



		/// <summary>
		/// Gets or sets a <see cref="Infragistics.Web.Mvc.CanvasRectModel"/> value that determines the WindowRect for this object, in pixels from the width, or 100 if not specified.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see cref="Infragistics.Web.Mvc.SeriesViewerModel.WindowRect"/>
		/// </Remarks>
		[Required()]
		public CanvasRectModel WindowRect
		{
			// The value is marked Required but nothing here fills it in, so it stays null unless
			// WindowRect is set.
			get { return this.GetValue<CanvasRectModel>("windowRect"); }
			set { this.SetValue<CanvasRectModel>("windowRect", value); }
		}




	}
}
