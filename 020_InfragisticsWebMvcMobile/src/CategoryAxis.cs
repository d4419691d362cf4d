using System;
using System.Web.Mvc;
using System.ComponentModel.DataAnnotations;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Gap and Overlap are both percentages. For example, a Gap of 50 leaves half a category's
	/// thickness empty between categories.
	/// </summary>
	public abstract class CategoryAxisBaseModel : AxisModel
	{ 


		/// <summary>
		/// Gets or sets a <see cref="Nullable"/>&lt;<see cref="Double"/>&gt; value that determines the gap between categories on the axis as a percent of the category thickness.
		/// </summary>
		/// <Remarks>
		/// The default for this property is 50
		/// </Remarks>
		public double? Gap
		{
			get { return GetDouble("gap"); }
			set
			{
				SetDouble("gap", value);
			}
		}



		/// <summary>
		/// Gets or sets a <see cref="Nullable"/>&lt;<see cref="Double"/>&gt; value that determines the percent overlap between grouped series and columns.
		/// </summary>
		/// <Remarks>
		/// The default for this property is 0
		/// </Remarks>
		public double? Overlap
		{
			get { return GetDouble("overlap"); }
			set
			{
				SetDouble("overlap", value);
			}
		}



	}


	/// <summary>
	/// Category axis for the x direction.
	/// </summary>
	public class CategoryXAxisModel : CategoryAxisBaseModel
	{
		#region Constructors

		/// <summary>
		/// Default Constructor
		/// </summary>
		/// <returns>A <see cref="CategoryXAxisModel"/> instance</returns>
		public CategoryXAxisModel() : base()
		{

		}
		/// <summary>
		/// Constructor to take assign Name and Label properties.
		/// </summary>
		/// <param name="name">The Name </param>
		/// <param name="label">The Label property</param>
		public CategoryXAxisModel(string name, string label) : base()
		{
			// Label doubles as the data field name for the axis. GetDataMemberPaths adds any
			// non-null Label to the transformed schema.
			this.Name = name;
			this.Label = label;
		}
		#endregion


		

		/// <summary>
		/// Gets or sets a <see cref="Double"/> value that determines how often the axis should show separators, labels, etc.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="1"/>
		/// </Remarks>
		public double? Interval
		{
			// An Interval of 2 shows a label or separator on every second category.
			get { return GetDouble("interval"); }
			set
			{
				SetDouble("interval", value);
			}
		}
		


	}
}
