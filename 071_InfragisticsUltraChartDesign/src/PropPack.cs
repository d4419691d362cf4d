using System.ComponentModel;
using System.Reflection;

namespace Infragistics.UltraChart.Design
{
	/// <summary>The data binding the chart wizard's data page edits (in its property grid).</summary>
	public interface IPropPack
	{
		object DataSource { get; set; }
		string DataMember { get; set; }
	}

	/// <summary>The data binding of a Windows Forms chart, started from the chart's own DataSource and DataMember.</summary>
	public class WinPropPack : IPropPack
	{
		private object dataSource;
		private string dataMember;

		public WinPropPack( IComponent component )
		{
			this.dataSource = component.GetType().InvokeMember( "DataSource", BindingFlags.GetProperty, null, component, null );
			this.dataMember = (string)component.GetType().InvokeMember( "DataMember", BindingFlags.GetProperty, null, component, null );
		}

		[Description( "The table (DataTable, DataView, DataSet or list of numbers) the chart draws." )]
		public object DataSource
		{
			get { return this.dataSource; }
			set { this.dataSource = value; }
		}

		[Description( "The table of a DataSet data source." )]
		public string DataMember
		{
			get { return this.dataMember; }
			set { this.dataMember = value; }
		}
	}
}
