using System;
using System.Web.Mvc;
using System.ComponentModel.DataAnnotations;


namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Base for series that draw markers. Each property reads and writes one key in the model
	/// store, so the key name is the option name the client chart receives.
	/// </summary>
	public abstract class MarkerSeriesModel : SeriesModel
	{


		/// <summary>
		/// Gets or sets a <see cref="Nullable"/>&lt;<see cref="MarkerType"/>&gt; value that determines the <see cref="MarkerType"/> series markers will use.
		/// Valid values are:
		/// Circle.
		/// Diamond.
		/// Triangle.
		/// None.
		/// Pentagon.
		/// Auto.
		/// Square.
		/// Hexagon.
		/// Cross.
		/// InvertedTriangle.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="Auto"/>
		/// </Remarks>
		public MarkerType? MarkerType
		{
			// The enum is kept as a camelized string, so the getter parses it back. A null value
			// is stored as null and the client default applies.
			get { return this.GetStringEnum<MarkerType>("markerType"); }
			set { this.SetCamelizedStringEnum<MarkerType>("markerType", value); }
		}		



		/// <summary>
		/// Gets or sets a <see cref="String"/> value that determines the <see cref="Brush"/> the series markers will use.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="null"/>
		/// </Remarks>
		public string MarkerBrush
		{
			get { return GetString("markerBrush"); }
			set
			{
				SetString("markerBrush", value);
			}
		}
		

		/// <summary>
		/// Gets or sets a <see cref="String"/> value that determines the <see cref="Brush"/> the series markers use as their outline.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="null"/>
		/// </Remarks>
		public string MarkerOutline
		{
			get { return GetString("markerOutline"); }
			set
			{
				SetString("markerOutline", value);
			}
		}
		

		/// <summary>
		/// Gets or sets the Marker template for this series. For more information about markers refer to this topic <a href="ig:Developing/Mobile_DataChart/DataChart_Types_of_Markers">Marker Based Series</a>.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="null"/>
		/// </Remarks>
		public string MarkerTemplate
		{
			// The template is stored as a JavaScript literal rather than a quoted string, so the
			// value must be valid script and is emitted as written.
			get { return GetJSLiteral("markerTemplate"); }
			set { SetJSLiteral("markerTemplate", value); }
		}



	}

}
