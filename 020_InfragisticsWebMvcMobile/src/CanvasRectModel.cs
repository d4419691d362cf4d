using System.Web.Mvc;
using System;
using Infragistics.Web.Mvc.Mobile;


namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// <see cref="CanvasRectModel"/>'s members represent a rectangle within a canvas, which is indicated by it's <see cref="Left"/>, <see cref="Top"/>, <see cref="Width"/>, and <see cref="Height"/> properties.
	/// </summary>
	public class CanvasRectModel : MobileModelBase
	{
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public CanvasRectModel(double left, double top, double width, double height)
		{
			// Each value passes through SetDouble into the model store. The order of assignment
			// does not matter, since the keys are independent.
			Left = left;
			Top = top;
			Height = height;
			Width = width;
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		public CanvasRectModel()
		{

		}

		#region Left Property

		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;double&gt;"/> value that determines the Left of this CanvasRect model, in pixels from the left of the canvas.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="0"/>
		/// </Remarks>
		public double? Left
		{
			get { return GetDouble("left"); }
			set
			{
				SetDouble("left", value);
			}
		}
		#endregion //Left Property



		#region Top Property

		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;double&gt;"/> value that determines the Top of this CanvasRect model, in pixels from the bottom of the canvas.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="0"/>
		/// </Remarks>
		public double? Top
		{
			get { return GetDouble("top"); }
			set
			{
				SetDouble("top", value);
			}
		}
		#endregion //Top Property



		#region Width Property

		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;double&gt;"/> value that determines the Width of this CanvasRect model, in pixels from the width of this CanvasRect model.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="5"/>
		/// </Remarks>
		public double? Width
		{
			get { return GetDouble("width"); }
			set
			{
				SetDouble("width", value);
			}
		}
		#endregion //Width Property



		#region Height Property

		/// <summary>
		/// Gets or sets a <see cref="Nullable&lt;double&gt;"/> value that determines the Height of this CanvasRect model, in pixels from the height of the CanvasRect model.
		/// </summary>
		/// <Remarks>
		/// The default for this property is <see langword="5"/>
		/// </Remarks>
		public double? Height
		{
			get { return GetDouble("height"); }
			set
			{
				SetDouble("height", value);
			}
		}
		#endregion //Height Property
	}
}
