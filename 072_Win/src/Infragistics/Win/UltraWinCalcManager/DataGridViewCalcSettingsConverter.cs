#region Using directives
using System;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using Infragistics.Shared;
#endregion // Using directives

namespace Infragistics.Win.UltraWinCalcManager
{
    /// <summary>
    /// Converts a <see cref="DataGridViewColumnCalcSettings"/> object to and from a string.
    /// </summary>
    public sealed class DataGridViewCalcSettingsConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Returns whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context">The context of the operation.</param>
        /// <param name="destinationType">The destination type.</param>
        /// <returns>Indicates whether the conversion is possible.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context,
            Type destinationType)
        {
            // InstanceDescriptor support lets the form designer write the settings as a
            // constructor call in generated code.
            if (destinationType == typeof(InstanceDescriptor))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Returns an instance descriptor constructed out of the specified object.
        /// </summary>
        /// <param name="context">The context of the operation.</param>
        /// <param name="culture">The culture. Currently not used (see Remarks).</param>
        /// <param name="value">The value to convert to the destination type.</param>
        /// <param name="destinationType">The destination type.</param>
        /// <returns>If <paramref name="value"/> can be converted to <paramref name="destinationType"/>, <paramref name="value"/> converted to <paramref name="destinationType"/>, otherwise null.</returns>
        /// <remarks><paramref name="culture"/> is not used, since the type isn't exposed to the user.</remarks>
        public override object ConvertTo(ITypeDescriptorContext context,
            CultureInfo culture,
            object value,
            Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor)
                && value is DataGridViewColumnCalcSettings)
            {
                DataGridViewColumnCalcSettings settings = (DataGridViewColumnCalcSettings)value;

                // This must match the public (errorValue, formula) constructor. Changing that
                // signature makes ci null, and then the InstanceDescriptor constructor throws.
                ConstructorInfo ci = value.GetType().GetConstructor(
                        new Type[] { typeof(object), typeof(string) });

                // Passing true marks the descriptor as complete, so the serializer writes no
                // property assignments after the constructor call. That means the converter is not
                // saved.
                InstanceDescriptor id = new InstanceDescriptor(ci,
                        new object[] { settings.ErrorValue, settings.Formula }, true);

                if (id != null)
                    return id;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
