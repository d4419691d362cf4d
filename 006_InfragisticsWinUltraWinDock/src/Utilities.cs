using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The dock manager's own helpers. Its code names this class as "Utilities" (the core
	/// <see cref="Infragistics.Win.Utilities"/> is named in full), so the core helpers it calls are
	/// passed on from here.
	/// </summary>
	internal class Utilities
	{
		/// <summary>
		/// What of the tab managers' layout a property change makes stale.
		/// </summary>
		internal enum TabManagerChangeType
		{
			/// <summary>Nothing.</summary>
			None = 0,
			/// <summary>Only the drawing.</summary>
			Invalidate = 1,
			/// <summary>The sizes of the tabs.</summary>
			AllMetrics = 2,
		}

		/// <summary>
		/// An appearance or a text changes what the tabs measure; other properties only how they draw.
		/// </summary>
		internal static TabManagerChangeType GetTabChangeType( PropertyIds propId )
		{
			switch ( propId )
			{
				case PropertyIds.Appearance:
				case PropertyIds.Text:
				case PropertyIds.Closed:
				case PropertyIds.Pinned:
					return TabManagerChangeType.AllMetrics;
				default:
					return TabManagerChangeType.Invalidate;
			}
		}

		/// <summary>True only on the first version of the runtime; never here.</summary>
		internal static bool IsClr1
		{
			get { return Environment.Version.Major < 2; }
		}

		/// <summary>
		/// Sizes the dialog buttons to fit the widest of their texts (at least their designed size)
		/// and lines them up from the right edge of the last one, keeping their row.
		/// </summary>
		internal static void PositionDialogButtons( string sizeResourceName, Button[] buttons )
		{
			if ( null == buttons || buttons.Length == 0 )
				return;

			int width = 0;
			int height = 0;
			foreach ( Button button in buttons )
			{
				Size textSize = TextRenderer.MeasureText( button.Text, button.Font );
				width = Math.Max( width, Math.Max( button.Width, textSize.Width + 16 ) );
				height = Math.Max( height, button.Height );
			}

			Button last = buttons[buttons.Length - 1];
			int right = last.Right;
			const int spacing = 6;

			for ( int i = buttons.Length - 1; i >= 0; i-- )
			{
				Button button = buttons[i];
				button.Size = new Size( width, height );
				button.Left = right - width;
				right = button.Left - spacing;
			}
		}

		internal static object GetWeakReferenceTarget( WeakReference weakRef )
		{
			return Infragistics.Win.Utilities.GetWeakReferenceTarget( weakRef );
		}

		internal static Control GetParent( Control control )
		{
			return Infragistics.Win.Utilities.GetParent( control );
		}

		internal static void SetActiveControl( IContainerControl container, Control activeControl )
		{
			Infragistics.Win.Utilities.SetActiveControl( container, activeControl );
		}

		internal static bool FocusControl( Control control )
		{
			return Infragistics.Win.Utilities.FocusControl( control );
		}

		internal static void DrawControlToBitmap( Control control, Bitmap bitmap, Rectangle targetBounds )
		{
			Infragistics.Win.Utilities.DrawControlToBitmap( control, bitmap, targetBounds );
		}

		/// <summary>
		/// An image shipped with the dock manager (under Infragistics.Win.UltraWinDock.Graphics); a
		/// small blank image stands in when the resource is not there.
		/// </summary>
		internal static Image CreateImageFromResource( string resourceName )
		{
			System.IO.Stream stream = typeof( Utilities ).Assembly.GetManifestResourceStream( typeof( Utilities ), resourceName );
			if ( null != stream )
				return Image.FromStream( stream );

			return new Bitmap( 16, 16 );
		}

		/// <summary>The offset of a form's client area from its top left corner (its border and caption).</summary>
		internal static Point GetClientAreaOffset( Form form )
		{
			Point clientOrigin = form.PointToScreen( Point.Empty );
			return new Point( clientOrigin.X - form.Left, clientOrigin.Y - form.Top );
		}
	}
}
