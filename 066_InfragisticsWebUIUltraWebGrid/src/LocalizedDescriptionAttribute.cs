using System;
using System.ComponentModel;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// A property description named by its resource key; the grid's string resources did not
	/// come with the code, so the key is the text.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		public LocalizedDescriptionAttribute(string key) : base(key) { }
	}
}
