using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// Provides data for the <see cref="Infragistics.Win.UltraWinSpellChecker.UltraSpellCheckerDocumentControl.Scrolled"/> event.
	/// </summary>
	public class ScrolledEventArgs : EventArgs
	{
		private bool isScrollEnd;
		private Orientation scrollOrientation;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="scrollOrientation">Orientation scrolled.</param>
		/// <param name="isScrollEnd">Scroll End flag.</param>
		public ScrolledEventArgs ( Orientation scrollOrientation , bool isScrollEnd )
		{
			// Values are fixed at construction; handlers can only read them through the get-only
			// properties.
			this.scrollOrientation = scrollOrientation;
			this.isScrollEnd = isScrollEnd;
		}

		/// <summary>
		/// Indicates whether scroll has reached the end.
		/// </summary>
		public bool IsScrollEnd
		{
			// True when the scroll notification marks the end of a scroll operation rather than an
			// intermediate step.
			get
			{
				return this.isScrollEnd;
			}
		}
		
		/// <summary>
		/// Identifies scrolled orientation. 
		/// </summary>
		public Orientation ScrollOrientation
		{
			get
			{
				return this.scrollOrientation;
			}
		}
	}
}
