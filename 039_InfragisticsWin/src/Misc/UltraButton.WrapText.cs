using System.ComponentModel;

namespace Infragistics.Win.Misc
{
	public partial class UltraButton
	{
		private bool wrapText = true;

		/// <summary>Whether the caption wraps onto more lines when it is wider than the button.</summary>
		[DefaultValue( true )]
		public bool WrapText
		{
			get { return this.wrapText; }
			set
			{
				if ( this.wrapText == value )
					return;
				this.wrapText = value;
				this.Invalidate();
			}
		}
	}
}
