using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win
{
	/// <summary>
	/// Represents an individual tab item in a theme.
	/// </summary>
	public class ThemedTab : ThemeItemBase
	{
		internal ThemedTab() : base( "TAB" ) { }

		/// <summary>
		/// Draws the tab control pane background.
		/// </summary>
		/// <param name="drawParams">A reference to the parameter object indicating from where and to what the painting should be done.</param>
		/// <param name="rect">The bounds for the drawing.</param>
		/// <param name="clipRect">The clipping rectangle for drawing.</param>
		/// <returns>False if the background for the specified position doesn't exist.</returns>
		public bool DrawTabPane( ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			int partId = (int)TABP.PANE;
			int stateId = 0;

			bool reverseHdc = drawParams.RightToLeft;

			// Mirroring must be ended in the finally block so a failed draw does not leave later
			// painting reversed.
			if ( reverseHdc )
				drawParams.BeginMirroringThemes();

			try
			{
				return this.DrawThemeBackground( ref drawParams, partId, stateId, rect, clipRect );
			}
			finally
			{
				if ( reverseHdc )
					drawParams.EndMirroringThemes();
			}
		}

		/// <summary>
		/// Draws the tab control body background.
		/// </summary>
		/// <param name="drawParams">A reference to the parameter object indicating from where and to what the painting should be done.</param>
		/// <param name="rect">The bounds for the drawing.</param>
		/// <param name="clipRect">The clipping rectangle for drawing.</param>
		/// <returns>False if the background for the specified position doesn't exist.</returns>
		public bool DrawTabBody( ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			int partId = (int)TABP.BODY;
			int stateId = 0;

			return this.DrawThemeBackground( ref drawParams, partId, stateId, rect, clipRect );
		}

		/// <summary>
		/// Draws the tab item section backround.
		/// </summary>
		/// <param name="leftEdge">True if the item is the first in its row.</param>
		/// <param name="rightEdge">True if the item is the last in its row.</param>
		/// <param name="focused">True if the tab has keyboard focus.</param>
		/// <param name="selected">True if the tab is selected.</param>
		/// <param name="tabState">The state of the tab.</param>
		/// <param name="drawParams">A reference to the parameter object indicating from where and to what the painting should be done.</param>
		/// <param name="rect">The bounds for the drawing.</param>
		/// <param name="clipRect">The clipping rectangle for drawing.</param>
		/// <returns>False if the background for the specified position doesn't exist.</returns>
		public bool DrawTabItem( bool leftEdge, bool rightEdge, bool focused, bool selected, UIElementButtonState tabState, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			return this.DrawTabItem( leftEdge, rightEdge, focused, selected, tabState, ref drawParams, rect, clipRect, TabLocation.Top );
		}

		/// <summary>
		/// Draws the tab item section backround.
		/// </summary>
		/// <param name="leftEdge">True if the item is the first in its row.</param>
		/// <param name="rightEdge">True if the item is the last in its row.</param>
		/// <param name="focused">True if the tab has keyboard focus.</param>
		/// <param name="selected">True if the tab is selected.</param>
		/// <param name="tabState">The state of the tab.</param>
		/// <param name="drawParams">A reference to the parameter object indicating from where and to what the painting should be done.</param>
		/// <param name="rect">The bounds for the drawing.</param>
		/// <param name="clipRect">The clipping rectangle for drawing.</param>
		/// <param name="tabLocation">The loaction of the tab.</param>
		/// <returns>False if the background for the specified position doesn't exist.</returns>
		public bool DrawTabItem( bool leftEdge, bool rightEdge, bool focused, bool selected, UIElementButtonState tabState, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, TabLocation tabLocation )
		{
			int partId;

			// A tab that is alone in its row is both first and last and uses the part with both
			// edges.
			if ( leftEdge && rightEdge )
				partId = (int)TABP.TABITEMBOTHEDGE;
			else if ( leftEdge )
				partId = (int)TABP.TABITEMLEFTEDGE;
			else if ( rightEdge )
				partId = (int)TABP.TABITEMRIGHTEDGE;
			else
				partId = (int)TABP.TABITEM;

			int stateId = 0;

			// Order sets precedence: focus wins over selection, and selection over disabled and
			// hover, so a focused disabled tab still draws as focused.
			if ( focused )
				stateId = (int)TIS.FOCUSED;
			else if ( selected )
				stateId = (int)TIS.SELECTED;
			else if ( ( tabState & UIElementButtonState.Inactive ) == UIElementButtonState.Inactive )
				stateId = (int)TIS.DISABLED;
			else if ( ( tabState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver )
				stateId = (int)TIS.HOT;
			else
				stateId = (int)TIS.NORMAL;

			bool reverseHdc = drawParams.RightToLeft;

			// Top tabs are drawn directly; only other sides go through the rotated bitmap.
			if ( tabLocation == TabLocation.Top )
			{
				if ( reverseHdc )
					drawParams.BeginMirroringThemes();

				try
				{
					return this.DrawThemeBackground( ref drawParams, partId, stateId, rect, clipRect );
				}
				finally
				{
					if ( reverseHdc )
						drawParams.EndMirroringThemes();
				}
			}
			else
			{
				// rotate item
				Rectangle regionRect = new Rectangle( Point.Empty, rect.Size );
				RotateFlipType flipType;

				switch ( tabLocation )
				{
					case TabLocation.Left:
						// Rotate the temporary region rect first, around top left.
						regionRect = new Rectangle( 0, 0, rect.Height, rect.Width );
						// Right-to-left swaps the flip so the mirrored layout keeps the tab's open
						// edge toward the body.
						flipType = reverseHdc ? RotateFlipType.Rotate90FlipNone : RotateFlipType.Rotate90FlipX;
						break;

					case TabLocation.Right:
						// Rotate the temporary region rect first, around top left.
						regionRect = new Rectangle( 0, 0, rect.Height, rect.Width );
						// The opposite pairing to the left case, so left and right tabs stay
						// mirror images of each other.
						flipType = reverseHdc ? RotateFlipType.Rotate90FlipX : RotateFlipType.Rotate90FlipNone;
						break;

					default:
						// Bottom tabs flip vertically; with right-to-left a 180 rotation adds the
						// horizontal mirror in the same step.
						flipType = reverseHdc ? RotateFlipType.Rotate180FlipNone : RotateFlipType.RotateNoneFlipY;
						break;
				}

				Bitmap bitmap = null;

				Graphics g = null;

				try
				{
					bitmap = new Bitmap( regionRect.Width, regionRect.Height );

					g = Graphics.FromImage( bitmap );

					// draw the themed element into our temporary bitmap without the rotation matrix.
					if ( false == this.DrawThemeBackground( g, partId, stateId, regionRect, regionRect ) )
						return false;

					// The theme part is always drawn in its top-tab form; this turns it to face
					// the real side, e.g. a 20x80 left tab is drawn as 80x20 and rotated back to
					// 20x80.
					bitmap.RotateFlip( flipType );

					// Must run before the offsets below so rect and clipRect share the same
					// coordinate space.
					drawParams.AdjustForDrawing( ref rect );

					// limit the target rect to the clip rect
					Rectangle visibleRect = rect;
					// An empty intersection gives a zero-size target, so nothing is drawn but true
					// is still returned.
					visibleRect.Intersect( clipRect );

					// draw the bitmap to the graphics
					drawParams.Graphics.DrawImage( bitmap, visibleRect, visibleRect.X - rect.X, visibleRect.Y - rect.Y, visibleRect.Width, visibleRect.Height, GraphicsUnit.Pixel );

					return true;
				}
				catch
				{
					return false;
				}
				finally
				{
					// The Graphics is disposed before the bitmap it was created from.
					if ( g != null )
						g.Dispose();

					if ( bitmap != null )
						bitmap.Dispose();
				}
			}
		}
	}
}
