/*
 * Fluent builders for chart series and axes, plus a builder that gathers axis models. Each series
 * or axis builder creates and owns one model object; its methods write one option to that model
 * and return the builder cast to its concrete type A, so calls chain without losing derived
 * methods. The series classes add options in layers: Series for every series, MarkerSeries for
 * markers, then category, anchored, radial and anchored radial variants, while Axis covers every
 * axis type. AxesBuilder creates axis builders, keeps only their models in a list and names each
 * one. Series setters such as AngleAxis take axis names as plain strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Linq.Expressions;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Lets series builders with different model types be handled alike through SeriesModel, with
	/// only the item type T fixed.
	/// </summary>
	public abstract class SeriesBase<T>
	{
        public abstract SeriesModel SeriesModel { get; }
	}


	/// <summary>
	/// Root of the series builders: options every series shares, such as brush, legend and the
	/// remote data settings, all written to the one model M.
	/// </summary>
	public abstract class Series<T, M, A> : SeriesBase<T>
		where T : class
		where M : SeriesModel, new()
		where A : Series<T, M, A>
	{

		/// <summary>
		/// Created with the builder and, being private with no setter, never replaced, so the
		/// reference returned by Model and SeriesModel stays valid for the builder's whole life.
		/// </summary>
		private M _model = new M();
		public A LegendItemVisibility(Visibility legendItemVisibility)
		{
			this.Model.LegendItemVisibility = legendItemVisibility;
			return (A)this;
		}

		public A TransitionDuration(int transitionDuration)
		{
			this.Model.TransitionDuration = transitionDuration;
			return (A)this;
		}

		public A Resolution(double resolution)
		{
			this.Model.Resolution = resolution;
			return (A)this;
		}

		public A Brush(string brush)
		{
			this.Model.Brush = brush;
			return (A)this;
		}

		public A Outline(string outline)
		{
			this.Model.Outline = outline;
			return (A)this;
		}


		public A Thickness(double thickness)
		{
			this.Model.Thickness = thickness;
			return (A)this;
		}



        /// <summary>
        /// The as-cast cannot yield null, because M is constrained to SeriesModel.
        /// </summary>
        public override SeriesModel SeriesModel { get { return this.Model as SeriesModel; } }

		public M Model
		{
			get
			{
				return this._model;
			}
		}


		public A DataSourceUrl(string dataSourceUrl)
		{
			this.Model.DataSourceUrl = dataSourceUrl;
			return (A)this;
		}

		public A DataSourceType(string dataSourceType)
		{
			this.Model.DataSourceType = dataSourceType;
			return (A)this;
		}

		public A ResponseDataKey(string responseDataKey)
		{
			this.Model.ResponseDataKey = responseDataKey;
			return (A)this;
		}


		public A ResponseDataType(string responseDataType)
		{
			this.Model.ResponseDataType = responseDataType;
			return (A)this;
		}

		public A Title(string title)
		{
			this.Model.Title = title;
			return (A)this;
		}

		public A ShowTooltip(bool showToolTip)
		{
			this.Model.ShowTooltip = showToolTip;
			return (A)this;
		}
		public A TooltipTemplate(string tooltipTemplate)
		{
			this.Model.TooltipTemplate = tooltipTemplate;
			return (A)this;
		}

		/// <summary>
		/// Builds a new Legend, lets the caller configure it, then stores only its model; a
		/// repeated call replaces the earlier legend.
		/// </summary>
		public A Legend(Action<Legend> builder)
		{
			var legend = new Legend();
			builder.Invoke(legend);
			this.Model.Legend = legend.Model;
			return (A)this;
		}

		/// <summary>
		/// Only sets the flag. SeriesModel.DataBind reads it later to decide whether the data is
		/// transformed.
		/// </summary>
		public A LocalSchemaTransform(bool localSchemaTransform)
		{
			this.Model.LocalSchemaTransform = localSchemaTransform;
			return (A)this;
		}
	}

	/// <summary>
	/// Adds marker settings; the constraint requires the model to be a MarkerSeriesModel.
	/// </summary>
	public abstract class MarkerSeries<T, M, A> : Series<T, M, A>
		where T : class
		where M : MarkerSeriesModel, new()
		where A : MarkerSeries<T, M, A>
	{
        public A MarkerType(MarkerType markerType)
        {
            this.Model.MarkerType = markerType;
            return (A)this;
        }
        
        
        public A MarkerBrush(string markerBrush)
        {
            this.Model.MarkerBrush = markerBrush;
            return (A)this;
        }
        
        public A MarkerOutline(string markerOutline)
        {
            this.Model.MarkerOutline = markerOutline;
            return (A)this;
        }
        
        public A MarkerTemplate(string markerTemplate)
        {
            this.Model.MarkerTemplate = markerTemplate;
            return (A)this;
        }
	}
    
    /// <summary>
    /// Adds only the marker fidelity flag, for models derived from CategorySeriesModel.
    /// </summary>
    public abstract class CategorySeries<T, M, A> : MarkerSeries<T, M, A>
        where T : class
        where M : CategorySeriesModel, new()
        where A : CategorySeries<T, M, A>
    {
        
        public A UseHighMarkerFidelity(bool useHighMarkerFidelity)
        {
            this.Model.UseHighMarkerFidelity = useHighMarkerFidelity;
            return (A)this;
        }
    }

    /// <summary>
    /// Adds a value member path and trend line settings for category series whose model is an
    /// AnchoredCategorySeriesModel.
    /// </summary>
    public abstract class AnchoredCategorySeries<T, M, A> : CategorySeries<T, M, A>
        where T : class
        where M : AnchoredCategorySeriesModel, new()
        where A : AnchoredCategorySeries<T, M, A>
    {

        /// <summary>
        /// Stores only the lambda's last member name, exactly as if the string overload were called
        /// with that name.
        /// </summary>
        public A ValueMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
        {
            ModelMetadata m = ModelMetadata.FromLambdaExpression<T, TProperty>(expr, new ViewDataDictionary<T>());
            this.Model.ValueMemberPath = m.PropertyName; // No better way to fetch string property name from Lambda
            return (A)this;
        }

        public A ValueMemberPath(string valueMemberPath)
        {
            this.Model.ValueMemberPath = valueMemberPath;
            return (A)this;
        }

        // Trend lines
        public A TrendLineType(TrendLineType trendLineType)
        {
            this.Model.TrendLineType = trendLineType;
            return (A)this;
        }

        public A TrendLineBrush(string trendLineBrush)
        {
            this.Model.TrendLineBrush = trendLineBrush;
            return (A)this;
        }

        public A TrendLineThickness(double trendLineThickness)
        {
            this.Model.TrendLineThickness = trendLineThickness;
            return (A)this;
        }

        public A TrendLinePeriod(int trendLinePeriod)
        {
            this.Model.TrendLinePeriod = trendLinePeriod;
            return (A)this;
        }

        public A TrendLineZIndex(int trendLineZIndex)
        {
            this.Model.TrendLineZIndex = trendLineZIndex;
            return (A)this;
        }

    }

    

    /// <summary>
    /// Adds the axes a radial series is drawn against, given as name strings; nothing here checks
    /// that an axis with that name exists.
    /// </summary>
    public abstract class RadialBase<T, M, A> : MarkerSeries<T, M, A>
        where T : class
        where M : RadialBaseModel, new()
        where A : RadialBase<T, M, A>
    {

        public A AngleAxis(string angleAxis)
        {
            this.Model.AngleAxis = angleAxis;
            return (A)this;
        }

        public A ValueAxis(string valueAxis)
        {
            this.Model.ValueAxis = valueAxis;
            return (A)this;
        }

        public A ClipSeriesToBounds(bool clipSeriesToBounds)
        {
            this.Model.ClipSeriesToBounds = clipSeriesToBounds;
            return (A)this;
        }

    }

    /// <summary>
    /// Radial counterpart of AnchoredCategorySeries, with the same value member path and trend line
    /// options.
    /// </summary>
    public abstract class AnchoredRadialSeries<T, M, A> : RadialBase<T, M, A>
        where T : class
        where M : AnchoredRadialSeriesModel, new()
        where A : AnchoredRadialSeries<T, M, A>
    {

        /// <summary>
        /// Reduced to the last member name the same way as the category series overload.
        /// </summary>
        public A ValueMemberPath<TProperty>(Expression<Func<T, TProperty>> expr)
        {
            ModelMetadata m = ModelMetadata.FromLambdaExpression<T, TProperty>(expr, new ViewDataDictionary<T>());
            this.Model.ValueMemberPath = m.PropertyName; // No better way to fetch string property name from Lambda
            return (A)this;
        }

        public A ValueMemberPath(string valueMemberPath)
        {
            this.Model.ValueMemberPath = valueMemberPath;
            return (A)this;
        }

        // Trend lines
        public A TrendLineType(TrendLineType trendLineType)
        {
            this.Model.TrendLineType = trendLineType;
            return (A)this;
        }

        public A TrendLineBrush(string trendLineBrush)
        {
            this.Model.TrendLineBrush = trendLineBrush;
            return (A)this;
        }

        public A TrendLineThickness(double trendLineThickness)
        {
            this.Model.TrendLineThickness = trendLineThickness;
            return (A)this;
        }

        public A TrendLinePeriod(int trendLinePeriod)
        {
            this.Model.TrendLinePeriod = trendLinePeriod;
            return (A)this;
        }

        public A TrendLineZIndex(int trendLineZIndex)
        {
            this.Model.TrendLineZIndex = trendLineZIndex;
            return (A)this;
        }



    }

    /// <summary>
    /// Collects the models of the axes declared for a chart whose default item type is T. The
    /// overloads that take a data source use that source's own item type J and attach the source to
    /// the model; the others use T and set no data.
    /// </summary>
    public class AxesBuilder<T>
		where T : class
	{

		/// <summary>
		/// Holds models, not builders. Each entry is the same object the returned builder
		/// configures, so later fluent calls on that builder still show up here.
		/// </summary>
		private List<AxisModel> _axes = new List<AxisModel>();
		public List<AxisModel> Axes
		{
			get
			{
				return this._axes;
			}
		}

		/// <summary>
		/// Example: CategoryX("months", sales) adds a CategoryXAxisModel named "months" whose
		/// DataSource is the sales query, which AxisModel.DataBind handles later.
		/// </summary>
		public CategoryXAxis<J> CategoryX<J>(string name, System.Linq.IQueryable<J> dataSource)
			where J : class
		{
			CategoryXAxis<J> axis = WithType<CategoryXAxis<J>, J>(name);
			axis.Model.DataSource = dataSource;
			return axis;
		}

		public CategoryXAxis<T> CategoryX(string name)
		{
			return WithType<CategoryXAxis<T>, T>(name);
		}

		public CategoryYAxis<J> CategoryY<J>(string name, System.Linq.IQueryable<J> dataSource)
			where J : class
		{
			CategoryYAxis<J> axis = WithType<CategoryYAxis<J>, J>(name);
			axis.Model.DataSource = dataSource;
			return axis;
		}

		public CategoryYAxis<T> CategoryY(string name)
		{
			return WithType<CategoryYAxis<T>, T>(name);
		}




		public NumericYAxis<J> NumericY<J>(string name, System.Linq.IQueryable<J> dataSource)
			where J : class
		{
			NumericYAxis<J> axis = WithType<NumericYAxis<J>, J>(name);
			axis.Model.DataSource = dataSource;
			return axis;
		}

		public NumericYAxis<T> NumericY(string name)
		{
			return WithType<NumericYAxis<T>, T>(name);
		}



		public NumericXAxis<J> NumericX<J>(string name, System.Linq.IQueryable<J> dataSource)
			where J : class
		{
			NumericXAxis<J> axis = WithType<NumericXAxis<J>, J>(name);
			axis.Model.DataSource = dataSource;
			return axis;
		}

		public NumericXAxis<T> NumericX(string name)
		{
			return WithType<NumericXAxis<T>, T>(name);
		}

		//Angular

		public CategoryAngleAxis<J> CategoryAngle<J>(string name, System.Linq.IQueryable<J> dataSource)
			where J : class
		{
			CategoryAngleAxis<J> axis = WithType<CategoryAngleAxis<J>, J>(name);
			axis.Model.DataSource = dataSource;
			return axis;
		}

		public CategoryAngleAxis<T> CategoryAngle(string name)
		{
			return WithType<CategoryAngleAxis<T>, T>(name);
		}

		public NumericAngleAxis<J> NumericAngle<J>(string name, System.Linq.IQueryable<J> dataSource)
			where J : class
		{
			NumericAngleAxis<J> axis = WithType<NumericAngleAxis<J>, J>(name);
			axis.Model.DataSource = dataSource;
			return axis;
		}

		public NumericAngleAxis<T> NumericAngle(string name)
		{
			return WithType<NumericAngleAxis<T>, T>(name);
		}

		public NumericRadiusAxis<J> NumericRadius<J>(string name, System.Linq.IQueryable<J> dataSource)
			where J : class
		{
			NumericRadiusAxis<J> axis = WithType<NumericRadiusAxis<J>, J>(name);
			axis.Model.DataSource = dataSource;
			return axis;
		}

		public NumericRadiusAxis<T> NumericRadius(string name)
		{
			return WithType<NumericRadiusAxis<T>, T>(name);
		}


		/// <summary>
		/// The new() constraint lets one method build any axis builder type. The model is added
		/// before its name is set, which still works because the list keeps the reference. Names
		/// are not checked, so a repeated name adds a second axis carrying the same name.
		/// </summary>
		private TAxis WithType<TAxis, J>(string name)
			where TAxis : AxisBase<J>, new()
		{
			TAxis axis = new TAxis();
			_axes.Add(axis.AxisModel);
			axis.AxisModel.Name = name;
			return axis;
		}
	}
	/// <summary>
	/// Lets AxesBuilder treat axis builders of any model type alike through AxisModel.
	/// </summary>
	public abstract class AxisBase<T>
	{
		public abstract AxisModel AxisModel { get; }
	}


	/// <summary>
	/// Base of the axis builders, mirroring Series: owns one model M, and each setter writes a
	/// single option and returns this as A.
	/// </summary>
	[Serializable()]
	public abstract class Axis<T, M, A>: AxisBase<T>
				where T : class
				where M : AxisModel, new()
				where A : Axis<T,M, A>
	{
		/// <summary>
		/// Never replaced, so the model AxesBuilder put in its list stays the one these setters
		/// change.
		/// </summary>
		private M _model = new M();

		public override AxisModel AxisModel { get { return this.Model as AxisModel; } }

		public M Model
		{
			get
			{
				return this._model;
			}
		}

		public A Label(string label)
		{
			this.Model.Label = label;
			return (A)this;
		}

		/// <summary>
		/// The lambda is over T, the axis item type, which for the data-source overloads of
		/// AxesBuilder is that source's element type. The last member's name becomes Label, which
		/// AxisModel.DataBind passes on as the only member when LocalSchemaTransform is true.
		/// </summary>
		public A Label<TProperty>(Expression<Func<T, TProperty>> expr)
		{
			var meta = ModelMetadata.FromLambdaExpression(expr, new ViewDataDictionary<T>());
			this.Model.Label = meta.PropertyName;
			return (A)this;
		}

		public A DataSourceUrl(string dataSourceUrl)
		{
			this.Model.DataSourceUrl = dataSourceUrl;
			return (A)this;
		}

		public A DataSourceType(string dataSourceType)
		{
			this.Model.DataSourceType = dataSourceType;
			return (A)this;
		}

		public A ResponseDataKey(string responseDataKey)
		{
			this.Model.ResponseDataKey = responseDataKey;
			return (A)this;
		}


		public A ResponseDataType(string responseDataType)
		{
			this.Model.ResponseDataType = responseDataType;
			return (A)this;
		}

		public A LabelVisibility(Visibility visibility)
		{
			this.Model.LabelVisibility = visibility;
			return (A)this;
		}

		public A LabelExtent(double labelExtent)
		{
			this.Model.LabelExtent = labelExtent;
			return (A)this;
		}

		public A LabelTextStyle(string labelTextStyle)
		{
			this.Model.LabelTextStyle = labelTextStyle;
			return (A)this;
		}

		public A LabelAngle(double labelAngle)
		{
			this.Model.LabelAngle = labelAngle;
			return (A)this;
		}

		public A LabelTextColor(string textColor)
		{
			this.Model.LabelTextColor = textColor;
			return (A)this;
		}

		public A LabelLocation(AxisLabelsLocation labelLocation)
		{
			this.Model.LabelLocation = labelLocation;
			return (A)this;
		}

		public A FormatLabel(string formatLabel)
		{
			this.Model.FormatLabel = formatLabel;
			return (A)this;
		}

		/// <summary>
		/// Only sets the flag. AxisModel.DataBind reads it when the data is prepared.
		/// </summary>
		public A LocalSchemaTransform(bool localSchemaTransform)
		{
			this.Model.LocalSchemaTransform = localSchemaTransform;
			return (A)this;
		}

		public A Stroke(string stroke)
		{
			this.Model.Stroke = stroke;
			return (A)this;
		}

		public A StrokeThickness(double strokeThickness)
		{
			this.Model.StrokeThickness = strokeThickness;
			return (A)this;
		}

		public A Strip(string strip)
		{
			this.Model.Strip = strip;
			return (A)this;
		}

		public A MajorStroke(string majorStroke)
		{
			this.Model.MajorStroke = majorStroke;
			return (A)this;
		}

		public A MajorStrokeThickness(double majorStrokeThickness)
		{
			this.Model.MajorStrokeThickness = majorStrokeThickness;
			return (A)this;
		}

		public A MinorStroke(string minorStroke)
		{
			this.Model.MinorStroke = minorStroke;
			return (A)this;
		}

		public A MinorStrokeThickness(double minorStrokeThickness)
		{
			this.Model.MinorStrokeThickness = minorStrokeThickness;
			return (A)this;
		}

		public A IsDisabled(bool isDisabled)
		{
			this.Model.IsDisabled = isDisabled;
			return (A)this;
		}

		public A IsInverted(bool isInverted)
		{
			this.Model.IsInverted = isInverted;
			return (A)this;
		}

		public A CrossingAxis(string crossingAxis)
		{
			this.Model.CrossingAxis = crossingAxis;
			return (A)this;
		}
	}
}
