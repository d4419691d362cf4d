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
		private GroupBoxViewStyle viewStyle = GroupBoxViewStyle.Default;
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
					this.controlElement = new GroupBoxUIElement( this );
				return this.controlElement;
			}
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

		/// <summary>The look of the borders; Default is Standard.</summary>
		[DefaultValue( GroupBoxViewStyle.Default )]
		public GroupBoxViewStyle ViewStyle
		{
			get { return this.viewStyle; }
			set
			{
				this.viewStyle = value;
				this.Invalidate();
			}
		}

		internal GroupBoxViewStyle ViewStyleResolved
		{
			get { return this.viewStyle == GroupBoxViewStyle.Default ? GroupBoxViewStyle.Standard : this.viewStyle; }
		}

		/// <summary>The back color (set by the designer's code).</summary>
		[Browsable( false )]
		public Color BackColorInternal
		{
			get { return this.BackColor; }
			set { this.BackColor = value; }
		}

		/// <summary>The border drawn: Default and RectangleSolid are the solid rectangle, RoundedSquare the rounded one.</summary>
		internal GroupBoxBorderStyle BorderStyleResolved
		{
			get
			{
				if ( this.borderStyle == GroupBoxBorderStyle.RoundedSquare || this.borderStyle == GroupBoxBorderStyle.Rounded3 || this.borderStyle == GroupBoxBorderStyle.Rounded4 || this.borderStyle == GroupBoxBorderStyle.RoundedControl )
					return GroupBoxBorderStyle.Rounded;

				return this.borderStyle == GroupBoxBorderStyle.Default || this.borderStyle == GroupBoxBorderStyle.RectangleSolid ? GroupBoxBorderStyle.RectangularSolid : this.borderStyle;
			}
		}

		internal bool BordersAreRectangular
		{
			get
			{
				switch ( this.BorderStyleResolved )
				{
					case GroupBoxBorderStyle.RectangularSolid:
					case GroupBoxBorderStyle.Rectangular3D:
					case GroupBoxBorderStyle.RectangularInset:
					case GroupBoxBorderStyle.RectangularRaised:
					case GroupBoxBorderStyle.RectangularDoubleSolid:
					case GroupBoxBorderStyle.Form:
						return true;
				}
				return false;
			}
		}

		internal bool BordersAreParallel
		{
			get
			{
				GroupBoxBorderStyle border = this.BorderStyleResolved;
				return border == GroupBoxBorderStyle.ParallelSolid || border == GroupBoxBorderStyle.ParallelDoubleSolid || border == GroupBoxBorderStyle.Parallel3D;
			}
		}

		internal bool BordersAreHeaderOnly
		{
			get
			{
				GroupBoxBorderStyle border = this.BorderStyleResolved;
				return border == GroupBoxBorderStyle.HeaderSolid || border == GroupBoxBorderStyle.HeaderDoubleSolid || border == GroupBoxBorderStyle.Header3D;
			}
		}

		/// <summary>The width of the border lines of the style.</summary>
		private int BorderThickness
		{
			get
			{
				switch ( this.BorderStyleResolved )
				{
					case GroupBoxBorderStyle.None:
						return 0;
					case GroupBoxBorderStyle.Rectangular3D:
					case GroupBoxBorderStyle.RectangularInset:
					case GroupBoxBorderStyle.RectangularRaised:
					case GroupBoxBorderStyle.Parallel3D:
					case GroupBoxBorderStyle.Header3D:
						return 2;
					case GroupBoxBorderStyle.RectangularDoubleSolid:
					case GroupBoxBorderStyle.ParallelDoubleSolid:
					case GroupBoxBorderStyle.HeaderDoubleSolid:
						return 3;
					default:
						return 1;
				}
			}
		}

		// The header sits on the top border (no other header position is offered).
		internal bool HeaderIsHorizontal { get { return true; } }
		internal bool HeaderIsOnTop { get { return true; } }
		internal bool HeaderIsOnLeft { get { return false; } }
		internal bool HeaderIsInsideBorder { get { return false; } }
		internal bool HeaderIsOutsideBorder { get { return false; } }

		/// <summary>The header draws no border of its own, so the border breaks around its caption.</summary>
		internal UIElementBorderStyle HeaderBorderStyleResolved
		{
			get { return UIElementBorderStyle.None; }
		}

		internal bool HasCaptionText
		{
			get { return !string.IsNullOrEmpty( this.Text ); }
		}

		/// <summary>True when the header shows an expansion indicator (an expandable box's).</summary>
		internal virtual bool ShowsExpansionIndicator
		{
			get { return false; }
		}

		/// <summary>The root element.</summary>
		internal GroupBoxUIElement UIElement
		{
			get { return (GroupBoxUIElement)this.ControlUIElement; }
		}

		/// <summary>The content area's look: its appearance over the group box's, with the view style's border colors.</summary>
		internal void ResolveContentAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.HasContentAreaAppearance )
				this.ContentAreaAppearance.MergeData( ref appearance, ref requestedProps );
			if ( this.HasAppearance )
				this.Appearance.MergeData( ref appearance, ref requestedProps );

			// The Standard style draws with the system's border color; the others with their own pens.
			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) && this.ViewStyleResolved == GroupBoxViewStyle.Standard )
			{
				appearance.BorderColor = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor3DBase ) )
			{
				appearance.BorderColor3DBase = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = this.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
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
				int top = this.HasCaptionText || this.ShowsExpansionIndicator ? this.HeaderHeight / 2 : 0;
				return Rectangle.FromLTRB( rect.Left, rect.Top + top, rect.Right, rect.Bottom );
			}
		}

		/// <summary>The content area: below the header and inside the border.</summary>
		internal Rectangle ContentAreaRect
		{
			get
			{
				Rectangle rect = this.ClientRectangle;
				int thickness = this.BorderThickness;
				bool allSides = this.BordersAreRectangular || this.BorderStyleResolved == GroupBoxBorderStyle.Rounded;
				int side = allSides ? thickness : 0;
				int bottom = allSides || this.BordersAreParallel ? thickness : 0;
				int top = this.HasCaptionText || this.ShowsExpansionIndicator ? Math.Max( this.HeaderHeight, this.BorderRect.Top - rect.Top + thickness ) : thickness;
				return Rectangle.FromLTRB( rect.Left + side, rect.Top + top, Math.Max( rect.Left + side, rect.Right - side ), Math.Max( rect.Top + top, rect.Bottom - bottom ) );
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

		/// <summary>The root element: the group box's appearance, the content area with its border, and the header.</summary>
		internal class GroupBoxUIElement : ControlUIElementBase
		{
			private GroupBoxHeaderUIElement header;
			private GroupBoxContentAreaUIElement contentArea;

			internal GroupBoxUIElement( UltraGroupBox groupBox ) : base( groupBox, groupBox ) { }

			internal UltraGroupBox GroupBox
			{
				get { return (UltraGroupBox)this.Control; }
			}

			/// <summary>The header, or null when the box has neither caption nor expansion indicator.</summary>
			internal GroupBoxHeaderUIElement Header
			{
				get
				{
					this.VerifyChildElements( false );
					return this.ChildElements.Contains( this.header ) ? this.header : null;
				}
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
					this.contentArea = new GroupBoxContentAreaUIElement( this );
				this.contentArea.Rect = groupBox.BorderRect;
				this.ChildElements.Add( this.contentArea );

				if ( groupBox.HasCaptionText || groupBox.ShowsExpansionIndicator )
				{
					if ( null == this.header )
						this.header = new GroupBoxHeaderUIElement( this );

					Rectangle rect = this.Rect;
					this.header.Rect = new Rectangle( rect.Left + GroupBoxUtil.CaptionOffset, rect.Top, Math.Max( 0, rect.Width - 2 * GroupBoxUtil.CaptionOffset ), groupBox.HeaderHeight );
					// The caption's text or the indicator may have changed at the same header size.
					this.header.DirtyChildElements( false );
					this.ChildElements.Add( this.header );
				}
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
