using System;

namespace Infragistics.Win
{
	/// <summary>The type the controls' toolbox bitmaps are found by (their resource names are relative to its namespace).</summary>
	public sealed class ControlBase
	{
		private ControlBase()
		{
		}
	}
}
