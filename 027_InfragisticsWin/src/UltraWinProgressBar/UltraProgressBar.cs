using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>
	/// A progress bar: the part of the bar from <see cref="Minimum"/> to <see cref="Value"/> is filled, and
	/// the text is drawn over it with its tokens replaced: [Formatted] by the percentage done ("42%"),
	/// [Value], [Minimum] and [Maximum] by those numbers.
	/// </summary>
	[LicenseProvider( typeof( UltraLicenseProvider ) ), UltraLicense( "UltraProgressBar" )]
	[DefaultProperty( "Value" ), DefaultEvent( "ValueChanged" )]
	[Designer( typeof( UltraProgressBarDesigner ) )]
	public class UltraProgressBar : UltraControlBase, IUltraLicensedComponent, ISupportInitialize
	{
		private UltraLicense license;
		private ProgressBarUIElement controlElement;
		private int minimum;
		private int maximum = 100;
		private int value;
		private Color fillColor = SystemColors.Highlight;

		/// <summary>Raised when the value changed.</summary>
		public event EventHandler ValueChanged;

		/// <summary>Creates a progress bar from 0 to 100.</summary>
		public UltraProgressBar()
		{
			try
			{
				// A missing license file is tolerated, leaving the license null.
				this.license = LicenseManager.Validate( this.GetType(), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			this.Size = new Size( 150, 23 );
		}

		UltraLicense IUltraLicensedComponent.License { get { return this.license; } }

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new ProgressBarUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>The value of an empty bar.</summary>
		public int Minimum
		{
			get { return this.minimum; }
			set
			{
				this.minimum = value;
				if ( this.maximum < value )
					this.maximum = value;
				this.Value = Math.Max( value, this.value );
				this.Invalidate();
			}
		}

		/// <summary>The value of a full bar.</summary>
		public int Maximum
		{
			get { return this.maximum; }
			set
			{
				this.maximum = value;
				if ( this.minimum > value )
					this.minimum = value;
				this.Value = Math.Min( value, this.value );
				this.Invalidate();
			}
		}

		/// <summary>The progress: between Minimum and Maximum, else ArgumentOutOfRangeException is thrown.</summary>
		public int Value
		{
			get { return this.value; }
			set
			{
				if ( value < this.minimum || value > this.maximum )
					throw new ArgumentOutOfRangeException( "Value", value, "The value must be between Minimum and Maximum." );

				if ( value == this.value )
					return;

				this.value = value;
				this.Invalidate();
				if ( null != this.ValueChanged )
					this.ValueChanged( this, EventArgs.Empty );
			}
		}

		/// <summary>The colour of the filled part.</summary>
		public Color FillColor
		{
			get { return this.fillColor; }
			set
			{
				this.fillColor = value;
				this.Invalidate();
			}
		}

		/// <summary>The part done, from 0 to 100.</summary>
		[Browsable( false )]
		public int Percent
		{
			get { return this.maximum == this.minimum ? 100 : (int)( 100L * ( this.value - this.minimum ) / ( this.maximum - this.minimum ) ); }
		}

		/// <summary>The text drawn: Text with its tokens replaced.</summary>
		[Browsable( false )]
		public string DisplayText
		{
			get
			{
				string text = this.Text ?? string.Empty;
				return text.Replace( "[Formatted]", this.Percent.ToString( CultureInfo.CurrentCulture ) + "%" )
					.Replace( "[Value]", this.value.ToString( CultureInfo.CurrentCulture ) )
					.Replace( "[Minimum]", this.minimum.ToString( CultureInfo.CurrentCulture ) )
					.Replace( "[Maximum]", this.maximum.ToString( CultureInfo.CurrentCulture ) );
			}
		}

		/// <summary>The text changed: the bar is drawn again.</summary>
		protected override void OnTextChanged( EventArgs e )
		{
			this.Invalidate();
			base.OnTextChanged( e );
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		/// <summary>The element of a progress bar: a sunken box, its filled part and the display text.</summary>
		internal class ProgressBarUIElement : ControlUIElementBase
		{
			internal ProgressBarUIElement( UltraProgressBar progressBar )
				: base( progressBar, progressBar )
			{
			}

			private UltraProgressBar ProgressBar { get { return (UltraProgressBar)this.Control; } }

			public override UIElementBorderStyle BorderStyle
			{
				get { return UIElementBorderStyle.Inset; }
			}

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && appearance.BackColor.IsEmpty )
				{
					appearance.BackColor = this.Control.BackColor;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
			}

			protected override void DrawForeground( ref UIElementDrawParams drawParams )
			{
				UltraProgressBar progressBar = this.ProgressBar;
				Rectangle rect = this.RectInsideBorders;
				Rectangle fill = new Rectangle( rect.X, rect.Y, rect.Width * progressBar.Percent / 100, rect.Height );
				using ( SolidBrush brush = new SolidBrush( progressBar.FillColor ) )
					drawParams.Graphics.FillRectangle( brush, fill );

				TextRenderer.DrawText( drawParams.Graphics, progressBar.DisplayText, progressBar.Font, rect, progressBar.ForeColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine );
			}
		}
	}
}
