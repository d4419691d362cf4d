using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>Handles <see cref="ValueList.DrawValueListItem"/>.</summary>
	public delegate void DrawValueListItemEventHandler( object sender, DrawValueListItemEventArgs e );

	/// <summary>
	/// The arguments of <see cref="ValueList.DrawValueListItem"/>, raised for each row of an owner-drawn value list's
	/// drop-down: the item, the graphics and bounds, its resolved look; clear DoDefaultDrawing to draw it yourself.
	/// </summary>
	public class DrawValueListItemEventArgs : EventArgs
	{
		private ValueListItem valueListItem;
		private DrawItemEventArgs drawItemEventArgs;
		private AppearanceData resolvedAppearance;
		private Rectangle textAndImageAreaBounds;
		private UIElementDrawParams drawParams;
		private bool doDefaultDrawing = true;

		/// <summary>Creates the arguments.</summary>
		public DrawValueListItemEventArgs( ValueListItem valueListItem, DrawItemEventArgs drawItemEventArgs, AppearanceData resolvedAppearance, Rectangle textAndImageAreaBounds, ref UIElementDrawParams drawParams )
		{
			this.valueListItem = valueListItem;
			this.drawItemEventArgs = drawItemEventArgs;
			this.resolvedAppearance = resolvedAppearance;
			this.textAndImageAreaBounds = textAndImageAreaBounds;
			this.drawParams = drawParams;
		}

		/// <summary>The item drawn.</summary>
		public ValueListItem ValueListItem { get { return this.valueListItem; } }

		/// <summary>The graphics, bounds, font and state (Selected when highlighted) of the row.</summary>
		public DrawItemEventArgs DrawItemEventArgs { get { return this.drawItemEventArgs; } }

		/// <summary>The row's resolved look.</summary>
		public AppearanceData ResolvedAppearance { get { return this.resolvedAppearance; } }

		/// <summary>The part of the row the image and text go in.</summary>
		public Rectangle TextAndImageAreaBounds { get { return this.textAndImageAreaBounds; } }

		/// <summary>The draw parameters of the row's element.</summary>
		public UIElementDrawParams DrawParams { get { return this.drawParams; } }

		/// <summary>Whether the list draws the row itself after the event (true by default).</summary>
		public bool DoDefaultDrawing
		{
			get { return this.doDefaultDrawing; }
			set { this.doDefaultDrawing = value; }
		}
	}
}
