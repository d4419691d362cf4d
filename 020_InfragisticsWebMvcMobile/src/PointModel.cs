/*
 * Holds one chart point as nullable X and Y values stored under "x" and "y"; the two-argument
 * constructor sets both, while the empty one leaves them unset.
 */
#region Using Statements
#endregion

namespace Infragistics.Web.Mvc.Mobile
	{
	/// <summary>
	/// Class that represents a chart point.
	/// </summary>
	public class PointModel : MobileModelBase
	{
		#region Constructors

		public PointModel( double x, double y)
		{
			this.X = x;
			this.Y = y;
		}

		public PointModel()
		{ }
		#endregion // Constructors

		#region Properties
		
		public double? X
		{
			get
			{
				return GetDouble("x");
			}
			set
			{
				SetDouble("x", value);
			}
		}

		public double? Y
		{
			get
			{
				return GetDouble("y");
			}
			set
			{
				SetDouble("y", value);
			}
		}
		#endregion // Properties
	}
	}
