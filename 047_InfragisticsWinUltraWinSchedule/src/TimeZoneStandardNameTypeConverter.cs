namespace Infragistics.Win.UltraWinSchedule
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    using System.Drawing.Design;
    using System.Globalization;
    /// <summary>
    /// Shows a time zone as its standard name and resolves a time zone from such a name. The same
    /// name string serves as both the display form and the lookup key.
    /// </summary>
    public sealed class TimeZoneStandardNameTypeConverter : TypeConverter
    {
        /// <summary>
        /// Returns whether this converter can convert the object to the specified type, using 
        /// the specified context.
        /// </summary>
        /// <param name="context">A <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="destinationType">A <see cref="Type"/> that represents the type you want to convert to.</param>
        /// <returns>A <see cref="bool"/> flag indicating if the conversion for the given type is supported or not.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // We support converting to a string and a TimeZoneInfo type.
            //
            if (destinationType == typeof(string) || destinationType == typeof(TimeZoneInfo)) return true;

            // Any other destination type is left to the base converter.
            return base.CanConvertTo(context, destinationType);
        } // CanConvertTo( ... )


        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context">A <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">
        /// A <see cref="CultureInfo"/>. If null is passed, the current culture 
        /// is assumed.
        /// </param>
        /// <param name="value">The <see cref="object"/> to convert.</param>
        /// <param name="destinationType">The <see cref="Type"/> to convert the value parameter to.</param>
        /// <returns>An <see cref="object"/> that represents the converted value.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The destination type is checked before either branch, so a null type is rejected
            // even when the value could otherwise be handled.
            if (destinationType == null)
                throw new ArgumentNullException(Infragistics.Shared.SR.GetString("LE_V2_Exception_0"));

            // Check first if we are converting to a string type. We 
            // want to display the written data format of the TimeZoneInfo here.
            //
            if (destinationType == typeof(string) && value is TimeZoneInfo)
            {
                TimeZoneInfo val = value as TimeZoneInfo;

                if (val == null)
                    return string.Empty;

                // The standard name is the text shown in a property grid. It is also the form that
                // the string-to-zone branch below accepts, so a displayed value can be looked up
                // again.
                return val.StandardName;
            }

            // check if we are converting from a string to a TimeZoneInfo
            //
            if (destinationType == typeof(TimeZoneInfo) && value is string)
            {
                // The cast cannot yield null here, because the type check above has already
                // passed.
                string val = value as string;

                // lets convert from a standard name.
                //
                TimeZoneInfo tzi = TimeZoneInfo.FromStandardName(val, false);

                // The lookup result is returned as is, with no further check.
                return tzi;
            }

            // any other type can not be converted.
            //
            return base.ConvertTo(context, culture, value, destinationType);

        } //ConvertTo (...)  
    }
}
