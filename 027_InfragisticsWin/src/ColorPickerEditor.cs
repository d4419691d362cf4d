using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// A text editor for colours: its text is the colour's name (or its red, green, blue values), and its
	/// drop-down is a palette of colour swatches (the standard colours, then the CustomColors) from which a
	/// click picks the value. An empty text is no colour when AllowEmpty, else the DefaultColor.
	/// </summary>
	public class ColorPickerEditor : EditorWithText
	{
		/// <summary>The standard colours of the palette, eight a row.</summary>
		internal static readonly Color[] PaletteColors = new Color[]
		{
			Color.Black, Color.Brown, Color.Olive, Color.DarkGreen, Color.Teal, Color.Navy, Color.Indigo, Color.DimGray,
			Color.DarkRed, Color.Orange, Color.OliveDrab, Color.Green, Color.DarkCyan, Color.Blue, Color.SlateBlue, Color.Gray,
			Color.Red, Color.SandyBrown, Color.YellowGreen, Color.SeaGreen, Color.MediumTurquoise, Color.RoyalBlue, Color.Purple, Color.DarkGray,
			Color.Magenta, Color.Gold, Color.Yellow, Color.Lime, Color.Cyan, Color.DeepSkyBlue, Color.Plum, Color.Silver,
			Color.Pink, Color.Tan, Color.LightYellow, Color.LightGreen, Color.LightCyan, Color.LightSkyBlue, Color.Lavender, Color.White,
		};

		private bool allowEmpty = true;
		private Color defaultColor = SystemColors.Control;
		private CustomColor[] customColors = new CustomColor[ 0 ];
		private ColorPaletteDropDown palette;

		/// <summary>Creates a colour editor with no default owner.</summary>
		public ColorPickerEditor()
		{
		}

		/// <summary>Creates a colour editor whose owner, where none is given, is defaultOwner.</summary>
		public ColorPickerEditor( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner )
		{
		}

		/// <summary>Whether an empty text is taken (as no colour).</summary>
		public bool AllowEmpty
		{
			get { return this.allowEmpty; }
			set { this.allowEmpty = value; }
		}

		/// <summary>The colour an empty text stands for when AllowEmpty is false.</summary>
		public Color DefaultColor
		{
			get { return this.defaultColor; }
			set { this.defaultColor = value; }
		}

		/// <summary>The application's colours, offered after the standard ones.</summary>
		public CustomColor[] CustomColors
		{
			get { return this.customColors; }
			set { this.customColors = null != value ? value : new CustomColor[ 0 ]; }
		}

		/// <summary>Whether the palette is open.</summary>
		public bool IsDroppedDown
		{
			get { return null != this.palette; }
		}

		/// <summary>The colours of the palette: the standard ones, then the custom ones.</summary>
		internal List<Color> GetPaletteColors()
		{
			List<Color> colors = new List<Color>( PaletteColors );
			foreach ( CustomColor custom in this.customColors )
			{
				if ( null != custom )
					colors.Add( custom.Color );
			}
			return colors;
		}

		/// <summary>The text a colour is shown with: a custom colour's name, a known colour's name, else its red, green, blue values.</summary>
		internal string GetColorText( Color color )
		{
			foreach ( CustomColor custom in this.customColors )
			{
				if ( null != custom && custom.Color.ToArgb() == color.ToArgb() && !string.IsNullOrEmpty( custom.Name ) )
					return custom.Name;
			}
			return TypeDescriptor.GetConverter( typeof( Color ) ).ConvertToString( null, System.Globalization.CultureInfo.InvariantCulture, color );
		}

		// The typed text as a colour; false when it names none.
		private bool TryParseEditText( out Color color )
		{
			color = Color.Empty;
			string text = this.CurrentEditText.Trim();
			foreach ( CustomColor custom in this.customColors )
			{
				if ( null != custom && string.Equals( custom.Name, text, StringComparison.CurrentCultureIgnoreCase ) )
				{
					color = custom.Color;
					return true;
				}
			}

			try
			{
				color = (Color)TypeDescriptor.GetConverter( typeof( Color ) ).ConvertFromString( null, System.Globalization.CultureInfo.InvariantCulture, text );
				return !color.IsEmpty && ( color.IsKnownColor || color.A != 0 || text.IndexOf( ',' ) >= 0 );
			}
			catch ( Exception )
			{
				return false;
			}
		}

		/// <summary>Makes the colour the value being edited and closes the palette.</summary>
		internal void PickColor( Color color )
		{
			this.SetEditorValueInternal( color );
			this.CloseUp();
		}

		#region EditorWithText

		/// <summary>Whether the text names a colour (or is empty and AllowEmpty).</summary>
		public override bool IsValid
		{
			get
			{
				if ( !this.IsInEditMode )
					return false;
				if ( this.CurrentEditText.Trim().Length == 0 )
					return this.allowEmpty;

				Color color;
				return this.TryParseEditText( out color );
			}
		}

		/// <summary>The colour typed; DBNull (AllowEmpty) or the DefaultColor for an empty text; the text when it names no colour.</summary>
		protected override object GetEditorValue()
		{
			if ( !this.IsInEditMode )
				return null;
			if ( this.CurrentEditText.Trim().Length == 0 )
				return this.allowEmpty ? (object)DBNull.Value : this.defaultColor;

			Color color;
			return this.TryParseEditText( out color ) ? (object)color : this.CurrentEditText;
		}

		/// <summary>A colour is shown by its text.</summary>
		protected override string GetValueText( object value, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return value is Color ? this.GetColorText( (Color)value ) : base.GetValueText( value, owner, ownerContext );
		}

		/// <summary>Shows a colour by its text.</summary>
		public override void SetEditorValueInternal( object newVal )
		{
			if ( newVal is Color )
				newVal = ( (Color)newVal ).IsEmpty ? string.Empty : this.GetColorText( (Color)newVal );
			else if ( newVal == DBNull.Value )
				newVal = string.Empty;

			base.SetEditorValueInternal( newVal );
		}

		/// <summary>Colours, and values shown as text.</summary>
		public override bool CanEditType( Type type )
		{
			return type == null || type == typeof( Color ) || type == typeof( string ) || type == typeof( object );
		}

		/// <summary>A colour editor with this editor's settings for another default owner.</summary>
		public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
		{
			ColorPickerEditor editor = new ColorPickerEditor( defaultOwner );
			editor.InitializeFrom( this );
			editor.allowEmpty = this.allowEmpty;
			editor.defaultColor = this.defaultColor;
			editor.customColors = (CustomColor[])this.customColors.Clone();
			return editor;
		}

		/// <summary>Drops down the palette under the element being edited; returns whether it is dropped down.</summary>
		public override bool DropDown()
		{
			if ( !this.IsInEditMode )
				return false;
			if ( this.IsDroppedDown )
				return true;
			if ( this.RaiseBeforeDropDownEvent() )
				return false;

			EmbeddableUIElementBase element = this.ElementBeingEdited;
			Control control = element.Owner != null ? element.Owner.GetControl( element.OwnerContext ) : null;
			if ( null == control )
				return false;

			this.palette = new ColorPaletteDropDown( this );
			Rectangle rect = element.Rect;
			Point location = control.PointToScreen( new Point( rect.Left, rect.Bottom ) );
			DropDownManager.DropDown( control, this.palette, null, new EventHandler( this.OnPaletteClosed ), control.RectangleToScreen( rect ), this.palette.PreferredPaletteSize, location, false );
			this.RaiseAfterDropDownEvent();
			return true;
		}

		/// <summary>Closes the palette.</summary>
		public override void CloseUp()
		{
			ColorPaletteDropDown dropDown = this.palette;
			if ( null == dropDown )
				return;

			EmbeddableUIElementBase element = this.ElementBeingEdited;
			Control control = null != element && null != element.Owner ? element.Owner.GetControl( element.OwnerContext ) : null;
			if ( null != control && DropDownManager.GetCurrentDropDownControl( control ) == dropDown )
				DropDownManager.CloseDropDown( control );
			else
				this.OnPaletteClosed( dropDown, EventArgs.Empty );
		}

		// The drop-down manager closed the palette (or CloseUp did).
		private void OnPaletteClosed( object sender, EventArgs e )
		{
			ColorPaletteDropDown dropDown = this.palette;
			if ( null == dropDown )
				return;

			this.palette = null;
			dropDown.Dispose();
			this.Focus();
			if ( null != this.ElementBeingEdited )
				this.ElementBeingEdited.DirtyChildElements();
			this.RaiseAfterCloseUpEvent();
		}

		/// <summary>Leaving edit mode closes the palette.</summary>
		protected override void OnBeforeExitEditMode( ref bool cancel, bool forceExit, bool applyChanges )
		{
			base.OnBeforeExitEditMode( ref cancel, forceExit, applyChanges );
			if ( !cancel )
				this.CloseUp();
		}

		#endregion EditorWithText
	}

	/// <summary>The palette a <see cref="ColorPickerEditor"/> drops down: a swatch for each colour; a click picks one.</summary>
	[ToolboxItem( false )]
	internal class ColorPaletteDropDown : UltraControlBase
	{
		internal const int Columns = 8;
		internal const int SwatchSize = 18;
		internal const int SwatchSpacing = 2;

		private readonly ColorPickerEditor editor;
		private ColorPaletteUIElement mainElement;

		internal ColorPaletteDropDown( ColorPickerEditor editor )
		{
			this.editor = editor;
			this.BackColor = SystemColors.Window;
		}

		internal ColorPickerEditor Editor
		{
			get { return this.editor; }
		}

		/// <summary>The size that shows every swatch.</summary>
		internal Size PreferredPaletteSize
		{
			get
			{
				int rows = ( this.editor.GetPaletteColors().Count + Columns - 1 ) / Columns;
				return new Size( Columns * ( SwatchSize + SwatchSpacing ) + SwatchSpacing + 2, rows * ( SwatchSize + SwatchSpacing ) + SwatchSpacing + 2 );
			}
		}

		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.mainElement )
					this.mainElement = new ColorPaletteUIElement( this );
				return this.mainElement;
			}
		}
	}

	/// <summary>The palette's main element: its swatches in rows inside a border.</summary>
	internal class ColorPaletteUIElement : ControlUIElementBase
	{
		internal ColorPaletteUIElement( ColorPaletteDropDown palette ) : base( palette, palette )
		{
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			ColorPaletteDropDown palette = (ColorPaletteDropDown)this.Control;
			Rectangle rect = this.RectInsideBorders;
			List<Color> colors = palette.Editor.GetPaletteColors();
			for ( int i = 0; i < colors.Count; i++ )
			{
				int column = i % ColorPaletteDropDown.Columns;
				int row = i / ColorPaletteDropDown.Columns;
				ColorSwatchUIElement swatch = new ColorSwatchUIElement( this, colors[ i ] );
				swatch.Rect = new Rectangle(
					rect.X + ColorPaletteDropDown.SwatchSpacing + column * ( ColorPaletteDropDown.SwatchSize + ColorPaletteDropDown.SwatchSpacing ),
					rect.Y + ColorPaletteDropDown.SwatchSpacing + row * ( ColorPaletteDropDown.SwatchSize + ColorPaletteDropDown.SwatchSpacing ),
					ColorPaletteDropDown.SwatchSize, ColorPaletteDropDown.SwatchSize );
				this.ChildElements.Add( swatch );
			}
		}
	}

	/// <summary>A colour of the palette: a square of the colour; a click picks it.</summary>
	internal class ColorSwatchUIElement : UIElement
	{
		private readonly Color color;

		internal ColorSwatchUIElement( UIElement parent, Color color ) : base( parent )
		{
			this.color = color;
		}

		internal Color Color
		{
			get { return this.color; }
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			using ( Brush brush = new SolidBrush( this.color ) )
				drawParams.Graphics.FillRectangle( brush, rect );
			drawParams.Graphics.DrawRectangle( SystemPens.ControlDark, rect.X, rect.Y, rect.Width - 1, rect.Height - 1 );
		}

		protected internal override void OnClick()
		{
			( (ColorPaletteDropDown)this.Control ).Editor.PickColor( this.color );
		}
	}
}
