using System;
using System.Web.Mvc;
using System.ComponentModel.DataAnnotations;


namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// SeriesViewer class
	/// </summary>
	public abstract class SeriesViewer<T, M, A>
		where T : class
		where M : SeriesViewerModel, new()		
        where A : SeriesViewer<T, M, A>
	{
		#region Methods

		#region HorizontalZoomable Method
		/// <summary>
		/// Sets the <see cref="SeriesViewerModel.HorizontalZoomable"/> property using a Boolean value.
		/// </summary>
		/// <param name="horizontalZoomable">A value specifying whether the user will be able to zoom horizontally.  </param>
		/// <returns></returns>
		public A HorizontalZoomable(bool horizontalZoomable)
		{
			// Every setter writes straight into the shared model and returns this as A. Because A
			// is constrained to this hierarchy, the result is non-null for a correctly declared
			// subclass.
			M model = this.Model;
			model.HorizontalZoomable = horizontalZoomable;
			return this as A;
		}
		#endregion // HorizontalZoomable Method

		#region VerticalZoomable Method
		/// <summary>
		/// Sets the <see cref="SeriesViewerModel.VerticalZoomable"/> property using a Boolean value.
		/// </summary>
		/// <param name="verticalZoomable">A value specifying whether the user will be able to zoom vertically.  </param>
		/// <returns></returns>
		public A VerticalZoomable(bool verticalZoomable)
		{
			M model = this.Model;
			model.VerticalZoomable = verticalZoomable;
			return this as A;
		}
		#endregion // VerticalZoomable Method

		#region IsSurfaceInteractionDisabled Method
		/// <summary>
		/// Sets the <see cref="SeriesViewerModel.IsSurfaceInteractionDisabled"/> property using a Boolean value.
		/// </summary>
		/// <param name="isSurfaceInteractionDisabled">Indicates whether users are allowed to use touch interaction within the DataChart.  </param>
		/// <returns></returns>
		public A IsSurfaceInteractionDisabled(bool isSurfaceInteractionDisabled)
		{
			M model = this.Model;
			model.IsSurfaceInteractionDisabled = isSurfaceInteractionDisabled;
			return this as A;
		}
		#endregion // IsSurfaceInteractionDisabled Method

		#region WindowResponse Method
		/// <summary>
		/// Sets the <see cref="SeriesViewerModel.WindowResponse"/> property using a <see cref="Infragistics.Web.Mvc.WindowResponse"/> value.
		/// </summary>
		/// <param name="windowResponse">A <see cref="Infragistics.Web.Mvc.WindowResponse"/> value specifying how to adjust the client WindowRect when the view is docked. </param>
		/// <returns></returns>
		public A WindowResponse(WindowResponse windowResponse)
		{
			M model = this.Model;
			model.WindowResponse = windowResponse;
			return this as A;
		}
		#endregion // WindowResponse Method

		#region WindowRectMinWidth Method
		/// <summary>
		/// Sets the <see cref="SeriesViewerModel.WindowRectMinWidth"/> property using a Double value.
		/// </summary>
		/// <param name="windowRectMinWidth">A value specifying the minimum WindowRect width when zooming.  </param>
		/// <returns></returns>
		public A WindowRectMinWidth(double windowRectMinWidth)
		{
			M model = this.Model;
			model.WindowRectMinWidth = windowRectMinWidth;
			return this as A;
		}
		#endregion // WindowRectMinWidth Method

		#region OverviewPlusDetailPaneVisibility Method
		/// <summary>
		/// Sets the <see cref="SeriesViewerModel.OverviewPlusDetailPaneVisibility"/> property using a <see cref="Infragistics.Web.Mvc.Visibility"/> value.
		/// </summary>
		/// <param name="overviewPlusDetailPaneVisibility">A <see cref="Infragistics.Web.Mvc.Visibility"/> value specifying whether the pane is visible. </param>
		/// <returns></returns>
		public A OverviewPlusDetailPaneVisibility(Visibility overviewPlusDetailPaneVisibility)
		{
			M model = this.Model;
			model.OverviewPlusDetailPaneVisibility = overviewPlusDetailPaneVisibility;
			return this as A;
		}
		#endregion // OverviewPlusDetailPaneVisibility Method

		#region CrosshairVisibility Method
		/// <summary>
		/// Sets the <see cref="SeriesViewerModel.CrosshairVisibility"/> property using a <see cref="Infragistics.Web.Mvc.Visibility"/> value.
		/// </summary>
		/// <param name="crosshairVisibility">A <see cref="Infragistics.Web.Mvc.Visibility"/> value specifying the visibility of the crosshair. </param>
		/// <returns></returns>
		public A CrosshairVisibility(Visibility crosshairVisibility)
		{
			M model = this.Model;
			model.CrosshairVisibility = crosshairVisibility;
			return this as A;
		}
		#endregion // CrosshairVisibility Method

		#region IsDragCrosshairEnabled Method
		/// <summary>
		/// Sets the <see cref="SeriesViewerModel.IsDragCrosshairEnabled"/> property using a Boolean value.
		/// </summary>
		/// <param name="isDragCrosshairEnabled">Determines whether the crosshair responds to a drag using the DragModifier key.  </param>
		/// <returns></returns>
		public A IsDragCrosshairEnabled(bool isDragCrosshairEnabled)
		{
			M model = this.Model;
			model.IsDragCrosshairEnabled = isDragCrosshairEnabled;
			return this as A;
		}
		#endregion // IsDragCrosshairEnabled Method

		#region PlotAreaBackground Method
		/// <summary>
		/// Sets the <see cref="SeriesViewerModel.PlotAreaBackground"/> property using a <see cref="System.String"/> value. 
		/// </summary>
		/// <param name="plotAreaBackground">A <see cref="System.String"/> value specifying the background of the plot area of the pane.</param>
		/// <returns></returns>
		public A PlotAreaBackground(string plotAreaBackground)
		{
			M model = this.Model;
			model.PlotAreaBackground = plotAreaBackground;
			return this as A;
		}
		#endregion // PlotAreaBackground Method

		#region DefaultInteraction Method
		/// <summary>
		/// Sets the <see cref="SeriesViewerModel.DefaultInteraction"/> property using a <see cref="Infragistics.Web.Mvc.InteractionState"/> value. 
		/// </summary>
		/// <param name="defaultInteraction">A <see cref="Infragistics.Web.Mvc.InteractionState"/> value specifying the default interaction of the Pane.</param>
		/// <returns></returns>
		public A DefaultInteraction(InteractionState defaultInteraction)
		{
			M model = this.Model;
			model.DefaultInteraction = defaultInteraction;
			return this as A;
		}
		#endregion // DefaultInteraction Method

		#region DragModifier Method
		/// <summary>
		/// Sets the <see cref="SeriesViewerModel.DragModifier"/> property using a <see cref="Infragistics.Web.Mvc.ModifierKeys"/> value. 
		/// </summary>
		/// <param name="dragModifier">A <see cref="Infragistics.Web.Mvc.ModifierKeys"/> value specifying the modification key used to determine whether a drag will be interpreted as crosshair interaction or currentScale Navigation.</param>
		/// <returns></returns>
		public A DragModifier(ModifierKeys dragModifier)
		{
			M model = this.Model;
			model.DragModifier = dragModifier;
			return this as A;
		}
		#endregion // DragModifier Method

		#region PanModifier Method
		/// <summary>
		/// Sets the <see cref="SeriesViewerModel.PanModifier"/> property using a <see cref="Infragistics.Web.Mvc.ModifierKeys"/> value. 
		/// </summary>
		/// <param name="panModifier">A <see cref="Infragistics.Web.Mvc.ModifierKeys"/> value specifying the modifier key used to enable pan interaction.</param>
		/// <returns></returns>
		public A PanModifier(ModifierKeys panModifier)
		{
			M model = this.Model;
			model.PanModifier = panModifier;
			return this as A;
		}
		#endregion // PanModifier Method

		#region WindowPositionHorizontal Method
		/// <summary>
		/// Sets the <see cref="SeriesViewerModel.WindowPositionHorizontal"/> property using a Double value.
		/// </summary>
		/// <param name="windowPositionHorizontal">A value specifying the current horizontal position of the DataWindow WindowRect. This value should be between 0 and 1.  </param>
		/// <returns></returns>
		public A WindowPositionHorizontal(double windowPositionHorizontal)
		{
			// Position and scale are fractions of the full data range. A position of 0.25 with a
			// scale of 0.5 shows the middle half of the data.
			M model = this.Model;
			model.WindowPositionHorizontal = windowPositionHorizontal;
			return this as A;
		}
		#endregion // WindowPositionHorizontal Method

		#region WindowPositionVertical Method
		/// <summary>
		/// Sets the <see cref="SeriesViewerModel.WindowPositionVertical"/> property using a Double value.
		/// </summary>
		/// <param name="windowPositionVertical">A value specifying the current vertical position of the DataWindow WindowRect. This value should be between 0 and 1.  </param>
		/// <returns></returns>
		public A WindowPositionVertical(double windowPositionVertical)
		{
			M model = this.Model;
			model.WindowPositionVertical = windowPositionVertical;
			return this as A;
		}
		#endregion // WindowPositionVertical Method

		#region WindowScaleHorizontal Method
		/// <summary>
		/// Sets the <see cref="SeriesViewerModel.WindowScaleHorizontal"/> property using a Double value.
		/// </summary>
		/// <param name="windowScaleHorizontal">A value specifying the current horizontal zoom factor of the DataWindow WindowRect. This value should be between 0 and 1. </param>
		/// <returns></returns>
		public A WindowScaleHorizontal(double windowScaleHorizontal)
		{
			// A scale of 1 shows all data and smaller values zoom in. Values outside 0 to 1 are
			// not checked here.
			M model = this.Model;
			model.WindowScaleHorizontal = windowScaleHorizontal;
			return this as A;
		}
		#endregion // WindowScaleHorizontal Method

		#region WindowScaleVertical Method
		/// <summary>
		/// Sets the <see cref="SeriesViewerModel.WindowScaleVertical"/> property using a Double value.
		/// </summary>
		/// <param name="windowScaleVertical">A value specifying the current vertical zoom factor of the DataWindow WindowRect. This value should be between 0 and 1. </param>
		/// <returns></returns>
		public A WindowScaleVertical(double windowScaleVertical)
		{
			M model = this.Model;
			model.WindowScaleVertical = windowScaleVertical;
			return this as A;
		}
		#endregion // WindowScaleVertical Method

		#region TopMargin Method
		/// <summary>
		/// Sets the <see cref="SeriesViewerModel.TopMargin"/> property using a Double value.
		/// </summary>
		/// <param name="topMargin">A value specifying the Top Margin of the pane canvas.  </param>
		/// <returns></returns>
		public A TopMargin(double topMargin)
		{
			M model = this.Model;
			model.TopMargin = topMargin;
			return this as A;
		}
		#endregion // TopMargin Method

		#region LeftMargin Method
		/// <summary>
		/// Sets the <see cref="SeriesViewerModel.LeftMargin"/> property using a Double value.
		/// </summary>
		/// <param name="leftMargin">A value specifying the Left Margin of the pane canvas.  </param>
		/// <returns></returns>
		public A LeftMargin(double leftMargin)
		{
			M model = this.Model;
			model.LeftMargin = leftMargin;
			return this as A;
		}
		#endregion // LeftMargin Method

		#region RightMargin Method
		/// <summary>
		/// Sets the <see cref="SeriesViewerModel.RightMargin"/> property using a Double value.
		/// </summary>
		/// <param name="rightMargin">A value specifying the Right Margin of the pane canvas.  </param>
		/// <returns></returns>
		public A RightMargin(double rightMargin)
		{
			M model = this.Model;
			model.RightMargin = rightMargin;
			return this as A;
		}
		#endregion // RightMargin Method

		#region BottomMargin Method
		/// <summary>
		/// Sets the <see cref="SeriesViewerModel.BottomMargin"/> property using a Double value.
		/// </summary>
		/// <param name="bottomMargin">A value specifying the Bottom Margin of the pane canvas.  </param>
		/// <returns></returns>
		public A BottomMargin(double bottomMargin)
		{
			M model = this.Model;
			model.BottomMargin = bottomMargin;
			return this as A;
		}
		#endregion // BottomMargin Method

		#region AutoMarginWidth Method
		/// <summary>
		/// Sets the <see cref="SeriesViewerModel.AutoMarginWidth"/> property using a Double value.
		/// </summary>
		/// <param name="autoMarginWidth">A value specifying the Auto Margin Width of the pane canvas.  </param>
		/// <returns></returns>
		public A AutoMarginWidth(double autoMarginWidth)
		{
			M model = this.Model;
			model.AutoMarginWidth = autoMarginWidth;
			return this as A;
		}
		#endregion // AutoMarginWidth Method

		#region AutoMarginHeight Method
		/// <summary>
		/// Sets the <see cref="SeriesViewerModel.AutoMarginHeight"/> property using a Double value.
		/// </summary>
		/// <param name="autoMarginHeight">A value specifying the Auto Margin Height of the pane canvas.  </param>
		/// <returns></returns>
		public A AutoMarginHeight(double autoMarginHeight)
		{
			M model = this.Model;
			model.AutoMarginHeight = autoMarginHeight;
			return this as A;
		}
		#endregion // AutoMarginHeight Method

		#region OverviewPlusDetailPaneBackgroundImageUri Method
		/// <summary>
		/// Sets the <see cref="SeriesViewerModel.OverviewPlusDetailPaneBackgroundImageUri"/> property using a <see cref="System.String"/> value. 
		/// </summary>
		/// <param name="overviewPlusDetailPaneBackgroundImageUri">An Url specifying a background image of the overview pane.</param>
		/// <returns></returns>
		public A OverviewPlusDetailPaneBackgroundImageUri(string overviewPlusDetailPaneBackgroundImageUri)
		{
			M model = this.Model;
			model.OverviewPlusDetailPaneBackgroundImageUri = overviewPlusDetailPaneBackgroundImageUri;
			return this as A;
		}
		#endregion // OverviewPlusDetailPaneBackgroundImageUri Method




		#endregion // Methods


		#region Properties

		#region WindowRect Property
		/// <summary>
		/// Sets the <see cref="SeriesViewerModel.WindowRect"/> property using the given position and size, in pixels.
		/// </summary>
		/// <param name="left">Double value representing the Left Position of the WindowRect</param>
		/// <param name="top">Double value representing the Top Position of the WindowRect</param>
		/// <param name="width">Double value representing the Width of the WindowRect</param>
		/// <param name="height">Double value representing the Height of the WindowRect</param>
		/// <returns></returns>
		public A WindowRect(double left, double top, double width, double height)
		{
			// A new rectangle replaces any earlier one. Calling this again overwrites the stored
			// rectangle instead of editing it.
			CanvasRectModel windowRect = new CanvasRectModel(left, top, width, height);
			M model = this.Model;
			model.WindowRect = windowRect;
			return this as A;
		}
		#endregion

		#region Model Property

		/// <summary>
		/// Gets the <typeparamref name="M"/> instance containing the configurable properties.
		/// </summary>
		public M Model 
		{ 
			get 
			{				
				// The model is created once per builder by the field initializer and is never
				// replaced, so Model is never null.
				return this._model;
			}
		}
		#endregion // Model Property


		#endregion // Properties


		#region Members

		/// <summary>
		/// The Model instance.
		/// </summary>
		protected M _model = new M();

		#endregion
	}

}
