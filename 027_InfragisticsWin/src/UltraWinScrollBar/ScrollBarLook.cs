namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// The look of a scroll bar, shared by the scroll bars of a control and handed to each
	/// <see cref="ScrollBarInfo"/>.
	/// </summary>
	public class ScrollBarLook
	{
		private AppearancesCollection appearances;

		/// <summary>A look with no appearances collection.</summary>
		public ScrollBarLook()
		{
		}

		/// <summary>A look whose appearances may come from the control's appearances collection.</summary>
		public ScrollBarLook( AppearancesCollection appearances )
		{
			this.appearances = appearances;
		}

		/// <summary>The appearances collection the look's appearances may come from; null when none was given.</summary>
		public AppearancesCollection Appearances
		{
			get { return this.appearances; }
		}

		/// <summary>The width of a vertical scroll bar drawn with the look: the system's scroll bar width.</summary>
		public static int GetVerticalScrollBarWidthResolved( System.Windows.Forms.Control control, ScrollBarLook scrollBarLook, Infragistics.Win.AppStyling.ComponentRole componentRole )
		{
			return System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
		}
	}
}
