using System.Drawing;

namespace Infragistics.Win
{
	// What the form manager's dock areas ask of their elements when Windows hit tests the frame.
	public abstract partial class UIElement
	{
		private const int HTCLIENT = 1;

		/// <summary>
		/// The deepest element at the point; with ignoreClipping, children that reach outside their
		/// parent are found there too.
		/// </summary>
		public UIElement ElementFromPoint( Point point, bool ignoreClipping )
		{
			if ( !ignoreClipping )
				return this.ElementFromPoint( point );

			this.VerifyChildElements( false );

			if ( null != this.childElementsCollection )
			{
				for ( int i = this.childElementsCollection.Count - 1; i >= 0; i-- )
				{
					UIElement found = this.childElementsCollection[i].ElementFromPoint( point, true );
					if ( null != found )
						return found;
				}
			}

			return this.Contains( point ) ? this : null;
		}

		/// <summary>
		/// The Win32 hit test code (HT...) of the point: the caption and border elements of a form
		/// give their own; any other element answers as its parent does, and the client area
		/// (HTCLIENT) at the top.
		/// </summary>
		public virtual int GetNonClientHitTestCode( Point point )
		{
			return null != this.parentElement ? this.parentElement.GetNonClientHitTestCode( point ) : HTCLIENT;
		}
	}
}
