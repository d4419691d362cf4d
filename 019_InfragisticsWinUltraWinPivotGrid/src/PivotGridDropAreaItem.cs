using System.Drawing;
using Infragistics.Olap.Core.Data;

namespace Infragistics.Win.UltraWinPivotGrid
{
	/// <summary>
	/// An item of a drop area: a hierarchy or measure placed on the area's axis.
	/// </summary>
	public class PivotGridDropAreaItem
	{
		internal PivotGridDropAreaItem( ICoreOlapElement olapElement )
		{
			this.OlapElement = olapElement;
		}

		/// <summary>The unique name of the hierarchy or measure.</summary>
		public string Key { get { return this.OlapElement.UniqueName; } }

		/// <summary>The caption shown.</summary>
		public string Caption { get { return this.OlapElement.Caption ?? this.OlapElement.UniqueName; } }

		internal ICoreOlapElement OlapElement { get; private set; }
	}

	/// <summary>
	/// An item of a drop area whose members can be filtered: a hierarchy. Its filter button drops
	/// down the filter selector with the hierarchy's members.
	/// </summary>
	public class PivotGridDropAreaFilterableItem : PivotGridDropAreaItem
	{
		/// <summary>The size of the filter selector drop-down.</summary>
		internal static readonly Size DROP_DOWN_SIZE = new Size( 200, 250 );

		internal PivotGridDropAreaFilterableItem( ICoreOlapElement olapElement )
			: base( olapElement )
		{
		}
	}
}
