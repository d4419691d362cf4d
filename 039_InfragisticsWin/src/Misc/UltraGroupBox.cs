using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A container with a header text at the top and a border in its <see cref="BorderStyle"/>;
	/// its children are laid out in the content area below the header, inside the border and the
	/// <see cref="ContentPadding"/>. The header draws with <see cref="HeaderAppearance"/> and the
	/// content area with <see cref="ContentAreaAppearance"/>, each over <see cref="Appearance"/>.
	/// </summary>
	[ToolboxItem( true )]
	public class UltraGroupBox : UltraControlBase, ISupportInitialize
	{
		private GroupBoxUIElement controlElement;
		private AppearanceHolder appearanceHolder;
		private AppearanceHolder headerAppearanceHolder;
		private AppearanceHolder contentAreaAppearanceHolder;
		private GroupBoxBorderStyle borderStyle = GroupBoxBorderStyle.Default;
		private GroupBoxPadding contentPadding;
		private bool initializing;

		/// <summary>Creates a group box.</summary>
		public UltraGroupBox()
		{
			this.SetStyle( ControlStyles.Selectable, false );
			this.SetStyle( ControlStyles.ContainerControl, true );
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			this.TabStop = false;
			this.contentPadding = new GroupBoxPadding( this );
		}

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = this.CreateGroupBoxUIElement();
				return this.controlElement;
			}
		}

		/// <summary>Makes the root element; a derived group box adds its own elements to it.</summary>
		internal virtual GroupBoxUIElement CreateGroupBoxUIElement()
		{
			return new GroupBoxUIElement( this );
		}

		#region Properties

		/// <summary>The look of the whole group box.</summary>
		public AppearanceBase Appearance
		{
			get { return UltraLabel.GetHolder( ref this.appearanceHolder, this ).Appearance; }
			set { UltraLabel.GetHolder( ref this.appearanceHolder, this ).Appearance = value; this.Invalidate(); }
		}

		/// <summary>The look of the header, over <see cref="Appearance"/>.</summary>
		public AppearanceBase HeaderAppearance
		{
			get { return UltraLabel.GetHolder( ref this.headerAppearanceHolder, this ).Appearance; }
			set { UltraLabel.GetHolder( ref this.headerAppearanceHolder, this ).Appearance = value; this.Invalidate(); }
		}

		/// <summary>The look of the content area, over <see cref="Appearance"/>.</summary>
		public AppearanceBase ContentAreaAppearance
		{
			get { return UltraLabel.GetHolder( ref this.contentAreaAppearanceHolder, this ).Appearance; }
			set { UltraLabel.GetHolder( ref this.contentAreaAppearanceHolder, this ).Appearance = value; this.Invalidate(); }
		}

		/// <summary>The border drawn.</summary>
		[DefaultValue( GroupBoxBorderStyle.Default )]
		public GroupBoxBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				this.borderStyle = value;
				this.OnContentAreaChanged();
			}
		}

		/// <summary>The space between the border and the children.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public GroupBoxPadding ContentPadding
		{
			get { return this.contentPadding; }
		}

		internal GroupBoxBorderStyle BorderStyleResolved
		{
			get { return this.borderStyle == GroupBoxBorderStyle.Default ? GroupBoxBorderStyle.RectangleSolid : this.borderStyle; }
		}

		internal bool HasAppearance { get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; } }
		internal bool HasHeaderAppearance { get { return null != this.headerAppearanceHolder && this.headerAppearanceHolder.HasAppearance; } }
		internal bool HasContentAreaAppearance { get { return null != this.contentAreaAppearanceHolder && this.contentAreaAppearanceHolder.HasAppearance; } }

		#endregion Properties

		#region Layout

		/// <summary>The height of the header: the header font's height and a margin.</summary>
		internal int HeaderHeight
		{
			get
			{
				Font font = this.Font;
				if ( this.HasHeaderAppearance && this.HeaderAppearance.HasFontData )
				{
					AppearanceData data = new AppearanceData();
					AppearancePropFlags flags = AppearancePropFlags.FontData;
					this.HeaderAppearance.MergeData( ref data, ref flags );
					using ( Font headerFont = data.CreateFont( font ) )
						return headerFont.Height + 4;
				}
				return font.Height + 4;
			}
		}

		/// <summary>The rectangle the border is drawn on: below the middle of the header.</summary>
		internal Rectangle BorderRect
		{
			get
			{
				Rectangle rect = this.ClientRectangle;
				int top = string.IsNullOrEmpty( this.Text ) ? 0 : this.HeaderHeight / 2;
				return Rectangle.FromLTRB( rect.Left, rect.Top + top, rect.Right, rect.Bottom );
			}
		}

		/// <summary>The content area: below the header and inside the border.</summary>
		internal Rectangle ContentAreaRect
		{
			get
			{
				Rectangle rect = this.ClientRectangle;
				int border = this.BorderStyleResolved == GroupBoxBorderStyle.RectangleSolid ? 1 : 0;
				int top = string.IsNullOrEmpty( this.Text ) ? ( this.BorderStyleResolved == GroupBoxBorderStyle.None ? 0 : 1 ) : this.HeaderHeight;
				return Rectangle.FromLTRB( rect.Left + border, rect.Top + top, Math.Max( rect.Left + border, rect.Right - border ), Math.Max( rect.Top + top, rect.Bottom - border ) );
			}
		}

		/// <summary>The children are laid out in the content area less the content padding.</summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				Rectangle rect = this.ContentAreaRect;
				GroupBoxPadding p = this.contentPadding;
				return Rectangle.FromLTRB( rect.Left + p.Left, rect.Top + p.Top, Math.Max( rect.Left + p.Left, rect.Right - p.Right ), Math.Max( rect.Top + p.Top, rect.Bottom - p.Bottom ) );
			}
		}

		internal void OnContentAreaChanged()
		{
			if ( this.initializing )
				return;

			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements( false );
			this.PerformLayout();
			this.Invalidate();
		}

		protected override void OnTextChanged( EventArgs e )
		{
			base.OnTextChanged( e );
			this.OnContentAreaChanged();
		}

		protected override void OnFontChanged( EventArgs e )
		{
			base.OnFontChanged( e );
			this.OnContentAreaChanged();
		}

		/// <summary>Lays out the children on showing, as WinForms containers do: a layout held back
		/// between SuspendLayout and ResumeLayout(false) is done then.</summary>
		protected override void OnVisibleChanged( EventArgs e )
		{
			if ( this.Visible )
				this.PerformLayout();
			base.OnVisibleChanged( e );
		}

		protected override void OnEnabledChanged( EventArgs e )
		{
			base.OnEnabledChanged( e );
			this.Invalidate();
		}

		#endregion Layout

		#region ISupportInitialize

		/// <summary>Holds back layout until <see cref="EndInit"/>.</summary>
		public void BeginInit()
		{
			this.initializing = true;
		}

		/// <summary>Lays out the children with the settings made.</summary>
		public void EndInit()
		{
			this.initializing = false;
			this.OnContentAreaChanged();
		}

		#endregion ISupportInitialize

		#region Elements

		/// <summary>The root element: the group box's appearance, the border, the header and the content area.</summary>
		internal class GroupBoxUIElement : ControlUIElementBase
		{
			private HeaderUIElement header;
			private ContentAreaUIElement contentArea;

			internal GroupBoxUIElement( UltraGroupBox groupBox ) : base( groupBox, groupBox ) { }

			internal UltraGroupBox GroupBox
			{
				get { return (UltraGroupBox)this.Control; }
			}

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				if ( this.GroupBox.HasAppearance )
					this.GroupBox.Appearance.MergeData( ref appearance, ref requestedProps );

				base.InitAppearance( ref appearance, ref requestedProps );
			}

			protected override void PositionChildElements()
			{
				UltraGroupBox groupBox = this.GroupBox;
				this.ChildElements.Clear();

				if ( null == this.contentArea )
					this.contentArea = new ContentAreaUIElement( this );
				this.contentArea.Rect = groupBox.ContentAreaRect;
				this.ChildElements.Add( this.contentArea );

				if ( !string.IsNullOrEmpty( groupBox.Text ) )
				{
					if ( null == this.header )
						this.header = new HeaderUIElement( this );

					int width;
					using ( Font font = this.header.CreateHeaderFont() )
						width = TextRenderer.MeasureText( groupBox.Text, font ).Width + 6;

					Rectangle rect = this.Rect;
					this.header.Rect = new Rectangle( rect.Left + 6, rect.Top, Math.Min( width, Math.Max( 0, rect.Width - 12 ) ), groupBox.HeaderHeight );
					this.ChildElements.Add( this.header );
				}
			}

			protected override void DrawBorders( ref UIElementDrawParams drawParams )
			{
				Rectangle rect = this.GroupBox.BorderRect;
				switch ( this.GroupBox.BorderStyleResolved )
				{
					case GroupBoxBorderStyle.RectangleSolid:
						drawParams.DrawBorders( UIElementBorderStyle.Solid, Border3DSide.All, rect );
						break;
					case GroupBoxBorderStyle.HeaderSolid:
						drawParams.DrawBorders( UIElementBorderStyle.Solid, Border3DSide.Top, rect );
						break;
				}
			}
		}

		/// <summary>The header: its text with the header appearance; its back color hides the border under the text.</summary>
		private class HeaderUIElement : UIElement
		{
			internal HeaderUIElement( GroupBoxUIElement parent ) : base( parent ) { }

			private UltraGroupBox GroupBox
			{
				get { return (UltraGroupBox)this.Control; }
			}

			internal Font CreateHeaderFont()
			{
				AppearanceData data = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.FontData;
				this.InitAppearance( ref data, ref flags );
				return data.CreateFont( this.GroupBox.Font );
			}

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				if ( this.GroupBox.HasHeaderAppearance )
					this.GroupBox.HeaderAppearance.MergeData( ref appearance, ref requestedProps );

				base.InitAppearance( ref appearance, ref requestedProps );
			}

			protected override void DrawForeground( ref UIElementDrawParams drawParams )
			{
				AppearanceData app = drawParams.AppearanceData;
				HAlign hAlign = app.TextHAlign == HAlign.Default ? HAlign.Center : app.TextHAlign;
				VAlign vAlign = app.TextVAlign == VAlign.Default ? VAlign.Middle : app.TextVAlign;
				UltraLabel.DrawText( ref drawParams, this.GroupBox.Text, this.Rect, hAlign, vAlign, false, HotkeyPrefix.Show );
			}
		}

		/// <summary>The content area: the content area appearance over the group box's.</summary>
		private class ContentAreaUIElement : UIElement
		{
			internal ContentAreaUIElement( GroupBoxUIElement parent ) : base( parent ) { }

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				UltraGroupBox groupBox = (UltraGroupBox)this.Control;
				if ( groupBox.HasContentAreaAppearance )
					groupBox.ContentAreaAppearance.MergeData( ref appearance, ref requestedProps );

				base.InitAppearance( ref appearance, ref requestedProps );
			}
		}

		#endregion Elements
	}

	/// <summary>The space between a group box's border and its children, per side.</summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class GroupBoxPadding
	{
		private UltraGroupBox owner;
		private int left, top, right, bottom;

		internal GroupBoxPadding( UltraGroupBox owner )
		{
			this.owner = owner;
		}

		[DefaultValue( 0 )]
		public int Left { get { return this.left; } set { this.left = value; this.owner.OnContentAreaChanged(); } }

		[DefaultValue( 0 )]
		public int Top { get { return this.top; } set { this.top = value; this.owner.OnContentAreaChanged(); } }

		[DefaultValue( 0 )]
		public int Right { get { return this.right; } set { this.right = value; this.owner.OnContentAreaChanged(); } }

		[DefaultValue( 0 )]
		public int Bottom { get { return this.bottom; } set { this.bottom = value; this.owner.OnContentAreaChanged(); } }

		public override string ToString()
		{
			return string.Format( "{0}, {1}, {2}, {3}", this.left, this.top, this.right, this.bottom );
		}
	}
}
