using System;
using System.Web.Mvc;
using System.ComponentModel.DataAnnotations;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Bubble series. RadiusMemberPath, LabelMemberPath and FillMemberPath are gathered by the same
	/// MemberPath reflection rule as the x and y paths.
	/// </summary>
	public class BubbleSeriesModel : ScatterBaseModel
	{


		/// <summary>
		/// Gets or sets a <see cref="FillScaleBaseModel"/>&lt;<see cref="Object"/>&gt; value that determines the <see cref="ScaleBase"/> the series will use when calculating the radius of the bubbles.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="null"/>
		/// </Remarks>
		public FillScaleBaseModel FillScale
		{
			// The scale object is stored as a nested model and serialized with the rest of the
			// settings, not as a literal.
			get { return this.GetValue<FillScaleBaseModel>("fillScale"); }
			set { this.SetValue<FillScaleBaseModel>("fillScale", value); }
		}




		/// <summary>
		/// Gets or sets a <see cref="SizeScaleModel"/>&lt;<see cref="Object"/>&gt; value that determines the <see cref="NumericScale"/> the series will use when calculating the radius of the bubbles.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="null"/>
		/// </Remarks>
		public SizeScaleModel RadiusScale
		{
			get { return this.GetValue<SizeScaleModel>("radiusScale"); }
			set { this.SetValue<SizeScaleModel>("radiusScale", value); }
		}




		/// <summary>
		/// Gets or sets a <see cref="String"/> value that determines the data item radius value to use.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="null"/>
		/// </Remarks>
		public string RadiusMemberPath
		{
			get { return GetString("radiusMemberPath"); }
			set
			{
				SetString("radiusMemberPath", value);
			}
		}
		

		/// <summary>
		/// Gets or sets a <see cref="String"/> value that determines the data item labeled value to use.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="null"/>
		/// </Remarks>
		public string LabelMemberPath
		{
			get { return GetString("labelMemberPath"); }
			set
			{
				SetString("labelMemberPath", value);
			}
		}
		

		/// <summary>
		/// Gets or sets a <see cref="String"/> value that determines the data item fill value to use.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="null"/>
		/// </Remarks>
		public string FillMemberPath
		{
			get { return GetString("fillMemberPath"); }
			set
			{
				SetString("fillMemberPath", value);
			}
		}
		


	}



}
