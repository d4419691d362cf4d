using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	public abstract partial class EditorButtonBase
	{
		/// <summary>
		/// A specialized type converter class for editor buttons.
		/// </summary>
		public class EditorButtonBaseConverter : ExpandableObjectConverter
		{
			#region CanConvertTo

			/// <summary>
			/// Returns whether this converter can convert ehe object to the specified destination type.
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides format context.</param>
			/// <param name="destinationType">The target type to convert to.</param>
			/// <returns>Always returns true if <paramref name="destinationType"/> is <b>InstanceDescriptor</b>; otherwise returns the result of the delegating to the base class.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// Lets the designer serializer ask for an InstanceDescriptor so each button is
				// written as constructor code.
				if (destinationType == typeof( InstanceDescriptor ))
				{
					return true;
				}
				
				return base.CanConvertTo(context, destinationType);
			}

			#endregion CanConvertTo

			#region ConvertTo

			/// <summary>
			/// Converts the object to the requested type.
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides format context.</param>
			/// <param name="culture">The current application <see cref="System.Globalization.CultureInfo"/>.</param>
			/// <param name="value">The value to convert.</param>
			/// <param name="destinationType">The target type to convert to.</param>
			/// <returns>The converted value.</returns>
			/// <exception cref="ArgumentNullException">If <paramref name="destinationType"/> is null.</exception>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == null)
				{
					// The message is a localized resource string.
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_0"));
				}

				// Other values or destination types go to the base converter. So does a button
				// whose CreateInstanceDescriptor returns null.
				if (destinationType == typeof( InstanceDescriptor ) && value is EditorButtonBase)
				{
					InstanceDescriptor id = ((EditorButtonBase)value).CreateInstanceDescriptor(context);
					if (id != null)
					{
						return id;
					}
				}

				return base.ConvertTo(context, culture, value, destinationType);
	        }

	        #endregion ConvertTo
		}
	}
}
