using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The controls of an <see cref="UltraTabControl"/> shown on every page: whichever tab is
	/// selected, they are moved onto its page.
	/// </summary>
	public class SharedControlsCollection : IEnumerable
	{
		private readonly UltraTabControl owner;
		private readonly List<Control> controls = new List<Control>();

		internal SharedControlsCollection( UltraTabControl owner )
		{
			this.owner = owner;
		}

		/// <summary>The number of shared controls.</summary>
		public int Count
		{
			get { return this.controls.Count; }
		}

		/// <summary>The shared control at the index.</summary>
		public Control this[int index]
		{
			get { return this.controls[index]; }
		}

		/// <summary>True when the control is shared.</summary>
		public bool Contains( Control control )
		{
			return this.controls.Contains( control );
		}

		/// <summary>Shares the control: it is shown on the selected tab's page.</summary>
		public void Add( Control control )
		{
			if ( null == control || this.controls.Contains( control ) )
				return;

			this.controls.Add( control );
			this.owner.PositionPages();
		}

		/// <summary>Shares the controls.</summary>
		public void AddRange( Control[] controls )
		{
			foreach ( Control control in controls )
			{
				if ( null != control && !this.controls.Contains( control ) )
					this.controls.Add( control );
			}
			this.owner.PositionPages();
		}

		/// <summary>Stops sharing the control; it stays where it is.</summary>
		public void Remove( Control control )
		{
			this.controls.Remove( control );
		}

		/// <summary>Enumerates the shared controls.</summary>
		public IEnumerator GetEnumerator()
		{
			return this.controls.GetEnumerator();
		}
	}
}
