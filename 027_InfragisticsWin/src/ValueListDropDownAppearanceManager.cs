using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>Resolves the look of a <see cref="ValueListDropDown"/>'s rows: the owner's value-list appearance, the highlight colours on the highlighted row, the window colours last.</summary>
	internal class ValueListDropDownAppearanceManager
	{
		private ValueListDropDown dropDown;

		internal ValueListDropDownAppearanceManager( ValueListDropDown dropDown )
		{
			this.dropDown = dropDown;
		}

		internal void ResolveItemAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool highlighted )
		{
			this.ResolveItemAppearance( ref appData, ref requestedProps, highlighted, null );
		}

		/// <summary>The row's look: the highlight colours, then the item's own appearance, then the owner's, then the window colours.</summary>
		internal void ResolveItemAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool highlighted, ValueListItem item )
		{
			if ( highlighted )
			{
				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
				{
					appData.BackColor = SystemColors.Highlight;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
				if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
				{
					appData.ForeColor = SystemColors.HighlightText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}

			if ( null != item && item.HasAppearance )
				item.Appearance.MergeData( ref appData, ref requestedProps );

			IValueListOwner owner = this.dropDown.ValueListOwner;
			if ( null != owner )
			{
				AppearanceData ownerData = new AppearanceData();
				owner.ResolveValueListAppearance( ref ownerData, requestedProps );
				AppearanceData.Merge( ref appData, ref ownerData, ref requestedProps );
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appData.BackColor = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
			{
				appData.ForeColor = SystemColors.WindowText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}
	}
}
