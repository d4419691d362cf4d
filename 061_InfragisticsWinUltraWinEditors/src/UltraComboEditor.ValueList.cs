using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinEditors
{
	public partial class UltraComboEditor
	{
		private EmbeddableElementDisplayStyle displayStyle = EmbeddableElementDisplayStyle.Default;

		/// <summary>The list of items offered; setting it replaces the items and clears the selection.</summary>
		[Browsable( false )]
		public ValueList ValueList
		{
			get { return this.valueList; }
			set
			{
				if ( null == value || value == this.valueList )
					return;
				this.valueList.ValueListItems.Changed -= new EventHandler( this.OnItemsChanged );
				this.valueList = value;
				this.valueList.ValueListItems.Changed += new EventHandler( this.OnItemsChanged );
				this.Select( null );
				this.OnItemsChanged( this, EventArgs.Empty );
			}
		}

		/// <summary>The style the editor's element is drawn in.</summary>
		[DefaultValue( EmbeddableElementDisplayStyle.Default )]
		public EmbeddableElementDisplayStyle DisplayStyle
		{
			get { return this.displayStyle; }
			set
			{
				this.displayStyle = value;
				this.Invalidate();
			}
		}
	}
}
