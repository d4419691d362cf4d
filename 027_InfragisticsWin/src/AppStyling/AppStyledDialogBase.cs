using System.Windows.Forms;

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// A dialog that takes the application styling settings of the component that shows it and
	/// passes them on to its controls when they change.
	/// </summary>
	public class AppStyledDialogBase : Form
	{
		private string styleLibraryName = string.Empty;
		private string styleSetName = string.Empty;
		private bool useAppStyling = true;

		/// <summary>The name of the style library the dialog's controls use.</summary>
		public string StyleLibraryName
		{
			get { return this.styleLibraryName; }
			set
			{
				if ( null == value )
					value = string.Empty;

				if ( value == this.styleLibraryName )
					return;

				this.styleLibraryName = value;
				this.OnStyleLibraryNameChanged( value );
			}
		}

		/// <summary>The name of the style set the dialog's controls use.</summary>
		public string StyleSetName
		{
			get { return this.styleSetName; }
			set
			{
				if ( null == value )
					value = string.Empty;

				if ( value == this.styleSetName )
					return;

				this.styleSetName = value;
				this.OnStyleSetNameChanged( value );
			}
		}

		/// <summary>Whether the dialog's controls use application styling.</summary>
		public bool UseAppStyling
		{
			get { return this.useAppStyling; }
			set
			{
				if ( value == this.useAppStyling )
					return;

				this.useAppStyling = value;
				this.OnUseAppStylingChanged( value );
			}
		}

		/// <summary>Called when <see cref="StyleLibraryName"/> changes, to pass it on to the dialog's controls.</summary>
		protected virtual void OnStyleLibraryNameChanged( string styleLibraryName )
		{
		}

		/// <summary>Called when <see cref="StyleSetName"/> changes, to pass it on to the dialog's controls.</summary>
		protected virtual void OnStyleSetNameChanged( string styleSetName )
		{
		}

		/// <summary>Called when <see cref="UseAppStyling"/> changes, to pass it on to the dialog's controls.</summary>
		protected virtual void OnUseAppStylingChanged( bool useAppStyling )
		{
		}
	}
}
