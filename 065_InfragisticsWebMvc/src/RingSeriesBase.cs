using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Web.Mvc;


namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Base fluent wrapper for ring series.
    /// </summary>
    public abstract class RingSeriesBase<T, M,A> : RingSeriesBaseBase<T> where T: class where M: RingSeriesBaseModel, new() where A : RingSeriesBase<T,M,A> 
    {
        /// <summary>
        /// Gets/sets the stringified path to the value property.
        /// </summary>
        public A ValueMemberPath(String valueMemberPath)
        {
            this.Model.ValueMemberPath = valueMemberPath;
            // Casting through Object lets the compiler accept the conversion to the derived
            // builder type A, so chained calls keep the concrete RingSeries or
            // HierarchicalRingSeries type. The constraint on A makes this hold for the two shown
            // subclasses.
            return (A)(Object)this;
        }
        /// <summary>
        /// Gets/sets the stringified path to the label property.
        /// </summary>
        public A LabelMemberPath(String labelMemberPath) 
        { 
            this.Model.LabelMemberPath = labelMemberPath;
            return (A)(Object)this;
        }
        /// <summary>
        /// Get/sets the stringified path to the legend label property.
        /// </summary>
        public A LegendLabelMemberPath(String legendLabelMemberPath) 
        { 
            this.Model.LegendLabelMemberPath = legendLabelMemberPath;
            return (A)(Object)this;
        }
        /// <summary>
        /// Gets/sets the labels position
        /// </summary>
        public A LabelsPosition(LabelsPosition labelsPosition)
        {
            // LabelsPosition, Visibility, LeaderLineType and OthersCategoryType are enums, so only
            // their defined members can be chosen here.
            this.Model.LabelsPosition = labelsPosition;
            return (A)(Object)this;
        }
        /// <summary>
        /// Gets/sets the leader lines visibility
        /// </summary>
        public A LeaderLineVisibility(Visibility leaderLineVisibility)
        {
            this.Model.LeaderLineVisibility = leaderLineVisibility;
            return (A)(Object)this;
        }
        /// <summary>
        /// Gets/sets the line type of the leader lines.
        /// </summary>
        public A LeaderLineType(LeaderLineType leaderLineType)
        {
            this.Model.LeaderLineType = leaderLineType;
            return (A)(Object)this;
        }
        /// <summary>
        /// Gets/sets leader line margin (in pixels) between the leader line and the slice that it points to.
        /// </summary>
        public A LeaderLineMargin(double leaderLineMargin)
        {
            this.Model.LeaderLineMargin = leaderLineMargin;
            return (A)(Object)this;
        }
        /// <summary>
        /// Gets/sets threshold used to calculate the others category.
        /// </summary>
        public A OthersCategoryThreshold(double othersCategoryThreshold)
        {
            // Only the number is stored here; how it is compared against slice values is set by
            // OthersCategoryType.
            this.Model.OthersCategoryThreshold = othersCategoryThreshold;
            return (A)(Object)this;
        }
        /// <summary>
        /// Gets/sets others category type.
        /// </summary>
        public A OthersCategoryType(OthersCategoryType othersCategoryType) 
        {
            this.Model.OthersCategoryType = othersCategoryType;
            return (A)(Object)this;
        }
        /// <summary>
        /// Gets/sets others category custom label text.
        /// </summary>
        public A OthersCategoryText(String othersCategoryText) 
        { 
            this.Model.OthersCategoryText = othersCategoryText;
            return (A)(Object)this;
        }
        /// <summary>
        /// Gets/sets label extent in pixels
        /// </summary>
        public A LabelExtent(Double labelExtent) {
            this.Model.LabelExtent = labelExtent;
            return (A)(Object)this;
        }
        /// <summary>
        /// Gets/sets first slice angle.
        /// </summary>
        public A StartAngle(double startAngle)
        {
            this.Model.StartAngle = startAngle;
            return (A)(Object)this;
        }
        /// <summary>
        /// Gets/sets radial extent percentage.
        /// </summary>
        public A RadiusFactor(Double radiusFactor) 
        {
            this.Model.RadiusFactor = radiusFactor;
            return (A)(Object)this;
        }

        /// <summary>
        /// One model per builder instance, created through the new() constraint on M, so every
        /// setter on this builder writes into the same object.
        /// </summary>
        private M _model = new M();
        /// <summary>
        /// Access the model object of the series as its base model type.
        /// </summary>
        public override RingSeriesBaseModel SeriesModel { get { return this._model as RingSeriesBaseModel;} }
        /// <summary>
        /// Access the model object containing all the settings for the series.
        /// </summary>
        public M Model { get { return this._model;} }
        /// <summary>
        /// Databinds the underlying data source of the series model.
        /// </summary>
        internal RingSeriesBase<T, M, A> DataBind() {
            // Internal so binding happens through the chart rather than per ring from view code.
            this.Model.DataBind();
            return this;
        }
        /// <summary>
        /// Gets/sets the data source path or Url.
        /// </summary>
        public RingSeriesBase<T, M, A> DataSourceUrl(String dataSourceUrl) { 
            this.Model.DataSourceUrl = dataSourceUrl;
            // From here on the setters return RingSeriesBase rather than A, so calling one of the
            // A-returning setters after these fails to compile; put ValueMemberPath(string) and
            // similar calls first in the chain.
            return this; 
        }
        /// <summary>
        /// Gets/sets the request type for the data source
        /// </summary>
        public RingSeriesBase<T, M, A> DataSourceType(String dataSourceType) 
        { 
            this.Model.DataSourceType = dataSourceType;
            return this;
        }

        /// <summary>
        /// Gets/sets the result structure ResultSelector.
        /// </summary>
        public RingSeriesBase<T, M, A> ResponseDataKey(String responseDataKey) { 
            this.Model.ResponseDataKey = responseDataKey;
            return this; 
        }
        /// <summary>
        /// Specifies the format of the response.
        /// </summary>
        public RingSeriesBase<T, M, A> ResponseDataType(String responseDataType) { 
            this.Model.ResponseDataType = responseDataType;
            return this; 
        }
        /// <summary>
        /// Gets/sets the stringified path to the value property.
        /// </summary>
        public RingSeriesBase<T, M, A> ValueMemberPath<TProperty>(Expression<Func<T, TProperty>> expr) {
            // Only the last property name of the lambda is kept, so x => x.A.B yields "B" and not
            // "A.B"; use the string overload for nested paths.
            ModelMetadata metaData = ModelMetadata.FromLambdaExpression(expr, new ViewDataDictionary<T>());
            this.Model.ValueMemberPath = metaData.PropertyName;
            return this;
        }
        /// <summary>
        /// Gets/sets the stringified path to the label property.
        /// </summary>
        public RingSeriesBase<T, M, A> LabelMemberPath<TProperty>(Expression<Func<T, TProperty>> expr) {
            ModelMetadata metaData = ModelMetadata.FromLambdaExpression(expr, new ViewDataDictionary<T>());
            this.Model.LabelMemberPath = metaData.PropertyName;
            return this;
        }
        /// <summary>
        /// Specifies whether to show tooltip.
        /// </summary>
        public RingSeriesBase<T, M, A> ShowTooltip(bool showToolTip) { 
            this.Model.ShowTooltip = showToolTip;
            return this; 
        }

        /// <summary>
        /// Template of the tooltip. 
        /// </summary>
        public RingSeriesBase<T, M, A> TooltipTemplate(string tooltipTemplate)
        {
            this.Model.TooltipTemplate = tooltipTemplate; 
            return this;
        }
        /// <summary>
        /// Specifies whether to transform the schema.
        /// </summary>
        public RingSeriesBase<T, M, A> LocalSchemaTransform(bool localSchemaTransform)
        {
            this.Model.LocalSchemaTransform = localSchemaTransform;
            return this;
        }
        /// <summary>
        /// Gets/sets an array of brushes used for shading the slices.
        /// </summary>
        public RingSeriesBase<T, M, A> Brushes(string[] colors)
        {
            // The array is stored as given, so changing it after this call can change what gets
            // rendered.
            this.Model.Brushes = colors;
            return this;
        }
        /// <summary>
        /// Gets/sets an array of brushes used for shading all slice borders.
        /// </summary>
        public RingSeriesBase<T, M, A> Outlines(string[] colors)
        {
            this.Model.Outlines = colors;
            return this;
        }

        /// <summary>
        /// Gets/sets the style for the selected slices.
        /// </summary>
        public RingSeriesBase<T, M, A> SelectedStyle(Action<ShapeStyle> builder) 
        {
            // The style builder lives only during this call; only its model is kept, and calling
            // again replaces the earlier style.
            ShapeStyle selectedStyleBuilder = new ShapeStyle();
            builder(selectedStyleBuilder);
            this.Model.SelectedStyle = selectedStyleBuilder.Model;
            return this;
        }
        /// <summary>
        /// Configures the legend of the series.
        /// </summary>
        public RingSeriesBase<T, M, A> Legend(Action<Legend<T>> builder) 
        { 
            // A fresh legend builder on each call, so a second Legend call discards the settings
            // from the first.
            Legend<T> legendBuilder = new Legend<T>();
            builder(legendBuilder);
            this.Model.Legend = legendBuilder.Model;
            return this;
        }
        /// <summary>
        /// Gets/sets percentage based number format
        /// </summary>
        public RingSeriesBase<T, M, A> FormatLabel(string formatLabel) {
            this.Model.FormatLabel = formatLabel;
            return this;
        }
        public RingSeriesBase<T, M, A> IsSurfaceInteractionDisabled(bool isSurfaceInteractionDisabled) {
            this.Model.IsSurfaceInteractionDisabled = isSurfaceInteractionDisabled;
            return this;
        }
    }
}
