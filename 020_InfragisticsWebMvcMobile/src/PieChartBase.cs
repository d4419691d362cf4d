namespace Infragistics.Web.Mvc
{
	/// <summary>
    /// Represents a PieChart.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class PieChartBase<T, M, A>
        where T : class
        where M : PieChartBaseModel, new()
        where A : PieChartBase<T, M, A>
    {
        /// <summary>
        /// Created once per builder through the new() constraint; every fluent call mutates this
        /// same instance.
        /// </summary>
        private M _model = new M();
        /// <summary>
        /// Gets the model for the chart.
        /// </summary>
        public M Model { get { return _model; } }

		/// <summary>
		/// Gets or sets the value that represents diameter of the pie chart center hole as the fraction of the diameter of the entire pie chart.
		/// </summary>
		/// <param name="innerExtent"></param>
		/// <returns></returns>
		public A InnerExtent(double innerExtent)
        {
			// InnerExtent is a fraction of the full diameter, so 0.5 makes the centre hole half as
			// wide as the chart.
			M m = this.Model;
			m.InnerExtent = innerExtent;

            // Cast through object because this cannot convert directly to the generic self type A;
            // correct only when A is the concrete subclass.
            return (A)(object)this;
        }

		/// <summary>
		/// Gets or sets the name of the data item member that provides the value for each pie slice.
        /// </summary>
		/// <param name="valueMemberPath"></param>
		/// <returns></returns>
		public A ValueMemberPath(string valueMemberPath)
        {
			M m = this.Model;
			m.ValueMemberPath = valueMemberPath;

            return (A)(object)this;
        }

		/// <summary>
		/// Gets or sets the name of the data item member that provides the label for each pie slice.
		/// </summary>
		/// <param name="labelMemberPath"></param>
		/// <returns></returns>
		public A LabelMemberPath(string labelMemberPath)
        {
			M m = this.Model;
			m.LabelMemberPath = labelMemberPath;

            return (A)(object)this;
        }

		/// <summary>
		/// Gets or sets the visual position of any labels associated with pie slices.
		/// </summary>
		/// <param name="labelsPosition"></param>
		/// <returns></returns>
		public A LabelsPosition(LabelsPosition labelsPosition)
        {
			M m = this.Model;
			m.LabelsPosition = labelsPosition;

            return (A)(object)this;
        }

		/// <summary>
		/// Gets or sets whether any connector lines are displayed and in what way.
		/// </summary>
		/// <param name="leaderLineVisibility"></param>
		/// <returns></returns>
		public A LeaderLineVisibility(Visibility leaderLineVisibility)
        {
			M m = this.Model;
			m.LeaderLineVisibility = leaderLineVisibility;

            return (A)(object)this;
        }

		/// <summary>
		/// Gets or sets a value indicating an arbitrary number used to filter the data.
		/// </summary>
		/// <param name="othersCategoryThreshold"></param>
		/// <returns></returns>
		public A OthersCategoryThreshold(double othersCategoryThreshold)
        {
			M m = this.Model;
			// The threshold is interpreted according to OthersCategoryType, so the same number can
			// mean a value or a percentage.
			m.OthersCategoryThreshold = othersCategoryThreshold;

            return (A)(object)this;
        }

		/// <summary>
		/// Gets or sets the type of 'others' category that will be generated.
		/// </summary>
		/// <param name="othersCategoryType"></param>
		/// <returns></returns>
		public A OthersCategoryType(OthersCategoryType othersCategoryType)
        {
			M m = this.Model;
			m.OthersCategoryType = othersCategoryType;

            return (A)(object)this;
        }

		/// <summary>
		/// Gets or sets the text to use as a label for the 'Others' category.
		/// </summary>
		/// <param name="othersCategoryText"></param>
		/// <returns></returns>
		public A OthersCategoryText(string othersCategoryText)
        {
			M m = this.Model;
			m.OthersCategoryText = othersCategoryText;

            return (A)(object)this;

        }

		/// <summary>
		/// Gets or sets a limit in pixels as to how far a slice may expand distances from its center when exploded due to legend item clicked.
		/// </summary>
		/// <param name="explodedRadius"></param>
		/// <returns></returns>
		public A ExplodedRadius(double explodedRadius)
        {
			// ExplodedRadius is in pixels, while RadiusFactor is a 0 to 1 fraction; the two are
			// separate options with different units.
			M m = this.Model;
			m.ExplodedRadius = explodedRadius;

            return (A)(object)this;
        }

		/// <summary>
		/// Gets or sets the value, between 0 and 1, of radius factor which controls as to how far a slice may expand distances from its center when exploded due to selection
		/// </summary>
		/// <param name="radiusFactor"></param>
		/// <returns></returns>
		public A RadiusFactor(double radiusFactor)
        {
			// The range 0 to 1 stated above is not enforced here.
			M m = this.Model;
			m.RadiusFactor = radiusFactor;

            return (A)(object)this;
        }

		/// <summary>
		/// Gets or sets a value indicating whether a slice may be selected by clicking.
		/// </summary>
		/// <param name="allowSliceSelection"></param>
		/// <returns></returns>
		public A AllowSliceSelection(bool allowSliceSelection)
        {
			M m = this.Model;
			m.AllowSliceSelection = allowSliceSelection;

            return (A)(object)this;
        }

		/// <summary>
		/// Gets or sets a value indicating whether slices may be 'exploded' from the center of the chart by double clicking.
		/// </summary>
		/// <param name="allowSliceExplosion"></param>
		/// <returns></returns>
		public A AllowSliceExplosion(bool allowSliceExplosion)
        {
			// Explosion and selection are separate switches, so one can be on while the other is
			// off.
			M m = this.Model;
			m.AllowSliceExplosion = allowSliceExplosion;

            return (A)(object)this;
        }
				
		/// <summary>
		/// Gets or sets the limit in pixels as to how far a label may expand distances from its slice center.
		/// </summary>
		/// <param name="labelExtent"></param>
		/// <returns></returns>
		public A LabelExtent(double labelExtent)
        {
			M m = this.Model;
			m.LabelExtent = labelExtent;

            return (A)(object)this;
        }

		/// <summary>
		/// Gets or sets the angle in degrees where the first pie slice should be drawn.
		/// </summary>
		/// <param name="startAngle"></param>
		/// <returns></returns>
		public A StartAngle(double startAngle)
        {
			M m = this.Model;
			// Degrees; combined with SweepDirection to decide where and which way slices are laid
			// out.
			m.StartAngle = startAngle;

            return (A)(object)this;
        }

		/// <summary>
		/// Gets or sets the sweep direction of the pie slices.
		/// </summary>
		/// <param name="sweepDirection"></param>
		/// <returns></returns>
		public A SweepDirection(SweepDirection sweepDirection)
        {
			M m = this.Model;
			m.SweepDirection = sweepDirection;

            return (A)(object)this;
        }

		/// <summary>
		/// Gets or sets a value indicating whether five-finger touch is disabled
		/// </summary>
		/// <param name="isSurfaceInteractionDisabled"></param>
		/// <returns></returns>
		public A IsSurfaceInteractionDisabled(bool isSurfaceInteractionDisabled)
        {
			M m = this.Model;
			m.IsSurfaceInteractionDisabled = isSurfaceInteractionDisabled;

            return (A)(object)this;
        }

		/// <summary>
		/// Gets or sets style for the text will be displayed in the chart.
		/// </summary>
		/// <param name="textStyle"></param>
		/// <returns></returns>
		public A TextStyle(string textStyle)
        {
			// Passed as a raw CSS-style string with no validation.
			M m = this.Model;
			m.TextStyle = textStyle;

			return (A)(object)this;
        }
	}    
}
