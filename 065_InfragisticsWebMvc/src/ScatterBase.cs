using System;
using System.Linq.Expressions;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Provides common base functionality for the Series sub-classes.
    /// The Series class is the common abstract base class for all Series-derived classes in the system.
    ///
    /// </summary>
    /// <typeparam name="T">
    /// The type of the item source.
    /// </typeparam>
    public abstract class ScatterBase<T, M, A> : MarkerSeries<T, M, A>
        where T : class
        where M : ScatterBaseModel, new()
        where A : ScatterBase<T, M, A>
    {
        /// <summary>
        /// Gets or sets the name of the x axis for this series.
        /// </summary>
		/// <param name="xAxis">
		/// The string representation of the desired value for this option.
		/// </param>
        public A XAxis(string xAxis)
        {
            // Setters write into the one Model instance and return (A)this for chaining. The cast
            // throws InvalidCastException if a subclass's A is not its own type.
            Model.XAxis = xAxis;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets the name of the y axis for this series. <p>Type: <see cref="System.String"/></p>
        /// </summary>
		/// <param name="yAxis">
		/// The string representation of the desired value for this option.
		/// </param>
        public A YAxis(string yAxis)
        {
            // The axis is referenced only by name. No lookup against the widget's declared axes
            // happens here.
            Model.YAxis = yAxis;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets the member path from which the x data for the plotted points should be obtained. Also used as the label for the x axis in the legend. Can be either an object indexer, a field name or a property name.
        /// </summary>
		/// <param name="xMemberPath">
		/// The string representation of the desired value for this option.
		/// </param>
        public A XMemberPath(string xMemberPath)
        {
            // This method and the expression overload write the same property, so the later call
            // wins.
            Model.XMemberPath = xMemberPath;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets the member path from which the y data for the plotted points should be obtained. Also used as the label for the y axis in the legend. Can be either an object indexer, a field name or a property name.
        /// </summary>
		/// <param name="yMemberPath">
		/// The string representation of the desired value for this option.
		/// </param>
        public A YMemberPath(string yMemberPath)
        {
            Model.YMemberPath = yMemberPath;
            return (A)this;
        }

        /// <summary>
        /// The type of trend line to be rendered. Possible options are Average, Exponential, Linear, Logarithmic,  Power, Quadratic, and None.
        /// </summary>
		/// <param name="trendLineType">
		/// An instance of the TrendLineType enumeration.
		/// </param>
        public A TrendLineType(TrendLineType trendLineType)
        {
            Model.TrendLineType = trendLineType;
            return (A)this;
        }

        /// <summary>
        /// The brush used to stroke the trend line.
        /// </summary>
		/// <param name="trendLineBrush">
		/// The string representation of the desired value for this option.
		/// </param>
        public A TrendLineBrush(string trendLineBrush)
        {
            // The string overload and the Action<Brush> overload share TrendLineBrush. Whichever
            // runs last replaces the other.
            Model.TrendLineBrush = trendLineBrush;
            return (A)this;
        }
        /// <summary>
        /// The brush used to stroke the trend line.
        /// </summary>
		/// <param name="action">
		/// A lambda expression that builds the object for this option.
		/// </param>
        public A TrendLineBrush(Action<Brush> action)
        {
            // A new Brush is built on each call, which keeps earlier brush settings out of this
            // one.
            Brush temp = new Brush();
            // A null action throws NullReferenceException here, before the model changes. The
            // action must finish before the brush is serialized below.
            action(temp);
            // The brush is stored as its JSON text, in the same string property the plain overload
            // fills.
            Model.TrendLineBrush = temp.Model.ToJson();
            return (A)this;
        }

        /// <summary>
        /// The thickness of the trend line.
        /// </summary>
		/// <param name="trendLineThickness">
		/// The value to set the property to.
		/// </param>
        public A TrendLineThickness(double trendLineThickness)
        {
            Model.TrendLineThickness = trendLineThickness;
            return (A)this;
        }

        /// <summary>
        /// Determines the number of data points to be used when calculating the trend line. Only used by certain trend lines such as moving averages.
        /// </summary>
		/// <param name="trendLinePeriod">
		/// The value to set the property to.
		/// </param>
        public A TrendLinePeriod(int trendLinePeriod)
        {
            Model.TrendLinePeriod = trendLinePeriod;
            return (A)this;
        }

        /// <summary>
        /// The default collision detection method to use on the markers.
        /// </summary>
		/// <param name="markerCollisionAvoidance">
		/// An instance of the CollisionAvoidanceType enumeration.
		/// </param>
        public A MarkerCollisionAvoidance(CollisionAvoidanceType markerCollisionAvoidance)
        {
            Model.MarkerCollisionAvoidance = markerCollisionAvoidance;
            return (A)this;
        }

        /// <summary>
        /// The default z-index of the trend line, when the Axis \link AxisModelTrendLineZIndexCorrelateProperty CorrelateTrendLineZIndex \endlink property is set to false. Regular chart series have z-indexes ranging from 1 to 1000
        /// </summary>
		/// <param name="trendLineZIndex">
		/// The value to set the property to.
		/// </param>
        public A TrendLineZIndex(int trendLineZIndex)
        {
            Model.TrendLineZIndex = trendLineZIndex;
            return (A)this;
        }

        /// <summary>
        /// Specifies the maximum allowable number of markers which can be rendered at one time.
        /// </summary>
		/// <param name="maximumMarkers">
		/// The value to set the property to.
		/// </param>
        public A MaximumMarkers(int maximumMarkers)
        {
            Model.MaximumMarkers = maximumMarkers;
            return (A)this;
        }
        #region MemberPath Expressions

        /// <summary>
        /// Gets or sets the member path from which the x data for the plotted points should be obtained. Also used as the label for the x axis in the legend. Can be either an object indexer, a field name or a property name.
        /// </summary>
        public A XMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
        {
            // ModelMetadata yields only the last member name, so x => x.Point.X stores "X", not a
            // dotted path. An empty ViewDataDictionary is enough because no data is read. Null or
            // unsupported expressions make MVC throw.
            var metaData = ModelMetadata.FromLambdaExpression(expr, new ViewDataDictionary<T>());
            Model.XMemberPath = metaData.PropertyName;
            
            // Going through object gives the same run-time-checked cast as the direct (A)this used
            // elsewhere.
            return (A)(object)this;
        }
        /// <summary>
        /// Gets or sets the member path from which the y data for the plotted points should be obtained. Also used as the label for the y axis in the legend. Can be either an object indexer, a field name or a property name.
        /// </summary>
        public A YMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
        {
            // The same rule as XMemberPath applies: final member name only, and any later string
            // call overwrites it.
            var metaData = ModelMetadata.FromLambdaExpression(expr, new ViewDataDictionary<T>());
            Model.YMemberPath = metaData.PropertyName;
            
            return (A)(object)this;
        }
        #endregion //MemberPath Expressions
    }
}
