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
    public abstract class PolarBase<T, M, A> : MarkerSeries<T, M, A>
        where T : class
        where M : PolarBaseModel, new()
        where A : PolarBase<T, M, A>
    {
        /// <summary>
        /// Gets or sets the member path from which the angular coordinates for the plotted points should be obtained. Also used as the label for the angle axis in the legend. Can be either an object indexer, a field name or a property name.
        /// </summary>
		/// <param name="angleMemberPath">
		/// The string representation of the desired value for this option.
		/// </param>
        public A AngleMemberPath(string angleMemberPath)
        {
            // Every setter here writes into the one Model instance and returns (A)this so calls
            // chain on the concrete builder type. The cast throws InvalidCastException at run time
            // if a subclass supplies an A that is not its own type.
            Model.AngleMemberPath = angleMemberPath;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets the member path from which the radial coordinates for the plotted points should be obtained. Also used as the label for the radius axis in the legend. Can be either an object indexer, a field name or a property name.
        /// </summary>
		/// <param name="radiusMemberPath">
		/// The string representation of the desired value for this option.
		/// </param>
        public A RadiusMemberPath(string radiusMemberPath)
        {
            // This method and the expression overload below write the same model property, so
            // whichever is called last wins.
            Model.RadiusMemberPath = radiusMemberPath;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets the polar angle axis that this series is bound to. The axis themselves are declared in the axes collection of the widget.
        /// </summary>
		/// <param name="angleAxis">
		/// The string representation of the desired value for this option.
		/// </param>
        public A AngleAxis(string angleAxis)
        {
            // The axis is referenced only by name. No lookup against the axes declared on the
            // widget happens here.
            Model.AngleAxis = angleAxis;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets the polar radius axis that this series is bound to. The axis themselves are declared in the axes collection of the widget.
        /// </summary>
		/// <param name="radiusAxis">
		/// The string representation of the desired value for this option.
		/// </param>
        public A RadiusAxis(string radiusAxis)
        {
            Model.RadiusAxis = radiusAxis;
            return (A)this;
        }

        /// <summary>
        /// Specifies whether the plotted points should be interpolated in cartesian coordinates instead of polar ones.
        /// </summary>
		/// <param name="useCartesianInterpolation">
		/// The value to set the property to.
		/// </param>
        public A UseCartesianInterpolation(bool useCartesianInterpolation)
        {
            Model.UseCartesianInterpolation = useCartesianInterpolation;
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
            // The string overload and the Action<Brush> overload both end in TrendLineBrush, so
            // the later call replaces the earlier one.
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
            // A fresh Brush is built on each call, so settings from an earlier call never carry
            // over.
            Brush temp = new Brush();
            // The action must finish before serialization, because the JSON is taken from the
            // brush as the action left it. A null action throws NullReferenceException here,
            // before the model changes.
            action(temp);
            // The configured brush is stored as its JSON text, in the same string property that
            // the plain overload fills.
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
        /// Used to determine whether series content should be clipped to only occur inside of the area defined by the boundaries of its axes.
        /// </summary>
		/// <param name="clipSeriesToBounds">
		/// The value to set the property to.
		/// </param>
        public A ClipSeriesToBounds(bool clipSeriesToBounds)
        {
            Model.ClipSeriesToBounds = clipSeriesToBounds;
            return (A)this;
        }
        #region MemberPath Expressions

        /// <summary>
        /// Gets or sets the member path from which the angular coordinates for the plotted points should be obtained. Also used as the label for the angle axis in the legend. Can be either an object indexer, a field name or a property name.
        /// </summary>
        public A AngleMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
        {
            // Only the member name is kept: ModelMetadata takes PropertyName from the last member
            // access, so x => x.Location.Angle stores "Angle", not a dotted path. An empty
            // ViewDataDictionary is enough because no data is read. A null or unsupported
            // expression, such as a method call, makes MVC throw before the model is touched.
            var metaData = ModelMetadata.FromLambdaExpression(expr, new ViewDataDictionary<T>());
            Model.AngleMemberPath = metaData.PropertyName;
            
            // Going through object behaves the same as the direct (A)this cast used elsewhere.
            // Both are checked at run time.
            return (A)(object)this;
        }
        /// <summary>
        /// Gets or sets the member path from which the radial coordinates for the plotted points should be obtained. Also used as the label for the radius axis in the legend. Can be either an object indexer, a field name or a property name.
        /// </summary>
        public A RadiusMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
        {
            // The same rule as AngleMemberPath applies: only the final member name is stored, and
            // a later string call overwrites it.
            var metaData = ModelMetadata.FromLambdaExpression(expr, new ViewDataDictionary<T>());
            Model.RadiusMemberPath = metaData.PropertyName;
            
            return (A)(object)this;
        }
        #endregion //MemberPath Expressions
    }
}
