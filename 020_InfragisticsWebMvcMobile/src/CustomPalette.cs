/*
 * Fluent wrapper and model for a custom color palette. Each wrapper method writes one value into
 * the model's store and returns the wrapper for chaining, and the base constructor tags the model
 * as a color scale.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Web.Mvc.Mobile
{
	[Serializable]
	public class CustomPalette : ColorScale<CustomPaletteModel>
	{
        public CustomPalette InterpolationMode(InterpolationMode mode)
        {
            Model.InterpolationMode = mode;
            return this;
        }

        public CustomPalette MinimumValue(double minimumValue)
        {
            Model.MinimumValue = minimumValue;
            return this;
        }

        public CustomPalette MaximumValue(double maximumValue)
        {
            Model.MaximumValue = maximumValue;
            return this;
        }

        public CustomPalette Palette(List<string> palette)
        {
            Model.Palette = palette;
            return this;
        }
    }

    public class CustomPaletteModel : ColorScaleBaseModel
    {
        public InterpolationMode? InterpolationMode
        {
            get { return GetStringEnum<InterpolationMode>("interpolationMode"); }
            // Written by camelized name and read back as an enum; the type is nullable, so null
            // can be assigned.
            set { SetCamelizedStringEnum<InterpolationMode>("interpolationMode", value); }
        }

        public double MinimumValue
        {
            // .Value is taken on the nullable result, so reading before MinimumValue is set throws
            // if GetDouble returns null.
            get { return GetDouble("minimumValue").Value; }
            set { SetDouble("minimumValue", value); }
        }

        public double MaximumValue
        {
            // As with MinimumValue, an unset entry makes this getter throw if GetDouble returns
            // null.
            get { return GetDouble("maximumValue").Value; }
            set { SetDouble("maximumValue", value); }
        }

        public List<string> Palette
        {
            // The palette is kept as a list of color strings under "palette"; any count, including
            // an empty list, is passed through unchecked.
            get { return GetIEnumerable<List<string>>("palette"); }
            set { SetIEnumerable<List<string>>("palette", value); }
        }
    }
}
