using System.Windows.Forms;
using Infragistics.Win.Touch;

namespace Infragistics.Win
{
	/// <summary>
	/// A combo box whose items grow to the touch element height when touch metrics are on. A value
	/// selected before its data source is bound is selected once it is; a bound list with nothing
	/// selected selects its first item.
	/// </summary>
	public class ComboBoxWithTouchMetrics : ComboBox
	{
		private bool areTouchMetricsEnabled;
		private int normalItemHeight = -1;
		private object pendingSelectedValue;

		/// <summary>The value of the selected item, by ValueMember.</summary>
		public new object SelectedValue
		{
			get { return base.SelectedValue; }
			set
			{
				this.pendingSelectedValue = value;
				this.SelectValue( value );
			}
		}

		/// <summary>
		/// Selects the item whose value is the value; an enum value also matches an item holding its
		/// number (a data table may keep an enum column's values as numbers).
		/// </summary>
		private void SelectValue( object value )
		{
			base.SelectedValue = value;
			if ( null == value || object.Equals( base.SelectedValue, value ) )
				return;
			string key = ValueKey( value );
			for ( int i = 0; i < this.Items.Count; i++ )
			{
				if ( ValueKey( this.FilterItemOnProperty( this.Items[ i ], this.ValueMember ) ) == key )
				{
					this.SelectedIndex = i;
					return;
				}
			}
		}

		private static string ValueKey( object value )
		{
			if ( value is System.Enum )
				value = System.Convert.ChangeType( value, System.Enum.GetUnderlyingType( value.GetType() ), System.Globalization.CultureInfo.InvariantCulture );
			return System.Convert.ToString( value, System.Globalization.CultureInfo.InvariantCulture );
		}

		/// <summary>Selects the value set before the list was bound.</summary>
		protected override void OnBindingContextChanged( System.EventArgs e )
		{
			base.OnBindingContextChanged( e );
			this.ApplySelectedValue();
		}

		/// <summary>Selects the value set before the list was bound.</summary>
		protected override void OnVisibleChanged( System.EventArgs e )
		{
			base.OnVisibleChanged( e );
			this.ApplySelectedValue();
		}

		private void ApplySelectedValue()
		{
			if ( 0 == this.Items.Count )
				return;
			if ( null != this.pendingSelectedValue && !object.Equals( base.SelectedValue, this.pendingSelectedValue ) )
				this.SelectValue( this.pendingSelectedValue );
			if ( this.SelectedIndex < 0 )
				this.SelectedIndex = 0;
		}

		/// <summary>Whether the items take the touch element height.</summary>
		public bool AreTouchMetricsEnabled
		{
			get { return this.areTouchMetricsEnabled; }
			set
			{
				if ( value == this.areTouchMetricsEnabled )
					return;
				this.areTouchMetricsEnabled = value;
				if ( this.normalItemHeight < 0 )
					this.normalItemHeight = this.ItemHeight;
				this.ItemHeight = value
					? System.Math.Max( this.normalItemHeight, TouchUtilities.GetTouchElementSize( this, TouchElementSizes.Default ).Height )
					: this.normalItemHeight;
			}
		}
	}
}
