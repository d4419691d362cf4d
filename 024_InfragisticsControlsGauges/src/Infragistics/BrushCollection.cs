using System.Collections.Generic;
using Infragistics.Portable.Graphics.Media;

namespace Infragistics
{
	/// <summary>
	/// Brushes handed out in turn, for example one for each range of a gauge.
	/// </summary>
	public class BrushCollection : List<Brush>
	{
	}
}
