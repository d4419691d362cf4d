 namespace Infragistics.Web.Mvc
 {
    using System;
	using System.Web.UI;

    /// <summary>
    /// Adds bubble settings to the scatter series model. Each property keeps its value under a
    /// string key, so a property's getter and setter must use the same key.
    /// </summary>
    public class BubbleSeriesModel : ScatterBaseModel
    {
		/// <summary>
		/// Gets or sets FillScale.
		/// </summary>
		public FillScaleBaseModel FillScale 
        {
			get
			{
				// This key must match the one in the setter; if they differ, the getter never
				// returns the assigned scale.
				return this.GetValue<FillScaleBaseModel>("fillScale");
			}
			
			set
			{
				this.SetValue<FillScaleBaseModel>("fillScale", value);
			}
		}

		/// <summary>
		/// Gets or sets RadiusScale.
		/// </summary>
		public SizeScaleModel RadiusScale 
        {
			get
			{
				return this.GetValue<SizeScaleModel>("radiusScale");
			}
			
			set
			{
				this.SetValue<SizeScaleModel>("radiusScale", value);
			}
		}

		/// <summary>
		/// Gets or sets RadiusMemberPath.
		/// The property which will be needed to plot the radius values data.
		/// </summary>
		public String RadiusMemberPath 
        { 
			get 
			{
				// This key must match the one in the setter below.
				return GetString("radiusMemberPath");
			}

			set
			{
				SetString("radiusMemberPath", value);
			}
		}

		/// <summary>
		/// Gets or sets LabelMemberPath.
		/// The property which will be needed to plot the label values data.
		/// </summary>
		public String LabelMemberPath 
        { 
			get 
			{
				return GetString("labelMemberPath");
			}

			set
			{
				SetString("labelMemberPath", value);
			}
		}

		/// <summary>
		/// Gets or sets FillMemberPath.
		/// The property which will be needed to plot the fill values data.
		/// </summary>
		public String FillMemberPath 
        { 
			get 
			{
				return GetString("fillMemberPath");
			}

			set
			{
				SetString("fillMemberPath", value);
			}
		}


        /// <summary>
        /// Initializes a new instance of the <see cref="BubbleSeriesModel"/> class.
        /// </summary>
        public BubbleSeriesModel()
            : base()
        {
        }
	}
}
