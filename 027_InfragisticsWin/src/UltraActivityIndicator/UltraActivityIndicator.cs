using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraActivityIndicator
{
	/// <summary>
	/// A control that shows activity in an application: its <see cref="ActivityIndicatorControlUIElement"/>
	/// draws the marquee and, when OS themes are not in use, the control's Text on top of it.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraActivityIndicator : UltraControlBase
	{
		private ActivityIndicatorControlUIElement controlElement;

		/// <summary>
		/// The main element of the control, created on first use.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement || this.controlElement.Disposed )
					this.controlElement = new ActivityIndicatorControlUIElement( this, this );

				return this.controlElement;
			}
		}

		/// <summary>
		/// The control's role in the style library (the indicator's border and colors resolve through it).
		/// </summary>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
			return new Infragistics.Win.AppStyling.UltraControlRole( this, "UltraActivityIndicator" );
		}

		/// <summary>
		/// The text the control displays over the marquee.
		/// </summary>
		internal string TextResolved
		{
			get { return this.Text; }
		}

		/// <summary>
		/// Whether the marquee moves (the control's indicator info is animated by the activity
		/// indicator manager's timer).
		/// </summary>
		[DefaultValue( false )]
		public bool AnimationEnabled
		{
			get { return ( (ActivityIndicatorControlUIElement)this.ControlUIElement ).ActivityIndicatorInfo.Enabled; }
			set { ( (ActivityIndicatorControlUIElement)this.ControlUIElement ).ActivityIndicatorInfo.Enabled = value; }
		}

		/// <summary>
		/// Redraws the control with its new text.
		/// </summary>
		protected override void OnTextChanged( EventArgs e )
		{
			base.OnTextChanged( e );

			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements();
		}
	}
}
