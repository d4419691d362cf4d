using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinRadialMenu
{
	/// <summary>
	/// The centre of an open numeric tool's value arc: the tool's image and text, with its value
	/// (a <see cref="NumericToolValueUIElement"/>) below them. A click goes back to the tools.
	/// </summary>
	public class NumericToolImageAndTextUIElement : ImageAndTextUIElement
	{
		private RadialMenuNumericTool tool;

		internal NumericToolImageAndTextUIElement( UIElement parent, RadialMenuNumericTool tool ) : base( parent )
		{
			this.tool = tool;
		}

		internal RadialMenuNumericTool Tool
		{
			get { return this.tool; }
			set { this.tool = value; }
		}

		/// <summary>The numeric tool for its type, so the value element finds its tool.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( null != type && type.IsInstanceOfType( this.tool ) )
				return this.tool;

			return base.GetContext( type, checkParentElementContexts );
		}

		private RadialMenuUIElement MenuElement
		{
			get { return (RadialMenuUIElement)this.Parent; }
		}

		/// <summary>The inner circle only.</summary>
		public override bool Contains( Point point )
		{
			return this.MenuElement.DistanceFromCenter( point ) < this.MenuElement.InnerRadius;
		}

		/// <summary>The value element below the middle, as high as the value's text.</summary>
		protected override void PositionChildElements()
		{
			ArrayList oldElements = new ArrayList( this.ChildElements );
			this.ChildElements.Clear();

			this.Text = this.tool.Text;
			this.Image = this.tool.Image;

			NumericToolValueUIElement valueElement = (NumericToolValueUIElement)UIElement.ExtractExistingElement( oldElements, typeof( NumericToolValueUIElement ), true );
			if ( null == valueElement )
				valueElement = new NumericToolValueUIElement( this, string.Empty );
			valueElement.Text = this.tool.Value.ToString();

			// The element is a child already, so it can resolve its appearance through the tool.
			this.ChildElements.Add( valueElement );
			SizeF textSize = valueElement.CalculateTextSize();
			Rectangle rect = this.Rect;
			int height = (int)Math.Ceiling( textSize.Height );
			valueElement.Rect = new Rectangle( rect.X, rect.Y + rect.Height / 2, rect.Width, Math.Min( height, rect.Height / 2 ) );

			foreach ( UIElement element in oldElements )
				element.Dispose();
		}

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			RadialMenuCenterUIElement.DrawCenter( ref drawParams, this.Rect, this.IsMouseOver );
		}

		/// <summary>The image and text in the upper half, above the value.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			Point middle = new Point( rect.X + rect.Width / 2, rect.Y + rect.Height / 4 + 2 );
			RadialMenuUIElement.DrawImageAndText( ref drawParams, this.Image, this.Text, middle, rect.Width - 4 );
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			return e.Button == MouseButtons.Left;
		}

		protected override void OnMouseEnter()
		{
			this.Invalidate();
		}

		protected override void OnMouseLeave()
		{
			this.Invalidate();
		}

		protected internal override void OnClick()
		{
			this.MenuElement.RadialMenu.OnCenterClicked();
		}
	}
}
