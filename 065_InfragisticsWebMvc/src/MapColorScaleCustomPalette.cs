namespace Infragistics.Web.Mvc
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Fluent wrapper over CustomPaletteModel; every setter writes straight into the model and
	/// returns this.
	/// </summary>
	[Serializable]
	public class CustomPalette : ColorScale<CustomPaletteModel>
	{
		/// <summary>
		/// Sets the color interpolation mode.
		/// </summary>
		/// <param name="mode"></param>
		/// <returns></returns>
		public CustomPalette InterpolationMode(InterpolationMode mode)
		{
			this.Model.InterpolationMode = mode;

			return this;
		}

		/// <summary>
		/// Sets the minimum threshold for the lowest color in the scale.
		/// </summary>
		/// <param name="minimumValue"></param>
		/// <returns></returns>
		public CustomPalette MinimumValue(double minimumValue)
		{
			this.Model.MinimumValue = minimumValue;

			return this;
		}

		/// <summary>
		/// Sets the maximum threshold for the highest color in the scale.
		/// </summary>
		/// <param name="maximumValue"></param>
		/// <returns></returns>
		public CustomPalette MaximumValue(double maximumValue)
		{
			// No ordering between minimum and maximum is enforced here.
			this.Model.MaximumValue = maximumValue;

			return this;
		}

		/// <summary>
		/// An array with several colors in HEX format (i.e. #EDEDED). 
		/// Each color must have a corresponding numeric value specified in the data items. 
		/// The number of colors must be equal to the number of corresponding values.
		/// </summary>
		/// <param name="palette"></param>
		/// <returns></returns>
		public CustomPalette Palette(List<string> palette)
		{
			// The list is stored as given; neither the hex format nor the match between color
			// count and value count is checked here.
			this.Model.Palette = palette;

			return this;
		}
	}

	public class CustomPaletteModel : ColorScaleBaseModel
	{
		/// <summary>
		/// Gets or sets the interpolation mode of the color scale.
		/// </summary>
		/// 
		public Nullable<InterpolationMode> InterpolationMode
		{
			get { return this.GetStringEnum<InterpolationMode>("interpolationMode"); }
			set { this.SetCamelizedStringEnum<InterpolationMode>("interpolationMode", value); }
		}

		/// <summary>
		/// Gets or sets the minimum threshold for the lowest color in the scale.
		/// </summary>
		/// 
		public double MinimumValue
		{
			// .Value on the nullable from GetDouble throws InvalidOperationException when it holds
			// no value, so read this only after the setter has run.
			get { return this.GetDouble("minimumValue").Value; }
			set { SetDouble("minimumValue", value); }
		}

		/// <summary>
		/// Gets or sets the maximum threshold for the highest color in the scale.
		/// </summary>
		/// 
		public double MaximumValue
		{
			// Same unwrapping as MinimumValue: it throws when no value is held.
			get { return this.GetDouble("maximumValue").Value; }
			set { SetDouble("maximumValue", value); }
		}


		/// <summary>
		/// Gets or sets the array with custom HEX colors.
		/// </summary>
		public List<string> Palette
		{
			get { return this.GetIEnumerable<List<string>>("palette"); }
			set { this.SetIEnumerable<List<string>>("palette", value); }
		}
	}
}
