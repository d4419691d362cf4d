using System.Collections.Generic;

namespace Infragistics.Portable.Graphics
{
	public abstract class Transform
	{
	}

	/// <summary>
	/// Transforms applied one after the other.
	/// </summary>
	public class TransformGroup : Transform
	{
		private readonly List<Transform> _children = new List<Transform>();

		public List<Transform> Children
		{
			get { return _children; }
		}
	}

	/// <summary>
	/// A rotation by an angle in degrees, clockwise on screen, around a centre.
	/// </summary>
	public class RotateTransform : Transform
	{
		public double Angle { get; set; }

		public double CenterX { get; set; }

		public double CenterY { get; set; }
	}
}
