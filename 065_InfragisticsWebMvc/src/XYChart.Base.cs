using System;
using System.ComponentModel.DataAnnotations;
using System.Dynamic;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents the base class for domain XY charts.
    /// </summary>
    public abstract class XYChart<T, M, A> : DomainChart<T, M, A>
        where T : class
        where M : XYChartModel, new()
        where A : XYChart<T, M, A>
    {
        #region Axis Label Appearance Methods

        /// <summary>
        /// Sets the left margin of the X-axis labels.
        /// </summary>
        /// <param name="xAxisLabelLeftMargin">The new left margin of the X-axis labels.</param>
        /// <returns>The chart instance.</returns>
        public A XAxisLabelLeftMargin(double xAxisLabelLeftMargin)
        {
            // Every setter in this class returns (A)this. That cast only succeeds when the derived
            // chart passes its own type as A.
            Model.XAxisLabelLeftMargin = xAxisLabelLeftMargin;
            return (A)this;
        }

        /// <summary>
        /// Sets the top margin of the X-axis labels.
        /// </summary>
        /// <param name="xAxisLabelTopMargin">The new top margin of the X-axis labels.</param>
        /// <returns>The chart instance.</returns>
        public A XAxisLabelTopMargin(double xAxisLabelTopMargin)
        {
            Model.XAxisLabelTopMargin = xAxisLabelTopMargin;
            return (A)this;
        }

        /// <summary>
        /// Sets the right margin of the X-axis labels.
        /// </summary>
        /// <param name="xAxisLabelRightMargin">The new right margin of the X-axis labels.</param>
        /// <returns>The chart instance.</returns>
        public A XAxisLabelRightMargin(double xAxisLabelRightMargin)
        {
            Model.XAxisLabelRightMargin = xAxisLabelRightMargin;
            return (A)this;
        }

        /// <summary>
        /// Sets the bottom margin of the X-axis labels.
        /// </summary>
        /// <param name="xAxisLabelBottomMargin">The new bottom margin of the X-axis labels.</param>
        /// <returns>The chart instance.</returns>
        public A XAxisLabelBottomMargin(double xAxisLabelBottomMargin)
        {
            Model.XAxisLabelBottomMargin = xAxisLabelBottomMargin;
            return (A)this;
        }

        /// <summary>
        /// Sets the left margin of the y-axis labels.
        /// </summary>
        /// <param name="yAxisLabelLeftMargin">The new left margin of the Y-axis labels.</param>
        /// <returns>The chart instance.</returns>
        public A YAxisLabelLeftMargin(double yAxisLabelLeftMargin)
        {
            Model.YAxisLabelLeftMargin = yAxisLabelLeftMargin;
            return (A)this;
        }

        /// <summary>
        /// Sets the top margin of the Y-axis labels.
        /// </summary>
        /// <param name="yAxisLabelTopMargin">The new top margin of the Y-axis labels.</param>
        /// <returns>The chart instance.</returns>
        public A YAxisLabelTopMargin(double yAxisLabelTopMargin)
        {
            Model.YAxisLabelTopMargin = yAxisLabelTopMargin;
            return (A)this;
        }

        /// <summary>
        /// Sets the right margin of the Y-axis labels.
        /// </summary>
        /// <param name="yAxisLabelRightMargin">The new right margin of the Y-axis labels.</param>
        /// <returns>The chart instance.</returns>
        public A YAxisLabelRightMargin(double yAxisLabelRightMargin)
        {
            Model.YAxisLabelRightMargin = yAxisLabelRightMargin;
            return (A)this;
        }

        /// <summary>
        /// Sets the bottom margin of the Y-axis labels.
        /// </summary>
        /// <param name="yAxisLabelBottomMargin">The new bottom margin of the Y-axis labels.</param>
        /// <returns>The chart instance.</returns>
        public A YAxisLabelBottomMargin(double yAxisLabelBottomMargin)
        {
            Model.YAxisLabelBottomMargin = yAxisLabelBottomMargin;
            return (A)this;
        }

        /// <summary>
        /// Sets the color to use in the rendering of the labels along the X-axis.
        /// </summary>
        /// <param name="xAxisLabelTextColor">The new color value.</param>
        /// <returns>The chart instance.</returns>
        public A XAxisLabelTextColor(string xAxisLabelTextColor)
        {
            Model.XAxisLabelTextColor = xAxisLabelTextColor;
            return (A)this;
        }

        /// <summary>
        /// Sets the brush to use in the rendering of the labels along the X-axis.
        /// </summary>
        /// <param name="action">A delegate that is invoked to configure the Brush instance. This is the loosely-typed version that sets the type of the brush</param>
        /// <returns>The chart instance.</returns>
        public A XAxisLabelTextColor(Action<Brush> action)
        {
            // Each call uses a new Brush, so settings from an earlier call are not carried over.
            Brush brush = new Brush();
            // The delegate must not be null, or this call throws before anything is assigned. The
            // brush is serialized only after the delegate returns, so any changes the delegate
            // makes are included.
            action(brush);

            // The brush is stored as JSON text in the same property the string overload sets, so
            // whichever overload is called last wins. Changing the Brush after this point has no
            // effect.
            Model.XAxisLabelTextColor = brush.Model.ToJson();

            return (A)this;
        }

        /// <summary>
        /// Sets the color to use in the rendering of the labels along the Y-axis.
        /// </summary>
        /// <param name="yAxisLabelTextColor">The new color value.</param>
        /// <returns>The chart instance.</returns>
        public A YAxisLabelTextColor(string yAxisLabelTextColor)
        {
            // Shares the property with the Brush overload below; the later call replaces the
            // earlier one.
            Model.YAxisLabelTextColor = yAxisLabelTextColor;
            return (A)this;
        }

        /// <summary>
        /// Sets the brush to use in the rendering of the labels along the Y-axis. 
        /// </summary>
        /// <param name="action">A delegate that is invoked to configure the Brush instance. This is the loosely-typed version that sets the type of the brush</param>
        /// <returns>The chart instance.</returns>
        public A YAxisLabelTextColor(Action<Brush> action)
        {
            Brush brush = new Brush();
            // A null delegate throws here, and the stored Y-axis label colour is left as it was.
            action(brush);

            // This is a snapshot of the brush taken at this moment. It overwrites any colour set
            // earlier with the string overload.
            Model.YAxisLabelTextColor = brush.Model.ToJson();

            return (A)this;
        }

        #endregion

        #region Axis Title Appearance Methods

        /// <summary>
        /// Sets the margin around the X-axis title.
        /// </summary>
        /// <param name="xAxisTitleMargin">The new X-axis title margin value.</param>
        /// <returns>The chart instance.</returns>
        public A XAxisTitleMargin(double xAxisTitleMargin)
        {
            // This value covers all sides of the title. The per-side margin setters below store
            // their own values separately.
            Model.XAxisTitleMargin = xAxisTitleMargin;
            return (A)this;
        }

        /// <summary>
        /// Sets the margin around the Y-axis title.
        /// </summary>
        /// <param name="yAxisTitleMargin">The new Y-axis title margin value.</param>
        /// <returns>The chart instance.</returns>
        public A YAxisTitleMargin(double yAxisTitleMargin)
        {
            Model.YAxisTitleMargin = yAxisTitleMargin;
            return (A)this;
        }

        /// <summary>
        /// Sets the left margin around the X-axis title.
        /// </summary>
        /// <param name="xAxisTitleLeftMargin">x-axis title left margin value</param>
        /// <returns>The chart instance.</returns>
        public A XAxisTitleLeftMargin(double xAxisTitleLeftMargin)
        {
            // Stored in its own option, separate from XAxisTitleMargin. How the two combine is
            // decided on the client.
            Model.XAxisTitleLeftMargin = xAxisTitleLeftMargin;
            return (A)this;
        }

        /// <summary>
        /// Sets the left margin around the Y-axis title.
        /// </summary>
        /// <param name="yAxisTitleLeftMargin">Y-axis title left margin value</param>
        /// <returns>The chart instance.</returns>
        public A YAxisTitleLeftMargin(double yAxisTitleLeftMargin)
        {
            Model.YAxisTitleLeftMargin = yAxisTitleLeftMargin;
            return (A)this;
        }

        /// <summary>
        /// Sets the top margin around the X-axis title.
        /// </summary>
        /// <param name="xAxisTitleTopMargin">x-axis title top margin value</param>
        /// <returns>The chart instance.</returns>
        public A XAxisTitleTopMargin(double xAxisTitleTopMargin)
        {
            Model.XAxisTitleTopMargin = xAxisTitleTopMargin;
            return (A)this;
        }

        /// <summary>
        /// Sets the top margin around the Y-axis title.
        /// </summary>
        /// <param name="yAxisTitleTopMargin">y-axis title top margin value</param>
        /// <returns>The chart instance.</returns>
        public A YAxisTitleTopMargin(double yAxisTitleTopMargin)
        {
            Model.YAxisTitleTopMargin = yAxisTitleTopMargin;
            return (A)this;
        }

        /// <summary>
        /// Sets the right margin around the X-axis title.
        /// </summary>
        /// <param name="xAxisTitleRightMargin">x-axis title right margin value</param>
        /// <returns>The chart instance.</returns>
        public A XAxisTitleRightMargin(double xAxisTitleRightMargin)
        {
            Model.XAxisTitleRightMargin = xAxisTitleRightMargin;
            return (A)this;
        }

        /// <summary>
        /// Sets the right margin around the Y-axis title.
        /// </summary>
        /// <param name="yAxisTitleRightMargin">y axis title right margin value</param>
        /// <returns>The chart instance.</returns>
        public A YAxisTitleRightMargin(double yAxisTitleRightMargin)
        {
            Model.YAxisTitleRightMargin = yAxisTitleRightMargin;
            return (A)this;
        }

        /// <summary>
        /// Sets the bottom margin around the X-axis title.
        /// </summary>
        /// <param name="xAxisTitleBottomMargin">x-axis title bottom margin value</param>
        /// <returns>The chart instance.</returns>
        public A XAxisTitleBottomMargin(double xAxisTitleBottomMargin)
        {
            Model.XAxisTitleBottomMargin = xAxisTitleBottomMargin;
            return (A)this;
        }

        /// <summary>
        /// Sets the bottom margin around the Y-axis title.
        /// </summary>
        /// <param name="yAxisTitleBottomMargin">y-axis title bottom margin value</param>
        /// <returns>The chart instance.</returns>
        public A YAxisTitleBottomMargin(double yAxisTitleBottomMargin)
        {
            Model.YAxisTitleBottomMargin = yAxisTitleBottomMargin;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets the color to use in the rendering of the X-axis title.
        /// </summary>
        /// <param name="xAxisTitleTextColor">x-axis title text color value</param>
        /// <returns>The chart instance.</returns>
        public A XAxisTitleTextColor(string xAxisTitleTextColor)
        {
            Model.XAxisTitleTextColor = xAxisTitleTextColor;
            return (A)this;
        }

        /// <summary>
        /// Sets the brush to use in the rendering of the X-axis title.
        /// </summary>
        /// <param name="action">A delegate that is invoked to configure the Brush instance. This is the loosely-typed version that sets the type of the brush</param>
        /// <returns>The chart instance.</returns>
        public A XAxisTitleTextColor(Action<Brush> action)
        {
            Brush brush = new Brush();
            // A null delegate throws here, before the title colour is changed.
            action(brush);

            // Overwrites any string colour set earlier; the last call to either overload wins.
            Model.XAxisTitleTextColor = brush.Model.ToJson();

            return (A)this;
        }

        /// <summary>
        /// Gets or sets the color to use in the rendering of the Y-axis title.
        /// </summary>
        /// <param name="yAxisTitleTextColor">y-axis title text color value</param>
        /// <returns>The chart instance.</returns>
        public A YAxisTitleTextColor(string yAxisTitleTextColor)
        {
            Model.YAxisTitleTextColor = yAxisTitleTextColor;
            return (A)this;
        }

        /// <summary>
        /// Sets the brush to use in the rendering of the Y-axis title.
        /// </summary>
        /// <param name="action">A delegate that is invoked to configure the Brush instance. This is the loosely-typed version that sets the type of the brush</param>
        /// <returns>The chart instance.</returns>
        public A YAxisTitleTextColor(Action<Brush> action)
        {
            Brush brush = new Brush();
            // A null delegate throws here, before the title colour is changed.
            action(brush);

            // Overwrites any string colour set earlier; the last call to either overload wins.
            Model.YAxisTitleTextColor = brush.Model.ToJson();

            return (A)this;
        }

        #endregion
        
       
        #region Axis Appearance Methods

       
        /// <summary>
        /// Sets the font family, font size, and font styling on the labels along X-axis.
        /// </summary>
        /// <param name="xAxisLabelTextStyle">A string with the font family, weight, size, and style to apply when the X-axis labels are rendered.</param>
        /// <returns>The chart instance.</returns>
        public A XAxisLabelTextStyle(string xAxisLabelTextStyle)
        {
            Model.XAxisLabelTextStyle = xAxisLabelTextStyle;
            return (A)this;
        }

        /// <summary>
        /// Sets the font family, font size, and font styling on the labels along Y-axis.
        /// </summary>
        /// <param name="yAxisLabelTextStyle">A string with the font family, weight, size, and style to apply when the Y-axis labels are rendered.</param>
        /// <returns>The chart instance.</returns>
        public A YAxisLabelTextStyle(string yAxisLabelTextStyle)
        {
            Model.YAxisLabelTextStyle = yAxisLabelTextStyle;
            return (A)this;
        }

        /// <summary>
        /// Sets the font family, font size, and font styling on the X-axis Title
        /// </summary>
        /// <param name="xAxisTitleTextStyle">A string with the font family, weight, size, and style to apply when the X-axis title is rendered.</param>
        /// <returns>The chart instance.</returns>
        public A XAxisTitleTextStyle(string xAxisTitleTextStyle)
        {
            Model.XAxisTitleTextStyle = xAxisTitleTextStyle;
            return (A)this;
        }

        /// <summary>
        /// Sets the font family, font size, and font styling on the Y-axis Title
        /// </summary>
        /// <param name="yAxisTitleTextStyle">A string with the font family, weight, size, and style to apply when the Y-axis title is rendered.</param>
        /// <returns>The chart instance.</returns>
        public A YAxisTitleTextStyle(string yAxisTitleTextStyle)
        {
            Model.YAxisTitleTextStyle = yAxisTitleTextStyle;
            return (A)this;
        }

        /// <summary>
        /// Sets the brush to use in the rendering of the major strokes along X-axis.
        /// </summary>
        /// <param name="xAxisMajorStroke">x-axis major stroke value</param>
        /// <returns>The chart instance.</returns>
        public A XAxisMajorStroke(string xAxisMajorStroke)
        {
            // Shares the stored option with the Brush overload below.
            Model.XAxisMajorStroke = xAxisMajorStroke;
            return (A)this;
        }

        /// <summary>
        /// Sets the brush to use in the rendering of the major strokes along X-axis.
        /// </summary>
        /// <param name="action">A delegate that is invoked to configure the Brush instance. This is the loosely-typed version that sets the type of the brush</param>
        /// <returns>The chart instance.</returns>
        public A XAxisMajorStroke(Action<Brush> action)
        {
            Brush brush = new Brush();
            // The brush is configured in full before it is serialized.
            action(brush);

            // Serialized once, so later changes to the brush are not included.
            Model.XAxisMajorStroke = brush.Model.ToJson();

            return (A)this;
        }

        /// <summary>
        /// Gets or sets the brush to use in the rendering of the major strokes along Y-axis.
        /// </summary>
        /// <param name="yAxisMajorStroke">y-axis major stroke value</param>
        /// <returns>The chart instance.</returns>
        public A YAxisMajorStroke(string yAxisMajorStroke)
        {
            Model.YAxisMajorStroke = yAxisMajorStroke;
            return (A)this;
        }

        /// <summary>
        /// Sets the brush to use in the rendering of the major strokes along Y-axis.
        /// </summary>
        /// <param name="action">A delegate that is invoked to configure the Brush instance. This is the loosely-typed version that sets the type of the brush</param>
        /// <returns>The chart instance.</returns>
        public A YAxisMajorStroke(Action<Brush> action)
        {
            Brush brush = new Brush();
            action(brush);

            // Replaces any earlier major stroke value for the Y axis, whichever overload set it.
            Model.YAxisMajorStroke = brush.Model.ToJson();

            return (A)this;
        }

        /// <summary>
        /// Sets the thickness of the major strokes along X-axis.
        /// </summary>
        /// <param name="xAxisMajorStrokeThickness">x-axis major stroke thickness</param>
        /// <returns>The chart instance.</returns>
        public A XAxisMajorStrokeThickness(double xAxisMajorStrokeThickness)
        {
            Model.XAxisMajorStrokeThickness = xAxisMajorStrokeThickness;
            return (A)this;
        }

        /// <summary>
        /// Sets the thickness of the major strokes along Y-axis.
        /// </summary>
        /// <param name="yAxisMajorStrokeThickness">y-axis major stroke thickness</param>
        /// <returns>The chart instance.</returns>
        public A YAxisMajorStrokeThickness(double yAxisMajorStrokeThickness)
        {
            Model.YAxisMajorStrokeThickness = yAxisMajorStrokeThickness;
            return (A)this;
        }

        /// <summary>
        /// Sets the thickness of the minor tick strokes along X-axis.
        /// </summary>
        /// <param name="xAxisMinorStrokeThickness">x-axis minor stroke thickness</param>
        /// <returns>The chart instance.</returns>
        public A XAxisMinorStrokeThickness(double xAxisMinorStrokeThickness)
        {
            Model.XAxisMinorStrokeThickness = xAxisMinorStrokeThickness;
            return (A)this;
        }

        /// <summary>
        /// Sets the thickness of the minor tick strokes along Y-axis.
        /// </summary>
        /// <param name="yAxisMinorStrokeThickness">y-axis minor stroke thickness</param>
        /// <returns>The chart instance.</returns>
        public A YAxisMinorStrokeThickness(double yAxisMinorStrokeThickness)
        {
            Model.YAxisMinorStrokeThickness = yAxisMinorStrokeThickness;
            return (A)this;
        }

        /// <summary>
        /// Sets the appearance of the axis alternating background strips along X-axis.
        /// </summary>
        /// <param name="xAxisStrip">sets a string that represents the appearance of the x-axis alternating background strips.</param>
        /// <returns>The chart instance.</returns>
        public A XAxisStrip(string xAxisStrip)
        {
            Model.XAxisStrip = xAxisStrip;
            return (A)this;
        }

        /// <summary>
        /// Sets the appearance of the axis alternating background strips along X-axis.
        /// </summary>
        /// <param name="action">A delegate that is invoked to configure the Brush instance. This is the loosely-typed version that sets the type of the brush</param>
        /// <returns>The chart instance.</returns>
        public A XAxisStrip(Action<Brush> action)
        {
            Brush brush = new Brush();
            action(brush);

            // The strip brush is stored as JSON text and replaces any earlier strip value for the
            // X axis.
            Model.XAxisStrip = brush.Model.ToJson();

            return (A)this;
        }

        /// <summary>
        /// Sets the appearance of the axis alternating background along Y-axis.
        /// </summary>
        /// <param name="yAxisStrip">sets a string that represents the appearance of the y-axis alternating background strips.</param>
        /// <returns>The chart instance.</returns>
        public A YAxisStrip(string yAxisStrip)
        {
            Model.YAxisStrip = yAxisStrip;
            return (A)this;
        }

        /// <summary>
        /// Sets the appearance of the axis alternating background along Y-axis.
        /// </summary>
        /// <param name="action">A delegate that is invoked to configure the Brush instance. This is the loosely-typed version that sets the type of the brush</param>
        /// <returns>The chart instance.</returns>
        public A YAxisStrip(Action<Brush> action)
        {
            Brush brush = new Brush();
            action(brush);

            // The strip brush is stored as JSON text and replaces any earlier strip value for the
            // Y axis.
            Model.YAxisStrip = brush.Model.ToJson();

            return (A)this;
        }

        /// <summary>
        /// Sets the brush to use in the rendering of the axis line along X-axis.
        /// </summary>
        /// <param name="xAxisStroke">x-axis stroke value</param>
        /// <returns>The chart instance.</returns>
        public A XAxisStroke(string xAxisStroke)
        {
            Model.XAxisStroke = xAxisStroke;
            return (A)this;
        }

        /// <summary>
        /// Sets the brush to use in the rendering of the axis line along X-axis.
        /// </summary>
        /// <param name="action">A delegate that is invoked to configure the Brush instance. This is the loosely-typed version that sets the type of the brush</param>
        /// <returns>The chart instance.</returns>
        public A XAxisStroke(Action<Brush> action)
        {
            Brush brush = new Brush();
            action(brush);

            // Replaces any earlier X-axis line brush, whichever overload set it.
            Model.XAxisStroke = brush.Model.ToJson();

            return (A)this;
        }

        /// <summary>
        /// Sets the brush to use in the rendering of the axis line along Y-axis.
        /// </summary>
        /// <param name="yAxisStroke">y-axis stroke value</param>
        /// <returns>The chart instance.</returns>
        public A YAxisStroke(string yAxisStroke)
        {
            Model.YAxisStroke = yAxisStroke;
            return (A)this;
        }

        /// <summary>
        /// Sets the brush to use in the rendering of the axis line along Y-axis.
        /// </summary>
        /// <param name="action">A delegate that is invoked to configure the Brush instance. This is the loosely-typed version that sets the type of the brush</param>
        /// <returns>The chart instance.</returns>
        public A YAxisStroke(Action<Brush> action)
        {
            Brush brush = new Brush();
            action(brush);

            // Replaces any earlier Y-axis line brush, whichever overload set it.
            Model.YAxisStroke = brush.Model.ToJson();

            return (A)this;
        }

        /// <summary>
        /// Sets the thickness of the axis line along X-axis.
        /// </summary>
        /// <param name="xAxisStrokeThickness">x-axis stroke thickness</param>
        /// <returns>The chart instance.</returns>
        public A XAxisStrokeThickness(double xAxisStrokeThickness)
        {
            Model.XAxisStrokeThickness = xAxisStrokeThickness;
            return (A)this;
        }

        /// <summary>
        /// Sets the thickness of the axis line along Y-axis.
        /// </summary>
        /// <param name="yAxisStrokeThickness">y-axis stroke thickness</param>
        /// <returns>The chart instance.</returns>
        public A YAxisStrokeThickness(double yAxisStrokeThickness)
        {
            Model.YAxisStrokeThickness = yAxisStrokeThickness;
            return (A)this;
        }

        /// <summary>
        /// Sets the length of the tick along X-Axis.
        /// </summary>
        /// <param name="xAxisTickLength">x-axis tick length</param>
        /// <returns>The chart instance.</returns>
        public A XAxisTickLength(double xAxisTickLength)
        {
            Model.XAxisTickLength = xAxisTickLength;
            return (A)this;
        }

        /// <summary>
        /// Sets the length of the tick along Y-Axis.
        /// </summary>
        /// <param name="yAxisTickLength">y-axis tick length</param>
        /// <returns>The chart instance.</returns>
        public A YAxisTickLength(double yAxisTickLength)
        {
            Model.YAxisTickLength = yAxisTickLength;
            return (A)this;
        }

        /// <summary>
        /// Sets the brush to use in the rendering of the axis along X-axis.
        /// </summary>
        /// <param name="xAxisTickStroke">x-axis tick stroke</param>
        /// <returns>The chart instance.</returns>
        public A XAxisTickStroke(string xAxisTickStroke)
        {
            Model.XAxisTickStroke = xAxisTickStroke;
            return (A)this;
        }

        /// <summary>
        /// Sets the brush to use in the rendering of the axis along X-axis.
        /// </summary>
        /// <returns>The chart instance.</returns>
        public A XAxisTickStroke(Action<Brush> action)
        {
            Brush brush = new Brush();
            action(brush);

            // Replaces any earlier X-axis tick brush, whichever overload set it.
            Model.XAxisTickStroke = brush.Model.ToJson();

            return (A)this;
        }

        /// <summary>
        /// Sets the brush to use in the rendering of the axis along Y-axis.
        /// </summary>
        /// <param name="yAxisTickStroke">y-axis tick stroke</param>
        /// <returns>The chart instance.</returns>
        public A YAxisTickStroke(string yAxisTickStroke)
        {
            Model.YAxisTickStroke = yAxisTickStroke;
            return (A)this;
        }

        /// <summary>
        /// Sets the brush to use in the rendering of the axis along Y-axis.
        /// </summary>
        /// <param name="action">A delegate that is invoked to configure the Brush instance. This is the loosely-typed version that sets the type of the brush</param>
        /// <returns>The chart instance.</returns>
        public A YAxisTickStroke(Action<Brush> action)
        {
            Brush brush = new Brush();
            action(brush);

            // Replaces any earlier Y-axis tick brush, whichever overload set it.
            Model.YAxisTickStroke = brush.Model.ToJson();

            return (A)this;
        }

        /// <summary>
        /// Sets the thickness of the stroke set on the axis line along X-axis.
        /// </summary>
        /// <param name="xAxisTickStrokeThickness">x-axis tick stroke thickness</param>
        /// <returns>The chart instance.</returns>
        public A XAxisTickStrokeThickness(double xAxisTickStrokeThickness)
        {
            Model.XAxisTickStrokeThickness = xAxisTickStrokeThickness;
            return (A)this;
        }

        /// <summary>
        /// Sets the thickness of the stroke set on the axis line along Y-axis.
        /// </summary>
        /// <param name="yAxisTickStrokeThickness">y-axis tick stroke thickness</param>
        /// <returns>The chart instance.</returns>
        public A YAxisTickStrokeThickness(double yAxisTickStrokeThickness)
        {
            Model.YAxisTickStrokeThickness = yAxisTickStrokeThickness;
            return (A)this;
        }

        /// <summary>
        /// Sets the title of the X-axis.
        /// </summary>
        /// <param name="xAxisTitle">x-axis title</param>
        /// <returns>The chart instance.</returns>
        public A XAxisTitle(string xAxisTitle)
        {
            Model.XAxisTitle = xAxisTitle;
            return (A)this;
        }

        /// <summary>
        /// Sets the title of the Y-axis.
        /// </summary>
        /// <param name="yAxisTitle">y-axis title</param>
        /// <returns>The chart instance.</returns>
        public A YAxisTitle(string yAxisTitle)
        {
            Model.YAxisTitle = yAxisTitle;
            return (A)this;
        }

        /// <summary>
        /// Sets the brush to use in the rendering of the minor strokes along X-axis.
        /// </summary>
        /// <param name="xAxisMinorStroke">x-axis minor stroke</param>
        /// <returns>The chart instance.</returns>
        public A XAxisMinorStroke(string xAxisMinorStroke)
        {
            Model.XAxisMinorStroke = xAxisMinorStroke;
            return (A)this;
        }

        /// <summary>
        /// Sets the brush to use in the rendering of the minor strokes along X-axis.
        /// </summary>
        /// <param name="action">A delegate that is invoked to configure the Brush instance. This is the loosely-typed version that sets the type of the brush</param>
        /// <returns>The chart instance.</returns>
        public A XAxisMinorStroke(Action<Brush> action)
        {
            Brush brush = new Brush();
            action(brush);

            // Replaces any earlier X-axis minor stroke brush, whichever overload set it.
            Model.XAxisMinorStroke = brush.Model.ToJson();

            return (A)this;
        }

        /// <summary>
        /// Sets the brush to use in the rendering of the minor strokes along Y-axis.
        /// </summary>
        /// <param name="yAxisMinorStroke">y-axis minor stroke</param>
        /// <returns>The chart instance.</returns>
        public A YAxisMinorStroke(string yAxisMinorStroke)
        {
            Model.YAxisMinorStroke = yAxisMinorStroke;
            return (A)this;
        }

        /// <summary>
        /// Sets the brush to use in the rendering of the minor strokes along Y-axis.
        /// </summary>
        /// <param name="action">A delegate that is invoked to configure the Brush instance. This is the loosely-typed version that sets the type of the brush</param>
        /// <returns>The chart instance.</returns>
        public A YAxisMinorStroke(Action<Brush> action)
        {
            Brush brush = new Brush();
            action(brush);

            // Replaces any earlier Y-axis minor stroke brush, whichever overload set it.
            Model.YAxisMinorStroke = brush.Model.ToJson();

            return (A)this;
        }

        #endregion
     

        #region Axis Misc. Methods

       
        /// <summary>
        /// Sets a value that will rotate the labels along the X-axis this many degrees clockwise.
        /// </summary>
        /// <param name="xAxisLabelAngle">x-axis label angle value</param>
        /// <returns>The chart instance.</returns>
        public A XAxisLabelAngle(double xAxisLabelAngle)
        {
            // Stored in degrees without normalising, so 370 is passed on as 370, not as 10.
            Model.XAxisLabelAngle = xAxisLabelAngle;
            return (A)this;
        }

        /// <summary>
        /// Sets a value that will rotate the labels along the Y-axis this many degrees clockwise.
        /// </summary>
        /// <param name="yAxisLabelAngle">y-axis label angle value</param>
        /// <returns>The chart instance.</returns>
        public A YAxisLabelAngle(double yAxisLabelAngle)
        {
            // Stored in degrees without normalising.
            Model.YAxisLabelAngle = yAxisLabelAngle;
            return (A)this;
        }

        /// <summary>
        /// Sets the maximum spatial size along X-axis that labels can consume across the X-axis. The standard is for the X-axis to assume the full height of the chart.
        /// </summary>
        /// <param name="xAxisExtent">x-axis extent value</param>
        /// <returns>The chart instance.</returns>
        public A XAxisExtent(double xAxisExtent)
        {
            // Passed on without a range check.
            Model.XAxisExtent = xAxisExtent;
            return (A)this;
        }

        /// <summary>
        /// Sets the maximum spatial size along Y-axis that labels can consume across the Y-axis. The standard is for the Y-axis to assume the full width of the chart.
        /// </summary>
        /// <param name="yAxisExtent">y-axis extent value</param>
        /// <returns>The chart instance.</returns>
        public A YAxisExtent(double yAxisExtent)
        {
            Model.YAxisExtent = yAxisExtent;
            return (A)this;
        }

        /// <summary>
        /// Sets a value that will rotate the title along the X-axis this many degrees clockwise.
        /// </summary>
        /// <param name="xAxisTitleAngle">x-axis title angle value</param>
        /// <returns>The chart instance.</returns>
        public A XAxisTitleAngle(double xAxisTitleAngle)
        {
            // Stored in degrees without normalising.
            Model.XAxisTitleAngle = xAxisTitleAngle;
            return (A)this;
        }

        /// <summary>
        /// Sets a value that will rotate the title along the Y-axis this many degrees clockwise.
        /// </summary>
        /// <param name="yAxisTitleAngle">y-axis title angle value</param>
        /// <returns>The chart instance.</returns>
        public A YAxisTitleAngle(double yAxisTitleAngle)
        {
            Model.YAxisTitleAngle = yAxisTitleAngle;
            return (A)this;
        }

        /// <summary>
        ///  Sets a value that determines whether the X axis is rendered in reverse order. The default setting is false.
        /// </summary>
        /// <param name="xAxisInverted">x-axis inverted value</param>
        /// <returns>The chart instance.</returns>
        public A XAxisInverted(bool xAxisInverted)
        {
            // Because this takes a non-nullable bool, calling it always writes an explicit value,
            // even false.
            Model.XAxisInverted = xAxisInverted;
            return (A)this;
        }

        /// <summary>
        /// Sets a value that determines whether the Y axis is rendered in reverse order. The default setting is false.
        /// </summary>
        /// <param name="yAxisInverted">y-axis inverted value</param>
        /// <returns>The chart instance.</returns>
        public A YAxisInverted(bool yAxisInverted)
        {
            // Because this takes a non-nullable bool, calling it always writes an explicit value,
            // even false.
            Model.YAxisInverted = yAxisInverted;
            return (A)this;
        }

        /// <summary>
        /// Sets a value that indicates the horizontal alignment of the X-axis title.
        /// </summary>
        /// <param name="xAxisTitleAlignment">x-axis title alignment value</param>
        /// <returns>The chart instance.</returns>
        public A XAxisTitleAlignment(HorizontalAlignment xAxisTitleAlignment)
        {
            // The X-axis title accepts a horizontal alignment only.
            Model.XAxisTitleAlignment = xAxisTitleAlignment;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets a value that indicates the vertical alignment of the Y-axis title.
        /// </summary>
        /// <param name="yAxisTitleAlignment">y-axis title alignment value</param>
        /// <returns>The chart instance.</returns>
        public A YAxisTitleAlignment(VerticalAlignment yAxisTitleAlignment)
        {
            // The Y-axis title accepts a vertical alignment only.
            Model.YAxisTitleAlignment = yAxisTitleAlignment;
            return (A)this;
        }

        /// <summary>
        /// Sets a value that indicates how the X-axis labels are aligned horizontally relative to the position along the X-axis at which they are being rendered.
        /// </summary>
        /// <param name="xAxisLabelHorizontalAlignment">x-axis label horizontal alignment</param>
        /// <returns>The chart instance.</returns>
        public A XAxisLabelHorizontalAlignment(HorizontalAlignment xAxisLabelHorizontalAlignment)
        {
            Model.XAxisLabelHorizontalAlignment = xAxisLabelHorizontalAlignment;
            return (A)this;
        }

        /// <summary>
        /// Sets a value that indicates how the Y-axis labels are aligned horizontally relative to the position along the Y-axis at which they are being rendered.
        /// </summary>
        /// <param name="yAxisLabelHorizontalAlignment">y-axis label horizontal alignment</param>
        /// <returns>The chart instance.</returns>
        public A YAxisLabelHorizontalAlignment(HorizontalAlignment yAxisLabelHorizontalAlignment)
        {
            Model.YAxisLabelHorizontalAlignment = yAxisLabelHorizontalAlignment;
            return (A)this;
        }

        /// <summary>
        /// Sets a value that indicates how the X-axis labels are aligned vertically relative to the position along the X-axis at which they are being rendered.
        /// </summary>
        /// <param name="xAxisLabelVerticalAlignment">x-axis label vertical alignment</param>
        /// <returns>The chart instance.</returns>
        public A XAxisLabelVerticalAlignment(VerticalAlignment xAxisLabelVerticalAlignment)
        {
            Model.XAxisLabelVerticalAlignment = xAxisLabelVerticalAlignment;
            return (A)this;
        }

        /// <summary>
        /// Sets a value that indicates how the Y-axis labels are aligned vertically relative to the position along the Y-axis at which they are being rendered.
        /// </summary>
        /// <param name="yAxisLabelVerticalAlignment">y-axis label vertical alignment</param>
        /// <returns>The chart instance.</returns>
        public A YAxisLabelVerticalAlignment(VerticalAlignment yAxisLabelVerticalAlignment)
        {
            Model.YAxisLabelVerticalAlignment = yAxisLabelVerticalAlignment;
            return (A)this;
        }

        /// <summary>
        /// Sets a value that indicates the visibility of the X-axis labels.
        /// </summary>
        /// <param name="xAxisLabelVisibility">x-axis label visibility</param>
        /// <returns>The chart instance.</returns>
        public A XAxisLabelVisibility(Visibility xAxisLabelVisibility)
        {
            Model.XAxisLabelVisibility = xAxisLabelVisibility;
            return (A)this;
        }

        /// <summary>
        /// Sets a value that indicates the visibility of the Y-axis labels.
        /// </summary>
        /// <param name="yAxisLabelVisibility">y-axis label visibility</param>
        /// <returns>The chart instance.</returns>
        public A YAxisLabelVisibility(Visibility yAxisLabelVisibility)
        {
            Model.YAxisLabelVisibility = yAxisLabelVisibility;
            return (A)this;
        }

        /// <summary>
        /// Sets a value that indicates the location of the Y-axis labels as either outside or inside of the plot area.
        /// </summary>
        /// <param name="yAxisLabelLocation">y-axis label location</param>
        /// <returns>The chart instance.</returns>
        public A YAxisLabelLocation(AxisLabelsLocation yAxisLabelLocation)
        {
            // Only the Y axis has a label-location setter in this class.
            Model.YAxisLabelLocation = yAxisLabelLocation;
            return (A)this;
        }

        #endregion
    }
}
