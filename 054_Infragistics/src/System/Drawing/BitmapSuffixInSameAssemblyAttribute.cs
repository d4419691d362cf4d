/*
 * Declares a parameterless marker attribute that can only be applied at assembly level.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace System.Drawing
{
	[AttributeUsage(AttributeTargets.Assembly)]
	internal class BitmapSuffixInSameAssemblyAttribute : System.Attribute
	{
		public BitmapSuffixInSameAssemblyAttribute()
		{
		}
	}
}
