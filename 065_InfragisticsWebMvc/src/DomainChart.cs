using System;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The common base wrapper class
    /// </summary>
    /// <typeparam name="T">The complex type</typeparam>
    /// <typeparam name="M">The model type</typeparam>
    /// <typeparam name="A">The wrapper type</typeparam>
    public abstract partial class DomainChart<T, M, A> where T : class where M : DomainChartModel, new() where A : DomainChart<T, M, A>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DomainChart{T, M, A}" /> class.
        /// </summary>
        protected DomainChart()
        {
        }

		/// <summary>
		/// Typed as M, so every subclass stores its own domain chart model.
		/// </summary>
		internal M Model
		{ get; set; }
		
		/// <summary>
		///	Sets the left margin of the title text.
		/// </summary>
		public A TitleLeftMargin(double titleLeftMargin)
		{
			Model.TitleLeftMargin = titleLeftMargin;
			
			// The cast returns the most derived wrapper, so chaining keeps its own methods; it
			// only holds while A is the subclass itself, as the constraint requires.
			return (A)this;
		}
		
		/// <summary>
		///	Sets the right margin of the title text.
		/// </summary>
		public A TitleRightMargin(double titleRightMargin)
		{
			Model.TitleRightMargin = titleRightMargin;
			
			return (A)this;
		}
		
		/// <summary>
		///	Sets the margin between the top of the control's area and the title's text.
		/// </summary>
		public A TitleTopMargin(double titleTopMargin)
		{
			Model.TitleTopMargin = titleTopMargin;
			
			return (A)this;
		}
		
		/// <summary>
		///	Sets the amount of space between the bottom of the title and rest of the chart.
		/// </summary>
		public A TitleBottomMargin(double titleBottomMargin)
		{
			Model.TitleBottomMargin = titleBottomMargin;
			
			return (A)this;
		}
		
		/// <summary>
		///	Sets the left margin of the subtitle text.
		/// </summary>
		public A SubtitleLeftMargin(double subtitleLeftMargin)
		{
			Model.SubtitleLeftMargin = subtitleLeftMargin;
			
			return (A)this;
		}
		
		/// <summary>
		///	Sets the margin between the title and the subtitle.
		/// </summary>
		public A SubtitleTopMargin(double subtitleTopMargin)
		{
			Model.SubtitleTopMargin = subtitleTopMargin;
			
			return (A)this;
		}
		
		/// <summary>
		///	Sets the right margin of the subtitle text.
		/// </summary>
		public A SubtitleRightMargin(double subtitleRightMargin)
		{
			Model.SubtitleRightMargin = subtitleRightMargin;
			
			return (A)this;
		}
		
		/// <summary>
		///	Sets the amount of space between the bottom of the subtitle and rest of the chart.
		/// </summary>
		public A SubtitleBottomMargin(double subtitleBottomMargin)
		{
			Model.SubtitleBottomMargin = subtitleBottomMargin;
			
			return (A)this;
		}
		
		/// <summary>
		///	Sets subtitle's foreground (text color) with JS Brush notation.
		/// </summary>
		public A SubtitleTextColor(string subtitleTextColor)
		{
			Model.SubtitleTextColor = subtitleTextColor;
			
			return (A)this;
		}
		
        /// <summary>
        ///	Sets subtitle's foreground (text color) with Brush notation/object.
        /// </summary>
        public A SubtitleTextColor(Action<Brush> action)
        {
			// The Brush is built here and filled by the caller; only its serialized model is kept,
			// never the Brush object.
			Brush subtitleTextColor = new Brush();
			
			action(subtitleTextColor);
				// Stores JSON text in the same property the string overload fills with notation,
				// so the last call wins.
				Model.SubtitleTextColor = subtitleTextColor.Model.ToJson();
			
            return (A)this;
        }
     
		/// <summary>
		///	Sets title's foreground (text color) with JS Brush notation.
		/// </summary>
		public A TitleTextColor(string titleTextColor)
		{
			Model.TitleTextColor = titleTextColor;
			
			return (A)this;
		}
		
        /// <summary>
        ///	Sets title's foreground (text color) with Brush notation/object.
        /// </summary>
        public A TitleTextColor(Action<Brush> action)
        {
			Brush titleTextColor = new Brush();
			
			action(titleTextColor);
				// Same rule as SubtitleTextColor: the brush is reduced to its JSON and replaces
				// any earlier title color.
				Model.TitleTextColor = titleTextColor.Model.ToJson();
			
            return (A)this;
        }
     
		/// <summary>
		///	Sets the left margin of the chart inside the main area.
		/// </summary>
		public A LeftMargin(double leftMargin)
		{
			Model.LeftMargin = leftMargin;
			
			return (A)this;
		}
		
		/// <summary>
		///	Sets the top margin of the chart inside the main area.
		/// </summary>
		public A TopMargin(double topMargin)
		{
			Model.TopMargin = topMargin;
			
			return (A)this;
		}
		
		/// <summary>
		///	Sets the right margin of the chart inside the main area.
		/// </summary>
		public A RightMargin(double rightMargin)
		{
			Model.RightMargin = rightMargin;
			
			return (A)this;
		}
		
		/// <summary>
		///	Sets the bottom margin of the chart inside the main area.
		/// </summary>
		public A BottomMargin(double bottomMargin)
		{
			Model.BottomMargin = bottomMargin;
			
			return (A)this;
		}
		
		/// <summary>
		///	Sets the duration of transition animations.
		/// </summary>
		public A TransitionDuration(int transitionDuration)
		{
			Model.TransitionDuration = transitionDuration;
			
			return (A)this;
		}
		
		/// <summary>
		///	Sets the sub title text style.
		/// </summary>
		public A SubtitleTextStyle(string subtitleTextStyle)
		{
			Model.SubtitleTextStyle = subtitleTextStyle;
			
			return (A)this;
		}
		
		/// <summary>
		///	Sets the title text style.
		/// </summary>
		public A TitleTextStyle(string titleTextStyle)
		{
			Model.TitleTextStyle = titleTextStyle;
			
			return (A)this;
		}
		
		/// <summary>
		///	Sets a value indicating wheter the chart will supply horizontal zooming capabilities.
		/// </summary>
		public A IsHorizontalZoomEnabled(bool isHorizontalZoomEnabled)
		{
			Model.IsHorizontalZoomEnabled = isHorizontalZoomEnabled;
			
			return (A)this;
		}
		
		/// <summary>
		///	Sets a value indicating wheter the chart will supply vertical zooming capabilities.
		/// </summary>
		public A IsVerticalZoomEnabled(bool isVerticalZoomEnabled)
		{
			Model.IsVerticalZoomEnabled = isVerticalZoomEnabled;
			
			return (A)this;
		}
		
		/// <summary>
		///	Sets the title.
		/// </summary>
		public A Title(string title)
		{
			Model.Title = title;
			
			return (A)this;
		}
		
		/// <summary>
		///	Sets the subtitle.
		/// </summary>
		public A Subtitle(string subtitle)
		{
			Model.Subtitle = subtitle;
			
			return (A)this;
		}
		
		/// <summary>
		///	Sets the alignment of the title.
		/// </summary>
		public A TitleAlignment(HorizontalAlignment titleAlignment)
		{
			Model.TitleAlignment = titleAlignment;
			
			return (A)this;
		}
		
		/// <summary>
		///	Sets the alignment of the subtitle.
		/// </summary>
		public A SubtitleAlignment(HorizontalAlignment subtitleAlignment)
		{
			Model.SubtitleAlignment = subtitleAlignment;
			
			return (A)this;
		}
		
		/// <summary>
		///	Sets how to handle unknown values. Currently only collapse is implemented.
		/// </summary>
		public A UnknownValuePlotting(UnknownValuePlotting unknownValuePlotting)
		{
			// Per its own summary only the collapse mode works on the client; other values are
			// passed on unchecked.
			Model.UnknownValuePlotting = unknownValuePlotting;
			
			return (A)this;
		}
		
		/// <summary>
		///	Sets the resolution of the chart.
		/// </summary>
		public A Resolution(double resolution)
		{
			Model.Resolution = resolution;
			
			return (A)this;
		}
		
		/// <summary>
		///	Sets the thickness.
		/// </summary>
		public A Thickness(double thickness)
		{
			Model.Thickness = thickness;
			
			return (A)this;
		}
		
		/// <summary>
		///	Sets the maximum number of markers.
		/// </summary>
		public A MarkerMaxCount(int markerMaxCount)
		{
			Model.MarkerMaxCount = markerMaxCount;
			
			return (A)this;
		}
		
		/// <summary>
		///	Gets or sets a value that specifies how to process the series to create a trend line.
		/// </summary>
		public A TrendLineType(TrendLineType trendLineType)
		{
			Model.TrendLineType = trendLineType;
			
			return (A)this;
		}
		
		/// <summary>
		///	Sets the thickness of the glowing trend line.
		/// </summary>
		public A TrendLineThickness(double trendLineThickness)
		{
			Model.TrendLineThickness = trendLineThickness;
			
			return (A)this;
		}

		/// <summary>
		/// Sets whether the renderer will attempt to align grid lines to pixels to prevent blurriness.
		/// </summary>
		public A AlignsGridLinesToPixels(bool alignsGridLinesToPixels)
		{
			Model.AlignsGridLinesToPixels = alignsGridLinesToPixels;
			
			return (A)this;
		}
		
		/// <summary>
		///	Gets or sets a value that specifies how much data points to use in the calculation of the values of a trend line.
		/// </summary>
		public A TrendLinePeriod(int trendLinePeriod)
		{
			// Number of points used per trend-line value; with TrendLineType left unset this value
			// has no visible effect.
			Model.TrendLinePeriod = trendLinePeriod;
			
			return (A)this;
		}
    }
}
