/*
 * Paints the drop-downs of a ContextMenuManager in several menu styles by overriding
 * ToolStripProfessionalRenderer. Most per-item base hooks are left empty.
 * OnRenderMenuItemBackground, and OnRenderSeparator outside the Standard style, route to DrawItem,
 * which picks a style routine that paints an item's background, check box or image, and text in
 * one pass. The strip background and the image margin column are painted by their own overrides.
 * Each item routine builds a fresh ItemDrawingInfo to read and cache the item's state, then sizes
 * the image and image column from the manager's image size, the style padding, DPI scaling and the
 * zoomed menu font. Every sizing, color and routing decision reads Style, so it has to be set
 * before the strip paints.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using Infragistics.Shared;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Resources;

using Infragistics.Win;
using System.Drawing.Text;

namespace Infragistics.Win.WelviLia
{
    /// <summary>
    /// Keeps the ContextMenuManager given at construction and reads its image size, zoom,
    /// right-to-left and shortcut settings on every paint. The style is this renderer's own
    /// settable property and is not read from the manager.
    /// </summary>
    internal class ContextMenuManagerToolStripRenderer : ToolStripProfessionalRenderer
    {
        #region Member Variables

        /// <summary>
        /// Set once by the constructor. It supplies the source control used for DPI, the item
        /// images, the shortcut and right-to-left settings, and raises the owner-styled appearance
        /// events.
        /// </summary>
        private ContextMenuManager contextMenuManager;
        /// <summary>
        /// Backing field for Style, which every drawing and sizing member reads.
        /// </summary>
        MenuStyle menuStyle;

        /// <summary>
        /// Check bitmap loaded on first use by Office2007CheckGlyph and kept for the renderer's
        /// lifetime.
        /// </summary>
        Bitmap office2007CheckGlyph;

        #region Constants

        /// <summary>
        /// Image size that GetImageSize uses when no manager is set.
        /// </summary>
        internal static readonly Size ImageSizeDefault = new Size( 16, 16 );

        #endregion // Constants

        #endregion // Member Variables

        /// <summary>
        /// Stores the manager as given. Style is not taken from it and must be assigned separately.
        /// </summary>
        public ContextMenuManagerToolStripRenderer( ContextMenuManager contextMenuManager )
        {
            this.contextMenuManager = contextMenuManager;
        }

        #region Classes

        /// <summary>
        /// Per-paint view of one ToolStripItem's state. Each drawing routine creates a new
        /// instance, so the nullable fields cache lookups only while one item is painted. Changes
        /// made to the item are therefore seen on its next paint.
        /// </summary>
        internal class ItemDrawingInfo
        {
            ToolStripItem item;
            ContextMenuItem contextMenuItem;
            ContextMenuManager manager;
            /// <summary>
            /// Null means the value is not yet computed. The first read of Selected, Checked or
            /// MakeImageTransparent fills the matching field.
            /// </summary>
            bool? selected;
            bool? isChecked;
            bool? makeImageTransparent;

            internal ItemDrawingInfo( ToolStripItem item, ContextMenuManager contextMenuManager )
            {
                this.item = item;
                this.manager = contextMenuManager;
            }

            /// <summary>
            /// Looked up from the ToolStripItem on first use and cached. A null result is looked up
            /// again on every access, because null also marks the value as not yet loaded.
            /// </summary>
            internal ContextMenuItem ContextMenuItem
            {
                get
                {
                    if ( this.contextMenuItem == null )
                        this.contextMenuItem = ContextMenuManager.GetContextMenuItemFromToolStripItem( this.item );

                    return this.contextMenuItem;
                }
            }

            /// <summary>
            /// Uses the manager passed to the constructor. Only when that is null does it fall back
            /// to the manager of the item's ContextMenuItem, and it stays null if the item has no
            /// ContextMenuItem.
            /// </summary>
            internal ContextMenuManager Manager
            {
                get
                {
                    if ( this.manager == null )
                    {
                        ContextMenuItem item = this.ContextMenuItem;
                        if ( item != null )
                            this.manager = this.ContextMenuItem.Manager;
                    }

                    return this.manager;
                }
            }

            /// <summary>
            /// The manager's source control, which the drawing routines use as the DPI reference
            /// for scaled offsets.
            /// </summary>
            internal Control Control
            {
                get
                {
                    return this.Manager.SourceControl;
                }
            }

            /// <summary>
            /// Starts from the item's own Selected flag, then forces false for an item that cannot
            /// be selected. It also forces false for a disabled item when the manager's
            /// HighlightDisableItemsResolved is False. With any other setting a disabled, hovered
            /// item stays selected, so routines that test Selected before Enabled highlight it. The
            /// result is cached after the first read.
            /// </summary>
            internal bool Selected
            {
                get
                {
                    if ( !this.selected.HasValue )
                    {
                        bool selected = this.item.Selected;

                        if ( !this.item.CanSelect )
                            selected = false;

                        if ( !this.Enabled && this.Manager.HighlightDisableItemsResolved == DefaultableBoolean.False )
                            selected = false;

                        this.selected = selected;
                    }

                    return this.selected.Value;
                }
            }

            internal bool Enabled
            {
                get
                {
                    return this.item.Enabled;
                }
            }

            /// <summary>
            /// Delegates to the manager's static IsItemChecked and caches the result for this
            /// paint.
            /// </summary>
            internal bool Checked
            {
                get
                {
                    if ( !this.isChecked.HasValue )
                        this.isChecked = ContextMenuManager.IsItemChecked( this.item );

                    return this.isChecked.Value;
                }
            }

            /// <summary>
            /// Not cached. Asks the mapped ContextMenuItem when one exists, otherwise falls back to
            /// the static ContextMenuItem.IsItemSeparator test on the raw ToolStripItem.
            /// </summary>
            internal bool IsSeparator
            {
                get
                {
                    ContextMenuItem item = this.ContextMenuItem;
                    if ( item != null )
                        return this.ContextMenuItem.IsSeparator;
                    else
                        return WelviLia.ContextMenuItem.IsItemSeparator( this.item );
                }
            }

            /// <summary>
            /// Tells CopyImageHelper whether to apply MakeTransparent to the resized copy. Read
            /// once from the manager's static helper and cached.
            /// </summary>
            internal bool MakeImageTransparent
            {
                get
                {
                    if ( !this.makeImageTransparent.HasValue )
                        this.makeImageTransparent = ContextMenuManager.GetMakeTransparent( this.item );

                    return this.makeImageTransparent.Value;
                }
            }

            /// <summary>
            /// Not cached. Each routine copies it into a local and adjusts only that copy, so the
            /// item's own rectangle never changes.
            /// </summary>
            internal Rectangle ContentRectangle
            {
                get
                {
                    return this.item.ContentRectangle;
                }
            }

            /// <summary>
            /// The image comes from the manager for this item, not from ToolStripItem.Image
            /// directly.
            /// </summary>
            internal Image GetImage()
            {
                return this.Manager.GetImage( this.item );
            }
        }


        #endregion // Classes

        #region Base Class Overrides

        /// <summary>
        /// Arrows keep the base professional rendering.
        /// </summary>
        protected override void OnRenderArrow( ToolStripArrowRenderEventArgs e )
        {
            base.OnRenderArrow( e );
        }

        /// <summary>
        /// Empty on purpose: button backgrounds from the professional renderer must not show under
        /// the custom item painting.
        /// </summary>
        protected override void OnRenderButtonBackground( ToolStripItemRenderEventArgs e )
        {
        }

        protected override void OnRenderDropDownButtonBackground( ToolStripItemRenderEventArgs e )
        {
        }

        protected override void OnRenderGrip( ToolStripGripRenderEventArgs e )
        {
        }

        /// <summary>
        /// The image margin column is painted by DrawImageArea according to the style.
        /// </summary>
        protected override void OnRenderImageMargin( ToolStripRenderEventArgs e )
        {
            this.DrawImageArea( e );
        }

        protected override void OnRenderItemBackground( ToolStripItemRenderEventArgs e )
        {
        }

        /// <summary>
        /// Checks, images and text are left empty because the style routines behind DrawItem paint
        /// them together with the background. Base drawing here would paint them a second time.
        /// </summary>
        protected override void OnRenderItemCheck( ToolStripItemImageRenderEventArgs e )
        {
        }

        protected override void OnRenderItemImage( ToolStripItemImageRenderEventArgs e )
        {
        }

        /// <summary>
        /// Text, including the shortcut string, is drawn by DrawText from within DrawItem.
        /// </summary>
        protected override void OnRenderItemText( ToolStripItemTextRenderEventArgs e )
        {
        }

        protected override void OnRenderLabelBackground( ToolStripItemRenderEventArgs e )
        {
        }

        /// <summary>
        /// Single entry point for painting a menu item. Background, check box, image and text are
        /// all drawn from here.
        /// </summary>
        protected override void OnRenderMenuItemBackground( ToolStripItemRenderEventArgs e )
        {
            this.DrawItem( e );
        }

        protected override void OnRenderOverflowButtonBackground( ToolStripItemRenderEventArgs e )
        {
        }

        /// <summary>
        /// The Standard style uses the base separator. All other styles send the separator through
        /// DrawItem, whose routines detect it through ItemDrawingInfo.IsSeparator and draw their
        /// own line.
        /// </summary>
        protected override void OnRenderSeparator( ToolStripSeparatorRenderEventArgs e )
        {
            if ( MenuStyle.Standard == this.Style )
            {
                base.OnRenderSeparator( e );
                return;
            }

            this.DrawItem( e );
        }

        protected override void OnRenderSplitButtonBackground( ToolStripItemRenderEventArgs e )
        {
        }

        protected override void OnRenderStatusStripSizingGrip( ToolStripRenderEventArgs e )
        {
        }

        /// <summary>
        /// Clears the whole drop-down and draws its border according to the style. Any style not
        /// listed in the cases falls to default and paints nothing.
        /// </summary>
        protected override void OnRenderToolStripBackground( ToolStripRenderEventArgs e )
        {
            MenuStyle style = this.Style;
            Color color;

            switch ( style )
            {
                default:
                    return;
                // OfficeXP uses the fixed XPItemColor values, because MSColors returns null for
                // this style.
                case MenuStyle.OfficeXP:
                    e.Graphics.Clear( XPItemColor.MenuDroppedBackColor );

                    color = XPItemColor.MenuDroppedBorder;
                    ControlPaint.DrawBorder( e.Graphics, e.AffectedBounds, color, ButtonBorderStyle.Solid );
                    break;
                case MenuStyle.Office2003:
                case MenuStyle.VisualStudio2005:
                case MenuStyle.Office2007:
                case MenuStyle.VisualStudio2008:
                case MenuStyle.ScenicRibbon:
                case MenuStyle.Office2010:
                case MenuStyle.Office2013:
                    // MSColors returns the current style's table here, and every style in this
                    // group has one.
                    e.Graphics.Clear( this.MSColors.MenuDroppedBackColor );

                    color = this.MSColors.PopupMenuBorder;
                    ControlPaint.DrawBorder( e.Graphics, e.AffectedBounds, color, ButtonBorderStyle.Solid );
                    break;
                // The classic looks use a raised 3D border on the control color.
                case MenuStyle.Standard:
                case MenuStyle.Office2000:
                    e.Graphics.Clear( SystemColors.Control );
                    ControlPaint.DrawBorder3D( e.Graphics, e.AffectedBounds, Border3DStyle.Raised, Border3DSide.All );
                    break;
                // Clears with MSColors, which is the Office2013 table for OwnerStyled, then asks
                // the manager's event for an appearance. The back color is painted over the
                // cleared area only when HavePropertiesBeenSet reports the back colors as set. The
                // border color falls back to the table's PopupMenuBorder.
                case MenuStyle.OwnerStyled:
                    {
                        e.Graphics.Clear( MSColors.MenuDroppedBackColor );

                        AppearanceData backgroundRendererAppearance = this.contextMenuManager.FireResolveOwnerStyledMenuAppearanceEvent( );
                        if ( backgroundRendererAppearance.HavePropertiesBeenSet( AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 ) )
                            DrawUtility.DrawBackColor( null, e.Graphics, ref backgroundRendererAppearance, e.AffectedBounds, e.AffectedBounds, true );

                        Color borderColor = backgroundRendererAppearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) ? backgroundRendererAppearance.BorderColor : MSColors.PopupMenuBorder;
                        ControlPaint.DrawBorder( e.Graphics, e.AffectedBounds, borderColor, ButtonBorderStyle.Solid );
                        break;
                    }
            }
        }


        /// <summary>
        /// The border is already drawn in OnRenderToolStripBackground, so the base border is
        /// suppressed.
        /// </summary>
        protected override void OnRenderToolStripBorder( ToolStripRenderEventArgs e )
        {
        }

        protected override void OnRenderToolStripContentPanelBackground( ToolStripContentPanelRenderEventArgs e )
        {
        }

        protected override void OnRenderToolStripPanelBackground( ToolStripPanelRenderEventArgs e )
        {
        }

        protected override void OnRenderToolStripStatusLabelBackground( ToolStripItemRenderEventArgs e )
        {
        }



        #endregion //  Base Class Overrides

        #region Properties

        #region ArrowAreaWidth

        /// <summary>
        /// A fixed 16 pixels, not DPI scaled, reserved at the right of the text in left-to-right
        /// layouts whenever RequiresArrowArea is true. It is 0 otherwise.
        /// </summary>
        protected int ArrowAreaWidth
        {
            get
            {
                return this.RequiresArrowArea ? 16 : 0;
            }
        }

        #endregion // ArrowAreaWidth

        #region ImageAreaPadding

        /// <summary>
        /// Extra width and height added around the image to form the image column, before DPI
        /// scaling. At 100% DPI, Standard gets (4,4). Office2000 gets (2,2)+(1,1) and then one more
        /// in width, giving (4,3). OfficeXP and the Office and VisualStudio family get (2,2)+(2,2)
        /// and then three more in width, giving (7,4). OwnerStyled and any other value take the
        /// default branch and get (4,4).
        /// </summary>
        protected virtual Size ImageAreaPadding
        {
            get
            {
                Size availableSpace = Size.Empty;
                switch ( this.Style )
                {
                    case MenuStyle.Standard:
                    default:
                        availableSpace += new Size( 4, 4 );

                        break;
                    case MenuStyle.Office2000:
                        availableSpace += new Size( 2, 2 );
                        availableSpace += new Size( 1, 1 );
                        availableSpace.Width += 1;

                        break;
                    case MenuStyle.OfficeXP:
                    case MenuStyle.Office2003:
                    case MenuStyle.VisualStudio2005:
                    case MenuStyle.Office2007:
                    case MenuStyle.VisualStudio2008:
                    case MenuStyle.ScenicRibbon:
                    case MenuStyle.Office2010:
                    case MenuStyle.Office2013:
                        availableSpace += new Size( 2, 2 );
                        availableSpace += new Size( 2, 2 );						

                        availableSpace.Width += 3;
                        
                        break;
                }
                // Scaling uses the DPI of the manager's source control, so the padding grows with
                // that control's display scale.
                Control control = this.contextMenuManager.SourceControl;

                availableSpace = DpiUtilities.ConvertToScaledDpi( control, availableSpace );

                return availableSpace;
            }
        }

        #endregion // ImageAreaPadding 

        #region PreTextSpace

        /// <summary>
        /// Gap in pixels, not DPI scaled. It indents separators past the image column and, in
        /// Draw2008Item, gives width back to the text. Standard is 7, Office2000 is 2, OfficeXP and
        /// the Office and VisualStudio family are 8. OwnerStyled and unknown values fall through to
        /// 7.
        /// </summary>
        protected virtual int PreTextSpace
        {
            get
            {
                switch ( this.Style )
                {
                    case MenuStyle.Standard:
                        return 7;
                    case MenuStyle.Office2000:
                        return 2;
                    case MenuStyle.OfficeXP:
                    case MenuStyle.Office2003:
                    case MenuStyle.VisualStudio2005:
                    case MenuStyle.Office2007:
                    case MenuStyle.VisualStudio2008:
                    case MenuStyle.ScenicRibbon:
                    case MenuStyle.Office2010:
                    case MenuStyle.Office2013:
                        return 8;
                }
                return 7;
            }
        }

        #endregion // PreTextSpace

        #region Style

        /// <summary>
        /// Plain get and set with no repaint, so a change takes effect on the next paint of the
        /// strip.
        /// </summary>
        public MenuStyle Style
        {
            get
            {
                return this.menuStyle;
            }
            set
            {
                this.menuStyle = value;
            }
        }

        #endregion // Style

        #region RequiresArrowArea

        /// <summary>
        /// True when the manager's MenuItems collection is non-empty. The test is on the manager,
        /// not on whether the painted item has children, so every item in a non-empty menu gives up
        /// the same arrow width.
        /// </summary>
        protected bool RequiresArrowArea
        {
            get
            {
                return this.contextMenuManager.MenuItems.Count > 0;
            }
        }

        #endregion // RequiresArrowArea

        /// <summary>
        /// Requires theming to be supported by the OS, active, and applied to application controls.
        /// Here only the VisualStudio2005 image-margin blend reads it.
        /// </summary>
        internal static bool ThemesActive
        {
            get
            {
                return XPThemes.ThemesSupported && XPThemes.IsThemeActive && XPThemes.AppControlsThemeThemed;
            }
        }

        /// <summary>
        /// Maps the style to its shared color table, and OwnerStyled borrows the Office2013 table.
        /// Standard, Office2000, OfficeXP and any other style get null. The branches that read it
        /// in this class run only for styles that have a table.
        /// </summary>
        internal MicrosoftColorTable MSColors
        {
            get
            {
                if ( this.Style == MenuStyle.Office2003 )
                    return Office2003ColorTable.Colors;
                if ( this.Style == MenuStyle.VisualStudio2005 )
                    return VisualStudio2005ColorTable.Colors;
                if ( this.Style == MenuStyle.Office2007 )
                    return Office2007ColorTable.Colors;
                if ( this.Style == MenuStyle.VisualStudio2008 )
                    return VisualStudio2008ColorTable.Colors;
                if ( this.Style == MenuStyle.ScenicRibbon )
                    return ScenicRibbonColorTable.Colors;
                if ( this.Style == MenuStyle.Office2010 )
                    return Office2010ColorTable.Colors;
                if ( this.Style == MenuStyle.Office2013 )
                    return Office2013ColorTable.Colors;
                if ( this.Style == MenuStyle.OwnerStyled )
                    return Office2013ColorTable.Colors;

                return null;
            }
        }

        /// <summary>
        /// Loaded on first use from a manifest resource in the assembly that defines
        /// UltraControlBase, with the name resolved relative to that type's namespace. Magenta
        /// pixels are made transparent. The bitmap is cached and drawn unscaled, so its size does
        /// not follow DPI.
        /// </summary>
        internal Bitmap Office2007CheckGlyph
        {
            get
            {
                if ( null == this.office2007CheckGlyph )
                {
                    Type resType = typeof( UltraControlBase );
                    // get the bitmap from the resource
                    Stream glyphStream = resType.Module.Assembly.GetManifestResourceStream( resType, "Graphics.Glyphs.ContextMenu.Office2007ContextMenuCheckGlyph.bmp" );
                    this.office2007CheckGlyph = new Bitmap( glyphStream );
                    this.office2007CheckGlyph.MakeTransparent(Color.Magenta);
                }

                return this.office2007CheckGlyph;
            }
        }
        #endregion // Properties

        #region Methods

        #region Static Methods

		/// <summary>
		/// Resizes the item image to imageSize through DrawUtility.CopyImage and, when asked, makes
		/// the copy transparent. Every caller disposes the returned image in a finally block after
		/// drawing it.
		/// </summary>
		private static Image CopyImageHelper( Image original, Size imageSize, bool makeTransparent )
		{
			// Call the CopyImage method in the DrawUtility which caches the resized images.
			//
			Image newImage = Infragistics.Win.DrawUtility.CopyImage( original, null, imageSize );

			if ( makeTransparent && newImage is Bitmap )
			{
				// The image may already have a transparent color. In which case
				// the MakeTransparent will throw an exception saying the same pixel
				// is being mapped to both palette indexes. Just ignore it.
				//
				try
				{
					((Bitmap)newImage).MakeTransparent( );
				}
				catch ( Exception )
				{
				}
			}

			return newImage;
		}

        #endregion // Static Methods

        /// <summary>
        /// Recycles one pen through a drawing routine. With no pen it creates one; otherwise it
        /// recolors and resizes the existing pen and returns that same object. Routines assign the
        /// result back to their pen variable and dispose it once at their end. The color passes
        /// through Utilities.GetNonSystemColor before assignment.
        /// </summary>
        private static Pen CreatePen( Pen oldPen, Color color, float width )
        {
            if ( oldPen == null )
                return Utilities.CreatePen( color, width );

            oldPen.Color = Utilities.GetNonSystemColor( color );
            oldPen.Width = width;

            return oldPen;
        }

        /// <summary>
        /// Draws img grayed at destination with DrawUtility.DrawImageDisabled, and returns without
        /// drawing when img or g is null. When img is not already imgSize, it is first stretched
        /// into a temporary bitmap that takes g's resolution. That bitmap and its Graphics are
        /// disposed in the finally block, while the caller's image is left alone.
        /// </summary>
        private static void DrawDisabledImage( Graphics g, Image img, Point destination, Size imgSize )
        {
            if ( img == null || g == null )
                return;

            Image image = img;
            Image newImage = null;
            Graphics newImageGraphics = null;
            try
            {
                if ( image.Size != imgSize )
                {
                    newImage = new Bitmap( imgSize.Width, imgSize.Height, g );
                    newImageGraphics = Graphics.FromImage( newImage );
                    newImageGraphics.DrawImage( image, 0, 0, imgSize.Width, imgSize.Height );
                    image = newImage;
                }

                DrawUtility.DrawImageDisabled( g, image, destination.X, destination.Y, Color.Transparent );
            }
            finally
            {
                if ( newImage != null )
                    newImage.Dispose( );

                if ( newImageGraphics != null )
                    newImageGraphics.Dispose( );
            }
        }

        // Draws the menu glyph in the specified foreground color.
        //
        protected static void DrawMenuGlyph( Graphics g, Rectangle rect, MenuGlyph glyph, Color foreColor )
        {
            // ControlPaint.DrawMenuGlyph draws black on white, so the glyph is rendered into a
            // scratch bitmap first. It is then copied into a second bitmap through a color remap
            // that turns black into foreColor and white into transparent. Both bitmaps use g's
            // resolution, and everything created here is disposed in the finally block.
            Bitmap bitmap = null;
            Graphics graphics = null;
            Graphics graphics2 = null;
            Bitmap bitmap2 = null;
            ImageAttributes imageAttributes = null;

            try
            {
                bitmap = new Bitmap( rect.Width, rect.Height, g );
                graphics = Graphics.FromImage( bitmap );
                Rectangle bounds = new Rectangle( 0, 0, rect.Width, rect.Height );
                ControlPaint.DrawMenuGlyph( graphics, bounds, glyph );
                bitmap2 = new Bitmap( rect.Width, rect.Height, g );
                graphics2 = Graphics.FromImage( bitmap2 );
                imageAttributes = new ImageAttributes( );

                ColorMap map = new ColorMap( );
                map.OldColor = Color.Black;
                map.NewColor = foreColor;
                ColorMap map2 = new ColorMap( );

                map2.OldColor = Color.White;
                map2.NewColor = Color.Transparent;
                imageAttributes.SetRemapTable( new ColorMap[] { map, map2 } );
                graphics2.DrawImage( bitmap, bounds, 0, 0, rect.Width, rect.Height, GraphicsUnit.Pixel, imageAttributes );

                // rect is a by-value copy, so the one-pixel shift moves only this glyph.
                // DrawImageUnscaled keeps the bitmap at rect.Width by rect.Height.
                rect.X++;
                g.DrawImageUnscaled( bitmap2, rect );
            }
            finally
            {
                if ( bitmap2 != null )
                    bitmap2.Dispose( );

                if ( graphics2 != null )
                    graphics2.Dispose( );

                if ( imageAttributes != null )
                    imageAttributes.Dispose( );

                if ( bitmap != null )
                    bitmap.Dispose( );

                if ( graphics != null )
                    graphics.Dispose( );
            }
        }

        /// <summary>
        /// Draws the item text and, when ShowShortcuts is on, the shortcut text in the same
        /// rectangle at the opposite edge. Left to right, the text is Near (left) and the shortcut
        /// Far (right). Right to left with shortcuts, the text is Far and the shortcut Near.
        /// Without shortcuts the text is Near, which the DirectionRightToLeft flag from
        /// GetStringFormat places at the right in RTL. Alignment is overwritten on the caller's
        /// StringFormat, so the format leaves this method changed.
        /// </summary>
        protected void DrawText( Graphics g, ToolStripItem item, Color foreColor,
            Rectangle textRect, StringFormat stringFormat )
        {
            Font font = SystemInformation.MenuFont;
            Font scaledZoomedMenuFont = null;

            try
            {
                // A non-null factor yields a new font that this method owns and disposes in the
                // finally block. When the factor is null, the system menu font is used as is and
                // is not disposed here.
                float? combZoomFactor = this.GetCombinedZoomFactorAndDpiScalingFactorResolved( );
                if ( null != combZoomFactor )
                {
                    scaledZoomedMenuFont = Utilities.GetFontForZoomFactor( font, combZoomFactor.Value, false );
                    font = scaledZoomedMenuFont;
                }

                // Text rectangle needs to be offset since the item clips it's content area
                // to exclude the margin.
                //
                RectangleF itemBounds = new RectangleF( textRect.X, textRect.Y, textRect.Width, textRect.Height );
                itemBounds.Offset( .5F, .5F );

                // One brush serves both strings and is disposed before the zoomed font is released
                // in the finally block.
                using ( SolidBrush brush = Utilities.CreateSolidBrush( foreColor ) )
                {
                    bool showShortcuts = this.contextMenuManager.ShowShortcuts;
                    if ( showShortcuts && this.contextMenuManager.IsRightToLeft )
                        stringFormat.Alignment = StringAlignment.Far;
                    else
                        stringFormat.Alignment = StringAlignment.Near;

                    DrawUtility.DrawString( g, item.Text, font, brush, itemBounds, stringFormat );

                    if ( showShortcuts )
                    {
                        string shortcutStr = ContextMenuManager.GetShortcutKeyDisplayString( item );

                        // Nothing is drawn for a null or empty shortcut string, so items without a
                        // key show only their text.
                        if ( null != shortcutStr && shortcutStr.Length > 0 )
                        {
                            if ( this.contextMenuManager.IsRightToLeft )
                                stringFormat.Alignment = StringAlignment.Near;
                            else
                                stringFormat.Alignment = StringAlignment.Far;

                            DrawUtility.DrawString( g, shortcutStr, font, brush, itemBounds, stringFormat );
                        }
                    }
                }
            }
            finally
            {
                if ( null != scaledZoomedMenuFont )
                    scaledZoomedMenuFont.Dispose( );
            }
        }

        /// <summary>
        /// Routes by style. Office2003, VisualStudio2005, Office2007, ScenicRibbon, Office2010 and
        /// Office2013 share Draw2003Item, and VisualStudio2008 has its own routine. OfficeXP,
        /// together with any unlisted style, falls to DrawXPItem.
        /// </summary>
        private void DrawItem( ToolStripItemRenderEventArgs e )
        {
            switch ( this.Style )
            {
                case MenuStyle.Standard:
                    this.DrawStandardItem( e );
                    break;
                case MenuStyle.Office2000:
                    this.Draw2000Item( e );
                    break;
                case MenuStyle.Office2003:
                case MenuStyle.VisualStudio2005:
                case MenuStyle.Office2007:
                case MenuStyle.ScenicRibbon:
                case MenuStyle.Office2010:
                case MenuStyle.Office2013:
                    this.Draw2003Item( e );
                    break;
                case MenuStyle.VisualStudio2008:
                    this.Draw2008Item( e );
                    break;
                case MenuStyle.OwnerStyled:
                    this.DrawOwnerStyledItem( e );
                    break;
                default:
                    this.DrawXPItem( e );
                    break;
            }
        }

		/// <summary>
		/// Paints the image column behind all items. Standard, Office2000 and OwnerStyled paint
		/// nothing here, because their item routines fill their own backgrounds. Every other branch
		/// trims two pixels from the top and bottom so the column stops short of the border.
		/// Drawing is skipped when the trimmed rectangle is empty, since a LinearGradientBrush
		/// cannot be built from a zero-size rectangle.
		/// </summary>
		private void DrawImageArea( ToolStripRenderEventArgs e )
		{
			MenuStyle style = this.Style;

			switch ( style )
			{
				case MenuStyle.Standard:
				case MenuStyle.Office2000:
				case MenuStyle.OwnerStyled:
					return;
				case MenuStyle.Office2003:
				case MenuStyle.VisualStudio2005:
				case MenuStyle.Office2007:
                case MenuStyle.ScenicRibbon:
                case MenuStyle.Office2010:
                case MenuStyle.Office2013:
					{
						Rectangle rect = e.AffectedBounds;
						rect.X++;
						rect.Y += 2;
						rect.Height -= 4;

						if ( rect.Height <= 0 || rect.Width <= 0 )
							break;

						using ( LinearGradientBrush brush = new LinearGradientBrush( rect, this.MSColors.MenuIconAreaGradientLight, this.MSColors.MenuIconAreaGradientDark, LinearGradientMode.Horizontal ) )
						{
							// VisualStudio2005 with themes active uses a custom blend. The dark
							// color's share is 0 at the left, only 0.1 at the middle, 0.35 at 60%
							// and full from 95%. The light color thus covers most of the column
							// and the dark one gathers at its right edge.
							if ( style == MenuStyle.VisualStudio2005 && ThemesActive )
							{
								Blend blend = new Blend( );
								float[] factors = new float[] { 0.0f, .1f, 0.35f, 1.0f, 1.0f };
								float[] positions = new float[] { 0.0f, 0.5f, 0.6f, .95f, 1.0f };
								blend.Factors = factors;
								blend.Positions = positions;
								brush.Blend = blend;
							}

							e.Graphics.FillRectangle( brush, rect );
						}
					}
					break;
				case MenuStyle.VisualStudio2008:
					{
						Rectangle rect = e.AffectedBounds;
						rect.X += 2;
						rect.Y += 2;
						rect.Height -= 4;

						if ( rect.Height <= 0 || rect.Width <= 0 )
							break;

						// The brush rectangle starts one pixel left of the filled area and is one
						// pixel wider. The gradient therefore begins just outside the visible
						// column.
						using ( LinearGradientBrush brush = new LinearGradientBrush( new Rectangle( rect.X - 1, rect.Y, rect.Width + 1, rect.Height ),
							VisualStudio2008ColorTable.Colors.MenuIconAreaGradientLight, VisualStudio2008ColorTable.Colors.MenuIconAreaGradientDark, LinearGradientMode.Horizontal ) )
						{
							e.Graphics.FillRectangle( brush, rect );
						}

						// The column is closed on its right by a one-pixel separator-colored line,
						// with a white line just right of it. Both span the trimmed height.
						Rectangle line = new Rectangle( rect.Right, rect.Y, 1, rect.Height );
						using ( Pen pen = new Pen( VisualStudio2008ColorTable.Colors.MenuIconAreaSeparator ) )
						{
							e.Graphics.DrawLine( pen, line.Left, line.Top, line.Left, line.Bottom - 1 );
						}

						line.X++;
						using ( Pen pen = new Pen( Color.White ) )
						{
							e.Graphics.DrawLine( pen, line.Left, line.Top, line.Left, line.Bottom - 1 );
						}
					}
					break;
				default:
					{
						// OfficeXP and unlisted styles fill the column with the flat
						// XPItemColor.MenuIconArea, one pixel narrower than the trimmed bounds.
						Rectangle rect = e.AffectedBounds;
						rect.X += 2;
						rect.Y += 2;
						rect.Width--;
						rect.Height -= 4;

						if ( rect.Height <= 0 || rect.Width <= 0 )
							break;

						FillRect( e.Graphics, rect, XPItemColor.MenuIconArea );
					}
					break;
			}
		}

		/// <summary>
		/// Classic look. The whole item is first filled with Highlight or Menu, then the image or a
		/// checkmark glyph is drawn, then the text. Text is GrayText when disabled, HighlightText
		/// when selected and MenuText otherwise.
		/// </summary>
		private void DrawStandardItem( ToolStripItemRenderEventArgs e )
		{
			ItemDrawingInfo info = new ItemDrawingInfo( e.Item, this.contextMenuManager );
			Rectangle contentRect = info.ContentRectangle;
			Size imgSize = this.GetImageSize( );
			Size imageAreaSize = this.GetImageAreaSize( );

			#region Draw Background

			if ( info.Selected )
				FillRect( e.Graphics, contentRect, SystemColors.Highlight );
			else
				FillRect( e.Graphics, contentRect, SystemColors.Menu );

			#endregion // Draw Background

			// The image column always spans the full item height, whatever GetImageAreaSize
			// returned.
			imageAreaSize.Height = contentRect.Height;

			#region Image Rect Calculation

			Pen pen = null;

			bool isRightToLeft = this.contextMenuManager.IsRightToLeft;

			Image img = info.GetImage( );
			Point location = contentRect.Location;

			// In right-to-left layouts the image corner is mirrored to the opposite side of the
			// item. It is then moved left by the image width and 4 scaled pixels so the image sits
			// inside the right edge.
			if ( isRightToLeft )
			{
				UIElementDrawParams.MirrorPoint( contentRect, ref location );
				location.X -= imgSize.Width;
				location.X -= DpiUtilities.ConvertToScaledDpi( info.Control, 4 );
			}

			int imagePadding = DpiUtilities.ConvertToScaledDpi( info.Control, 2 );

			Rectangle imageRect = new Rectangle( location.X + imagePadding, location.Y + imagePadding, imgSize.Width, imgSize.Height );

			#endregion // Image Rect Calculation

			#region Draw Image

			if ( null != img )
			{
				Image imgToDraw = img;
				Image newImg = null;
				try
				{
					// Only Bitmap images are resized through CopyImageHelper. Other Image types
					// are drawn directly and scaled by DrawImage into the same rectangle.
					if ( imgToDraw is Bitmap )
						imgToDraw = newImg = CopyImageHelper( imgToDraw, imgSize, info.MakeImageTransparent );

					if ( !info.Enabled )
					{
						DrawDisabledImage( e.Graphics, imgToDraw, imageRect.Location, imageRect.Size );

					}
					else
					{
						e.Graphics.DrawImage( imgToDraw, imageRect.X, imageRect.Y, imageRect.Width, imageRect.Height );
					}
				}
				finally
				{
					if ( newImg != null )
						newImg.Dispose( );
				}
			}
			else if ( info.Checked )
			{
				// A checked item without an image shows the system checkmark in the text color
				// that matches its selection state.
				Color foreColor = info.Selected ? SystemColors.HighlightText : SystemColors.MenuText;
				DrawMenuGlyph( e.Graphics, imageRect, MenuGlyph.Checkmark, foreColor );       
            }
			#endregion // Draw Image

			// Builds the text rectangle. The image column width is removed, and in left-to-right
			// layouts X also moves right past the column and ArrowAreaWidth comes off the right.
			// Example: a 200-wide item with a 23-pixel column and a 16-pixel arrow area gives X+23
			// and width 161. Right to left keeps X and gives width 177, because the column is on
			// the right and no arrow space is taken.
			contentRect.Width -= imageAreaSize.Width;
			
			// Adjust the rect to exclude the check area
			if ( !isRightToLeft )
			{
				contentRect.X += imageAreaSize.Width;
				contentRect.Width -= this.ArrowAreaWidth;
			}

			#region Highlight Image Area

			// Fills the text area with Highlight when the selected item has a check or an image.
			// The earlier full-item fill already used the same color when selected.
			if ( info.Selected && ( info.Checked || null != img ) )
				FillRect( e.Graphics, contentRect, SystemColors.Highlight );

			#endregion // Highlight Image Area

			Color foreground;

			if ( !info.Enabled )
				foreground = SystemColors.GrayText;
			else if ( info.Selected )
				foreground = SystemColors.HighlightText;
			else
				foreground = SystemColors.MenuText;

			using ( StringFormat stringFormat = this.GetStringFormat( info.Selected ) )
				this.DrawText( e.Graphics, e.Item, foreground, contentRect, stringFormat );

			if ( pen != null )
				pen.Dispose( );
		}

		/// <summary>
		/// Office2000 look. Separators return early after drawing their own etched line. For other
		/// items the whole row is highlighted only when there is no image and no check. Otherwise
		/// the image gets a framed box and the highlight covers only the text area.
		/// </summary>
		private void Draw2000Item( ToolStripItemRenderEventArgs e )
		{
			ItemDrawingInfo info = new ItemDrawingInfo( e.Item, this.contextMenuManager );
			Rectangle contentRect = info.ContentRectangle;
			Size imgSize = this.GetImageSize( );
			Size imageAreaSize = this.GetImageAreaSize( );
			imageAreaSize.Height = contentRect.Height;

			#region Draw Image Area

			Pen pen = null;

			bool isRightToLeft = this.contextMenuManager.IsRightToLeft;

			// A separator gets a control-colored row with its line indented by 12 scaled pixels. A
			// dark line runs at the vertical middle and a light line just below it, giving an
			// etched edge. In right-to-left the indented rectangle is mirrored within the item, so
			// the indent is on the right.
			if ( info.IsSeparator )
			{
				FillRect( e.Graphics, contentRect, SystemColors.Control );

				int offSet = DpiUtilities.ConvertToScaledDpi( info.Control, 12 );
				contentRect.X += offSet;
				contentRect.Width -= offSet;

				int lineY = contentRect.Top + contentRect.Height / 2;
				pen = CreatePen( pen, SystemColors.ControlDark, 1F );

				if ( isRightToLeft )
					UIElementDrawParams.MirrorRect( e.Item.ContentRectangle, ref contentRect, false );

				e.Graphics.DrawLine( pen, contentRect.Left, lineY, contentRect.Right, lineY );
				lineY++;

				pen = CreatePen( pen, SystemColors.ControlLightLight, 1F );
				e.Graphics.DrawLine( pen, contentRect.Left, lineY, contentRect.Right, lineY );

				// The pen was created by CreatePen on this path, so it is disposed before the
				// early return.
				pen.Dispose( );
				return;
			}

			Image img = info.GetImage( );

			// Draw background
			if ( img == null && !info.Checked && info.Selected )
				FillRect( e.Graphics, contentRect, SystemColors.Highlight );
			else
				FillRect( e.Graphics, contentRect, SystemColors.Control );

			Point location = contentRect.Location;

			if ( isRightToLeft )
			{
				// mirror
				UIElementDrawParams.MirrorPoint( contentRect, ref location );
				location.X -= imgSize.Width;
				location.X -= DpiUtilities.ConvertToScaledDpi( info.Control, 4 );
			}

			// Draw image background and border
			if ( info.Checked || ( info.Selected && null != img ) )
			{
				// The box is the image size plus 2 on each axis, at the image corner. A checked
				// item gets a 50% hatch of Control and ControlLightLight with a sunken frame: dark
				// top and left, light right and bottom. A selected unchecked item with an image
				// gets the reverse, raised frame. The right and bottom lines sit on Right and
				// Bottom, one pixel past the filled area.
				Rectangle imgBackRect = new Rectangle( location.X, location.Y, imgSize.Width + 2, imgSize.Height + 2 );
				if ( info.Checked )
				{
					using ( Brush brush = new HatchBrush( HatchStyle.Percent50,
						Utilities.GetNonSystemColor( SystemColors.Control ),
						Utilities.GetNonSystemColor( SystemColors.ControlLightLight ) ) )
					{
						e.Graphics.FillRectangle( brush, imgBackRect );
					}
				}

				if ( info.Checked )
					pen = CreatePen( pen, SystemColors.ControlDark, 1F );
				else
					pen = CreatePen( pen, SystemColors.ControlLightLight, 1F );

				e.Graphics.DrawLine( pen, imgBackRect.Left, imgBackRect.Top, imgBackRect.Right - 1, imgBackRect.Top );
				e.Graphics.DrawLine( pen, imgBackRect.Left, imgBackRect.Top, imgBackRect.Left, imgBackRect.Bottom - 1 );

				if ( info.Checked )
					pen = CreatePen( pen, SystemColors.ControlLightLight, 1F );
				else
					pen = CreatePen( pen, SystemColors.ControlDark, 1F );

				e.Graphics.DrawLine( pen, imgBackRect.Right, imgBackRect.Top, imgBackRect.Right, imgBackRect.Bottom );
				e.Graphics.DrawLine( pen, imgBackRect.Left, imgBackRect.Bottom, imgBackRect.Right, imgBackRect.Bottom );
			}

			// Image position
			Rectangle imgRect = new Rectangle( location.X + 1, location.Y + 1, imgSize.Width, imgSize.Height );
			// The image sits one pixel inside the box, and one more pixel down and right when
			// checked, which gives the checked box a pressed-in look.
			if ( info.Checked )
				imgRect.Offset( 1, 1 );

			// Draw Image
			if ( null != img )
			{
				Image imgToDraw = img;
				Image newImg = null;
				try
				{
					if ( imgToDraw is Bitmap )
						imgToDraw = newImg = CopyImageHelper( imgToDraw, imgSize, info.MakeImageTransparent );

					if ( !info.Enabled )
					{
						DrawDisabledImage( e.Graphics, imgToDraw, imgRect.Location, imgRect.Size );
					}
					else
					{
						e.Graphics.DrawImage( imgToDraw, imgRect.X, imgRect.Y, imgRect.Width, imgRect.Height );
					}
				}
				finally
				{
					if ( newImg != null )
						newImg.Dispose( );
				}
			}
			else if ( info.Checked )
			{
				// Draw checked glyphs.			
				Color glyphColor = SystemColors.MenuText;
				DrawMenuGlyph( e.Graphics, imgRect, MenuGlyph.Checkmark, glyphColor );
            }
			#endregion // Draw Image Area

			contentRect.Width -= imageAreaSize.Width;

			// Adjust the rect to exclude the check area
			if ( !isRightToLeft )
			{
				contentRect.X += imageAreaSize.Width;
				contentRect.Width -= this.ArrowAreaWidth;
			}


			#region Draw Text Highlight

			if ( info.Selected )
			{
				if ( info.Checked || null != img )
					FillRect( e.Graphics, contentRect, SystemColors.Highlight );
			}

			#endregion // Draw Text Highlight

			#region Draw Text

			Color foreColor;

			if ( !info.Enabled )
			{
				foreColor = SystemColors.GrayText;
			}
			else if ( info.Selected )
			{
				foreColor = SystemColors.HighlightText;
			}
			else
			{
				// Unselected enabled text uses ControlText to match the Control background, where
				// the Standard style uses MenuText.
				foreColor = SystemColors.ControlText;
			}

			using ( StringFormat stringFormat = this.GetStringFormat( info.Selected ) )
			{
				this.DrawText( e.Graphics, e.Item, foreColor, contentRect, stringFormat );
			}

			#endregion // Draw Text
		}

        #region Draw2003Item

        /// <summary>
        /// Shared routine for Office2003, VisualStudio2005, Office2007, ScenicRibbon, Office2010
        /// and Office2013. It insets the item by one pixel at the left and right and paints a
        /// style-specific selection background. It then draws either a separator line, or a check
        /// box, image or check glyph, and text. Colors branch on Style throughout, and any style
        /// added to DrawItem's case list for this routine falls to the MSColors branches here.
        /// </summary>
        private void Draw2003Item( ToolStripItemRenderEventArgs e )
        {
            ItemDrawingInfo info = new ItemDrawingInfo( e.Item, this.contextMenuManager );
            Rectangle contentRect = info.ContentRectangle;
            bool isLast = IsBottomItem( e.Item );
            Size imgSize = this.GetImageSize( );
            Size imageAreaSize = this.GetImageAreaSize( );
            imageAreaSize.Height = contentRect.Height;

            #region Draw 2003 Background

            Pen pen = null;
            bool isRightToLeft = this.contextMenuManager.IsRightToLeft;
            Control control = info.Control;

            // Inflate for padding
            contentRect.Width -= 2;
            contentRect.X += 1;

            // Selection is painted only for non-separators. Office2007 and ScenicRibbon both use
            // the Office2007 table here.
            if ( !info.IsSeparator && info.Selected )
            {
                MenuStyle style = this.Style;
                if ( style == MenuStyle.Office2007 || style == MenuStyle.ScenicRibbon )
                {
                    // The blend, with positions 0, 0.5, 1 and factors 0, 0, 1, keeps the dark
                    // color solid over the top half and fades to the light color over the bottom
                    // half. A white overlay running from alpha 240 to 50 then covers the top half.
                    // For a 22-pixel row the overlay is (int)(22 * 0.5) = 11 pixels high.
                    float splitPoint = 0.5F;

                    LinearGradientBrush gradient = new LinearGradientBrush(
                        contentRect,
                        Office2007ColorTable.Colors.ButtonHighlightGradientDark,
                        Office2007ColorTable.Colors.ButtonHighlightGradientLight,
                        LinearGradientMode.Vertical );

					Blend blend = new Blend(3);
                    blend.Positions = new float[] { 0, splitPoint, 1.0F };
                    blend.Factors = new float[] { 0.0F, 0.0F, 1.0F };
                    gradient.Blend = blend;

                    e.Graphics.FillRectangle( gradient, contentRect );

                    // draw first part of highlight with diagonal
                    Rectangle highlightRect = contentRect;
                    highlightRect.Height = (int)( highlightRect.Height * splitPoint );

                    int alpha1 = 240;
                    int alpha2 = 50;

                    Color highlight1 = Color.FromArgb( alpha1, Color.White );
                    Color highlight2 = Color.FromArgb( alpha2, Color.White );

                    LinearGradientBrush highlightBrush = new LinearGradientBrush(
                        highlightRect,
                        highlight1,
                        highlight2,
                        LinearGradientMode.Vertical );

                    e.Graphics.FillRectangle( highlightBrush, highlightRect );

                    gradient.Dispose( );
                    highlightBrush.Dispose( );

                    // The border uses square corners (Corners.None) over the same rectangle as the
                    // fill.
                    DrawUtility.DrawOffice2007RibbonButtonBorders(
                        e.Graphics,
                        contentRect,
                        contentRect,
                        Corners.None,
                        Office2007ColorTable.Colors.ButtonHighlightBorderGradientDark,
                        Office2007ColorTable.Colors.ButtonHighlightBorderGradientLight,
                        Office2007ColorTable.Colors.ButtonHighlightBorderInner );
                }
                else if ( style == MenuStyle.Office2010 )
                {
                    // Office2010 repeats the same fill and overlay with its own table. It draws a
                    // two-color border instead of the Office2007 three-color border.
                    float splitPoint = 0.5F;

                    LinearGradientBrush gradient = new LinearGradientBrush(
                        contentRect,
                        Office2010ColorTable.Colors.ButtonHighlightGradientDark,
                        Office2010ColorTable.Colors.ButtonHighlightGradientLight,
                        LinearGradientMode.Vertical );

                    Blend blend = new Blend( 3 );
                    blend.Positions = new float[] { 0, splitPoint, 1.0F };
                    blend.Factors = new float[] { 0.0F, 0.0F, 1.0F };
                    gradient.Blend = blend;

                    e.Graphics.FillRectangle( gradient, contentRect );

                    // draw first part of highlight with diagonal
                    Rectangle highlightRect = contentRect;
                    highlightRect.Height = (int)( highlightRect.Height * splitPoint );

                    int alpha1 = 240;
                    int alpha2 = 50;

                    Color highlight1 = Color.FromArgb( alpha1, Color.White );
                    Color highlight2 = Color.FromArgb( alpha2, Color.White );

                    LinearGradientBrush highlightBrush = new LinearGradientBrush(
                        highlightRect,
                        highlight1,
                        highlight2,
                        LinearGradientMode.Vertical );

                    e.Graphics.FillRectangle( highlightBrush, highlightRect );

                    gradient.Dispose( );
                    highlightBrush.Dispose( );

                    DrawUtility.DrawOffice2010ButtonBorders( e.Graphics,
                        contentRect,
                        contentRect,
                        Corners.None,
                        Office2010ColorTable.Colors.ButtonHighlightBorderColor,
                        Office2010ColorTable.Colors.ButtonHighlightBorderInner	);
                }
                else if ( style == MenuStyle.Office2013 )
                {
                    // Office2013 uses a flat fill with no border.
                    FillRect( e.Graphics, contentRect, Office2013ColorTable.Colors.MenuItemBackColor );
                }
                else
                {
                    // Office2003 and VisualStudio2005 get a flat highlight fill with a one-pixel
                    // ToolBorder frame. DrawRectangle reaches one pixel past the fill on the right
                    // and bottom.
                    FillRect( e.Graphics, contentRect, this.MSColors.HighlightPopupMenuItem );
                    pen = CreatePen( pen, this.MSColors.ToolBorder, 1f );
                    e.Graphics.DrawRectangle( pen, contentRect );
                }
            }

            #endregion // Draw 2003 Background

            #region Draw Separator

            if ( info.IsSeparator )
            {
                #region Draw separator

                // The separator starts past the image column plus PreTextSpace and runs to the
                // right end. For a family style at 100% DPI with a 16-pixel image, the column of
                // 23 plus 8 gives a 31-pixel indent. In right-to-left the end points are mirrored
                // against the item's original rectangle, not the inset one.
                int offSet = this.PreTextSpace + imageAreaSize.Width;
                contentRect.X += offSet;
                contentRect.Width -= offSet;
                contentRect.Y += 1;

                Point sep0 = contentRect.Location;
                Point sep1 = sep0;
                sep1.X += contentRect.Width;

                if ( isRightToLeft )
                {
                    UIElementDrawParams.MirrorPoint( info.ContentRectangle, ref sep0 );
                    UIElementDrawParams.MirrorPoint( info.ContentRectangle, ref sep1 );
                }

                pen = CreatePen( pen, this.MSColors.SeparatorDark, 1f );
                e.Graphics.DrawLine( pen, sep0, sep1 );

                #endregion // Draw separator
            }
            else
            {
                #region Draw Image Area Background

                // drawArgs is the image corner. In right-to-left it is mirrored and moved left by
                // the image width. The image itself later moves 4 more scaled pixels left, but the
                // check box does not.
                Point drawArgs = contentRect.Location;

                if ( isRightToLeft )
                {
                    // mirror
                    UIElementDrawParams.MirrorPoint( contentRect, ref drawArgs );
                    drawArgs.X -= imgSize.Width;
                }

                // Draw image background and border
                if ( info.Checked )
                {
                    // The check box is the image size plus 3 on each axis. It sits 1 pixel right
                    // of and below the corner, or 3 pixels left of it in right-to-left.
                    int xOffset = isRightToLeft ? -3 : 1;
                    Rectangle backRect = new Rectangle( drawArgs.X + xOffset, drawArgs.Y + 1, imgSize.Width + 3, imgSize.Height + 3 );
                    if ( info.Enabled )
                    {
                        MenuStyle style = this.Style;
                        // Selected Office2003 and VisualStudio2005 items use the pressed dark
                        // color. The other four styles use their table's ContextMenuImageBackColor
                        // whether selected or not. Unselected Office2003 and VisualStudio2005
                        // items use the pressed light color. A disabled item gets only a GrayText
                        // frame with no fill.
                        if ( info.Selected &&
                            style != MenuStyle.Office2007 &&
                            style != MenuStyle.ScenicRibbon &&
                            style != MenuStyle.Office2010 &&
                            style != MenuStyle.Office2013 )
                        {
                            FillRect( e.Graphics, backRect, this.MSColors.HighlightPressedGradientDark );
                        }
                        else if ( style == MenuStyle.Office2007 )
                        {
                            FillRect( e.Graphics, backRect, Office2007ColorTable.Colors.ContextMenuImageBackColor );
                        }
                        else if ( style == MenuStyle.ScenicRibbon )
                        {
                            FillRect( e.Graphics, backRect, ScenicRibbonColorTable.Colors.ContextMenuImageBackColor );
                        }
                        else if ( style == MenuStyle.Office2010 )
                        {
                            FillRect( e.Graphics, backRect, Office2010ColorTable.Colors.ContextMenuImageBackColor );
                        }
                        else if ( style == MenuStyle.Office2013 )
                        {
                            FillRect( e.Graphics, backRect, Office2013ColorTable.Colors.ContextMenuImageBackColor );
                        }
                        else
                        {
                            FillRect( e.Graphics, backRect, this.MSColors.HighlightPressedGradientLight );
                        }

                        if ( style == MenuStyle.Office2007 )
                            pen = CreatePen( pen, Office2007ColorTable.Colors.ColorBoxHotTrackedBorder1, 1F );
                        else if ( style == MenuStyle.ScenicRibbon )
                            pen = CreatePen( pen, ScenicRibbonColorTable.Colors.ContextMenuImageBorderColor, 1F );
                        else if ( style == MenuStyle.Office2010 )
                            pen = CreatePen( pen, Office2010ColorTable.Colors.ContextMenuImageBorderColor, 1F );
                        else if ( style == MenuStyle.Office2013 )
                            pen = CreatePen( pen, Office2013ColorTable.Colors.ContextMenuImageBorderColor, 1F );
                        else
                            pen = CreatePen( pen, this.MSColors.PopupMenuBorder, 1f );
                    }
                    else
                    {
                        pen = CreatePen( pen, SystemColors.GrayText, 1F );
                    }
                    e.Graphics.DrawRectangle( pen, backRect );
                }

                #endregion // Draw Image Area Background

                // Deflates the text rectangle by one pixel on every side before its width is
                // adjusted.
                contentRect.Inflate( -1, -1 );

                #region Draw Image

                Image imgToDraw = info.GetImage( );

                if ( isRightToLeft )
                {
                    drawArgs.X -= DpiUtilities.ConvertToScaledDpi( control, 4 );
                }

                if ( null != imgToDraw )
                {
                    Image newImg = null;
                    try
                    {
                        if ( imgToDraw is Bitmap )
                            imgToDraw = newImg = CopyImageHelper( imgToDraw, imgSize, info.MakeImageTransparent );

                        // Places the image 3 scaled pixels from the corner, inside the
                        // 3-pixel-larger check box.
                        int offSet = DpiUtilities.ConvertToScaledDpi( control, 3 );

                        if ( info.Enabled )
                        {
                            e.Graphics.DrawImage( imgToDraw, drawArgs.X + offSet, drawArgs.Y + offSet, imgSize.Width, imgSize.Height );
                        }
                        else
                        {
                            DrawDisabledImage( e.Graphics, imgToDraw, new Point( drawArgs.X + offSet, drawArgs.Y + offSet ), imgSize );
                        }
                    }
                    finally
                    {
                        if ( newImg != null )
                            newImg.Dispose( );
                    }
                }
                else if ( info.Checked )
                {
                    MenuStyle style = this.Style;
                    // These four styles draw the cached bitmap check glyph unscaled at a fixed
                    // 2-pixel offset. The rest draw the system checkmark in a style-dependent
                    // color.
                    if ( style == MenuStyle.Office2007 ||
                        style == MenuStyle.ScenicRibbon ||
                        style == MenuStyle.Office2013 ||
                        style == MenuStyle.Office2010 )
                    {
                        Bitmap glyph = this.Office2007CheckGlyph;
                        e.Graphics.DrawImageUnscaled( glyph,
                            new Rectangle( drawArgs.X + 2, drawArgs.Y + 2, glyph.Width, glyph.Height ) );
                    }
                    else
                    {
                        // Draw checked glyphs.			
                        Color foreColor;
                        if ( style == MenuStyle.Office2007 )
                            foreColor = Office2007ColorTable.Colors.ContextMenuForeColor;
                        else if ( style == MenuStyle.ScenicRibbon )
                            foreColor = ScenicRibbonColorTable.Colors.MenuItemForeColor;
                        else if ( style == MenuStyle.Office2010 )
                            foreColor = Office2010ColorTable.Colors.MenuItemForeColor;
                        else if ( style == MenuStyle.Office2013 )
                            foreColor = Office2013ColorTable.Colors.MenuItemForeColor;
                        else
                            foreColor = SystemColors.MenuText;

                        DrawMenuGlyph( e.Graphics, new Rectangle( drawArgs.X + 3, drawArgs.Y + 3, imgSize.Width, imgSize.Height ), MenuGlyph.Checkmark, foreColor );
                    }
                }

                #endregion // Draw Image

                // Adjusted as in the other routines: the image column is removed, and in
                // left-to-right layouts the arrow area as well.
                contentRect.Width -= imageAreaSize.Width;

                // Adjust the rect to exclude the check area
                if ( !isRightToLeft )
                {
                    contentRect.X += imageAreaSize.Width;
                    contentRect.Width -= this.ArrowAreaWidth;
                }

                #region Draw Text

                Color foreground;

                // Disabled text uses the table's disabled color where one exists. Office2003,
                // VisualStudio2005 and Office2007 get GrayText.
                if ( !info.Enabled )
                {
                    foreground = this.Style == MenuStyle.ScenicRibbon ? ScenicRibbonColorTable.Colors.MenuItemForeColorDisabled :
                        this.Style == MenuStyle.Office2010 ? Office2010ColorTable.Colors.MenuItemForeColorDisabled :
                        this.Style == MenuStyle.Office2013 ? Office2013ColorTable.Colors.MenuItemForeColorDisabled :
                        SystemColors.GrayText;
                }
                else
                {
                    // Enabled text color does not change with selection in this routine.
                    foreground = this.Style == MenuStyle.Office2007 ? Office2007ColorTable.Colors.ContextMenuForeColor :
                        this.Style == MenuStyle.ScenicRibbon ? ScenicRibbonColorTable.Colors.MenuItemForeColor :
                        this.Style == MenuStyle.Office2010 ? Office2010ColorTable.Colors.MenuItemForeColor :
                        this.Style == MenuStyle.Office2013 ? Office2013ColorTable.Colors.MenuItemForeColor :
                        SystemColors.WindowText;
                }

                using ( StringFormat stringFormat = this.GetStringFormat( info.Selected ) )
                {
                    this.DrawText( e.Graphics, e.Item, foreground, contentRect, stringFormat );
                }

                #endregion // Draw Text
            }

            #endregion // Draw Separator

            if ( pen != null )
                pen.Dispose( );
        }

        #endregion // Draw2003Item

        #region Draw2008Item

        /// <summary>
        /// VisualStudio2008 look. The item moves 3 pixels right (2 then 1) and loses 6 pixels of
        /// width (4 then 2). It is also one pixel shorter unless it is the bottom item of its
        /// group, which leaves a gap between adjacent highlights. Example: X=0 and width 200 become
        /// X=3 and width 194.
        /// </summary>
        private void Draw2008Item( ToolStripItemRenderEventArgs e )
        {
            ItemDrawingInfo info = new ItemDrawingInfo( e.Item, this.contextMenuManager );
            bool isLast = IsBottomItem( e.Item );
            Rectangle contentRect = info.ContentRectangle;
            bool isSeparator = info.IsSeparator;
            bool isSelected = info.Selected;

            contentRect.Size -= new Size( 4, 0 );
            contentRect.X += 2;
            if ( !isLast )
                contentRect.Height -= 1;

            Size imgSize = this.GetImageSize( );
            Size imageAreaSize = this.GetImageAreaSize( );
            // The image column height is taken from the item's un-inset rectangle.
            imageAreaSize.Height = info.ContentRectangle.Height;

            #region Draw 2008 Background

            Pen pen = null;
            bool isRightToLeft = this.contextMenuManager.IsRightToLeft;

            // Inflate for padding
            contentRect.Width -= 2;
            contentRect.X += 1;

            if ( !isSeparator && isSelected )
            {
                // Blend factors 0, 1, 1 at positions 0, 0.5, 1 fade the top half from light to
                // dark and keep the bottom half solid dark. The fill is one pixel inside the
                // border rectangle, so the rounded border drawn next does not overlap it.
                float splitPoint = 0.5F;

                LinearGradientBrush gradient = new LinearGradientBrush(
                    contentRect,
                    VisualStudio2008ColorTable.Colors.MenuItemHighlightGradientLight,
                    VisualStudio2008ColorTable.Colors.MenuItemHighlightGradientDark,
                    LinearGradientMode.Vertical );

                Blend blend = new Blend( 3 );
                blend.Positions = new float[] { 0, splitPoint, 1.0F };
                blend.Factors = new float[] { 0.0F, 1.0F, 1.0F };
                gradient.Blend = blend;

                // Deflate for _outer_ highlight rectangle
                e.Graphics.FillRectangle( gradient, Rectangle.Inflate( contentRect, -1, -1 ) );

                // TempDrawCache wraps the Graphics for DrawUtility.DrawBorders and is disposed
                // right after. The border uses the Rounded3 style in the table's highlight border
                // color.
                using ( TempDrawCache drawCache = new TempDrawCache( e.Graphics, ColorRenderMode.Color ) )
                {
                    DrawUtility.DrawBorders(
                        e.Graphics,
                        UIElementBorderStyle.Rounded3,
                        Border3DSide.All,
                        VisualStudio2008ColorTable.Colors.MenuItemHighlightBorder,
                        Color.Empty,
                        Color.Empty,
                        contentRect,
                        contentRect,
						false,
                        drawCache,
						false );
                }
            }

            #endregion // Draw 2008 Background

            Control control = this.contextMenuManager.SourceControl;

            if ( isSeparator )
            {
                #region Draw separator

                // The separator indent matches Draw2003Item, but no right-to-left mirroring is
                // applied, so the line keeps its left-to-right position.
                int offSet = this.PreTextSpace + imageAreaSize.Width;
                contentRect.X += offSet;
                contentRect.Width -= offSet;
                contentRect.Y += 1;

                Point sep0 = contentRect.Location;
                Point sep1 = sep0;
                sep1.X += contentRect.Width;

                pen = CreatePen( pen, this.MSColors.SeparatorDark, 1f );
                e.Graphics.DrawLine( pen, sep0, sep1 );

                #endregion // Draw separator
            }
            else
            {
                #region Draw Image Area Background

                Point drawArgs = contentRect.Location;

                if ( isRightToLeft )
                {
                    // mirror
                    UIElementDrawParams.MirrorPoint( contentRect, ref drawArgs );
                    drawArgs.X -= imgSize.Width;
                }

                // Draw image background and border
                if ( info.Checked )
                {
                    // Same box geometry as Draw2003Item. Selected checked items use the highlight
                    // checkmark colors, and the others use the plain checkmark colors.
                    int xOffset = isRightToLeft ? -3 : 1;
                    Rectangle backRect = new Rectangle( drawArgs.X + xOffset, drawArgs.Y + 1, imgSize.Width + 3, imgSize.Height + 3 );
                    if ( info.Enabled )
                    {
                        if ( isSelected )
                        {
                            FillRect( e.Graphics, backRect, VisualStudio2008ColorTable.Colors.MenuItemCheckmarkHighlight );
                            pen = CreatePen( pen, VisualStudio2008ColorTable.Colors.MenuItemCheckmarkHighlightBorder, 1F );
                        }
                        else
                        {
                            FillRect( e.Graphics, backRect, VisualStudio2008ColorTable.Colors.MenuItemCheckmark );
                            pen = CreatePen( pen, VisualStudio2008ColorTable.Colors.MenuItemCheckmarkBorder, 1F );
                        }
                    }
                    else
                    {
                        pen = CreatePen( pen, SystemColors.GrayText, 1F );
                    }
                    e.Graphics.DrawRectangle( pen, backRect );
                }

                #endregion // Draw Image Area Background

                contentRect.Inflate( -1, -1 );

                #region Draw Image

                Image imgToDraw = info.GetImage( );

                if ( isRightToLeft )
                {
                    drawArgs.X -= DpiUtilities.ConvertToScaledDpi( control, 4 );
                }

                // The same 3-pixel scaled offset serves the image and the check glyph. The glyph
                // here is always the system checkmark.
                int offSet = DpiUtilities.ConvertToScaledDpi( control, 3 );
                if ( null != imgToDraw )
                {
                    Image newImg = null;
                    try
                    {
                        if ( imgToDraw is Bitmap )
                            imgToDraw = newImg = CopyImageHelper( imgToDraw, imgSize, info.MakeImageTransparent );

                        if ( info.Enabled )
                        {
                            e.Graphics.DrawImage( imgToDraw, drawArgs.X + offSet, drawArgs.Y + offSet, imgSize.Width, imgSize.Height );
                        }
                        else
                        {
                            DrawDisabledImage( e.Graphics, imgToDraw, new Point( drawArgs.X + offSet, drawArgs.Y + offSet ), imgSize );
                        }
                    }
                    finally
                    {
                        if ( newImg != null )
                            newImg.Dispose( );
                    }
                }
                else if ( info.Checked )
                {
                    // Draw checked glyphs.			
                    Color foreColor = VisualStudio2008ColorTable.Colors.ContextMenuForeColor;

                    DrawMenuGlyph( e.Graphics, new Rectangle( drawArgs.X + offSet, drawArgs.Y + offSet, imgSize.Width, imgSize.Height ),
                        MenuGlyph.Checkmark, foreColor );
                }

                #endregion // Draw Image

                // Subtracts the image column less PreTextSpace, so this text area starts 8 pixels
                // wider than in the other routines. Example: a 23-pixel column and PreTextSpace 8
                // take 15 pixels. Left to right then moves X right by 23 and removes the 16-pixel
                // arrow area; right to left takes 4 more pixels off the width instead.
                contentRect.Width -= imageAreaSize.Width - this.PreTextSpace;

                // Adjust the rect to exclude the check area
                if ( !isRightToLeft )
                {
                    contentRect.X += imageAreaSize.Width;
                    contentRect.Width -= this.ArrowAreaWidth;
                }
                else
                {
                    contentRect.Width -= 4;
                }

                #region Draw Text

                Color foreground;

                if ( !info.Enabled )
                {
                    foreground = SystemColors.GrayText;
                }
                else if ( isSelected )
                {
                    foreground = VisualStudio2008ColorTable.Colors.ContextMenuHighlightForeColor;
                }
                else
                {
                    foreground = VisualStudio2008ColorTable.Colors.ContextMenuForeColor;
                }

                using ( StringFormat stringFormat = this.GetStringFormat( isSelected ) )
                {
                    this.DrawText( e.Graphics, e.Item, foreground, contentRect, stringFormat );
                }

                #endregion //Draw Text
            }

            if ( pen != null )
                pen.Dispose( );
        }

        #endregion // Draw2008Item

		/// <summary>
		/// OfficeXP look, also used for unlisted styles. The item shrinks by 1 pixel in width and
		/// height, and by one more in height when it is not the bottom item. It is then inset 1
		/// pixel at the left and narrowed by 2. Selection is a flat HighlightMouseOver fill with a
		/// HighlightBorder frame.
		/// </summary>
		private void DrawXPItem( ToolStripItemRenderEventArgs e )
		{
			ItemDrawingInfo info = new ItemDrawingInfo( e.Item, this.contextMenuManager );
			bool isLast = IsBottomItem( e.Item );
			Rectangle contentRect = info.ContentRectangle;
			bool isSeparator = info.IsSeparator;
			bool isSelected = info.Selected;

			contentRect.Size -= new Size( 1, 1 );
			if ( !isLast )
				contentRect.Height -= 1;

			Size imgSize = this.GetImageSize( );
			Size imageAreaSize = this.GetImageAreaSize( );
			imageAreaSize.Height = info.ContentRectangle.Height;

			#region Draw XP Background

			Pen pen = null;
			bool isRightToLeft = this.contextMenuManager.IsRightToLeft;

			// Inflate for padding
			contentRect.Width -= 2;
			contentRect.X += 1;

			if ( !isSeparator && isSelected )
			{
				FillRect( e.Graphics, contentRect, XPItemColor.HighlightMouseOver );

				pen = CreatePen( pen, XPItemColor.HighlightBorder, 1F );
				e.Graphics.DrawRectangle( pen, contentRect );
			}

			#endregion // Draw XP Background

			if ( isSeparator )
			{
				#region Draw separator

				int offSet = this.PreTextSpace + imageAreaSize.Width;
				contentRect.X += offSet;
				contentRect.Width -= offSet;
				contentRect.Y += 1;

				Point sep0 = contentRect.Location;
				Point sep1 = sep0;
				sep1.X += contentRect.Width;

				if ( isRightToLeft )
				{
					UIElementDrawParams.MirrorPoint( info.ContentRectangle, ref sep0 );
					UIElementDrawParams.MirrorPoint( info.ContentRectangle, ref sep1 );
				}

				pen = CreatePen( pen, XPItemColor.ToolSeparator, 1F );
				e.Graphics.DrawLine( pen, sep0, sep1 );

				#endregion // Draw separator
			}
			else
			{
				#region Draw Image Area Background

				Point drawArgs = contentRect.Location;

				if ( isRightToLeft )
				{
					// mirror
					UIElementDrawParams.MirrorPoint( contentRect, ref drawArgs );
					drawArgs.X -= imgSize.Width;
				}

				// Draw image background and border
				if ( info.Checked )
				{
					// The check box has the same geometry as in the other Office routines. It is
					// filled only when selected and always framed, with no separate disabled
					// color.
					int xOffset = isRightToLeft ? -3 : 1;
					Rectangle backRect = new Rectangle( drawArgs.X + xOffset, drawArgs.Y + 1, imgSize.Width + 3, imgSize.Height + 3 );
					if ( isSelected )
						FillRect( e.Graphics, backRect, XPItemColor.HighlightMouseDown );
					pen = CreatePen( pen, XPItemColor.HighlightBorder, 1F );
					e.Graphics.DrawRectangle( pen, backRect );
				}

				#endregion // Draw Image Area Background

				contentRect.Inflate( -1, -1 );

				#region Draw Image

				Image img = info.GetImage( );

				Control control = this.contextMenuManager.SourceControl;

				if ( isRightToLeft )
				{
					drawArgs.X -= DpiUtilities.ConvertToScaledDpi( control, 4 );
				}

				// imgRect sits 3 scaled pixels inside the corner and serves both the image and the
				// check glyph.
				int offSet = DpiUtilities.ConvertToScaledDpi( control, 3 );
				Rectangle imgRect = new Rectangle( drawArgs.X + offSet, drawArgs.Y + offSet, imgSize.Width, imgSize.Height );
				if ( null != img )
				{
					Image imgToDraw = img;
					Image newImg = null;
					try
					{
						if ( imgToDraw is Bitmap )
							imgToDraw = newImg = CopyImageHelper( imgToDraw, imgSize, info.MakeImageTransparent );

						// offSet is reused as a 1-pixel scaled nudge. A selected item draws a
						// grayed copy 1 pixel down-right and the normal image 1 pixel up-left, so
						// the image appears lifted over its gray copy. Selected is tested before
						// Enabled, so a disabled item that still counts as selected gets this look
						// too.
						offSet = DpiUtilities.ConvertToScaledDpi( control, 1 );

						if ( isSelected )
						{
							DrawDisabledImage( e.Graphics, imgToDraw, new Point( imgRect.X + offSet, imgRect.Y + offSet ), imgSize );
							e.Graphics.DrawImage( imgToDraw, imgRect.X - offSet, imgRect.Y - offSet, imgSize.Width, imgSize.Height );

                        }
                        else if ( info.Enabled )
                        {
                            e.Graphics.DrawImage( imgToDraw, imgRect.X, imgRect.Y, imgSize.Width, imgSize.Height );
                        }
                        else
                        {
                            DrawDisabledImage( e.Graphics, imgToDraw, new Point( imgRect.X, imgRect.Y ), imgSize );
                        }
                    }
                    finally
                    {
                        if ( newImg != null )
                            newImg.Dispose( );
                    }
                }
                else if ( info.Checked )
                {
                    // Draw checked glyphs.			
                    Color foreColor = SystemColors.MenuText;
                    DrawMenuGlyph( e.Graphics, imgRect, MenuGlyph.Checkmark, foreColor );
                }
                #endregion // Draw Image

                contentRect.Width -= imageAreaSize.Width;

                // Adjust the rect to exclude the check area
                if ( !isRightToLeft )
                {
                    contentRect.X += imageAreaSize.Width;
                    contentRect.Width -= this.ArrowAreaWidth;
                }

                #region Draw Text

                Color foreground;

                if ( !info.Enabled )
                {
                    foreground = SystemColors.GrayText;
                }
                else if ( isSelected )
                {
                    // Selected text uses MenuText and unselected text uses WindowText, both system
                    // colors.
                    foreground = SystemColors.MenuText;
                }
                else
                {
                    foreground = SystemColors.WindowText;
                }

                using ( StringFormat stringFormat = this.GetStringFormat( isSelected ) )
                {
                    this.DrawText( e.Graphics, e.Item, foreground, contentRect, stringFormat );
                }

                #endregion // Draw Text
            }

            if ( pen != null )
                pen.Dispose( );
        }

        /// <summary>
        /// Owner-styled look. The manager raises an event for each item to supply an AppearanceData
        /// and a border style. This routine paints back color, background image, borders, image,
        /// check glyph, separator and text from that appearance, falling back to the Office2013
        /// table. The method draws no selection highlight of its own; the event receives the render
        /// args and the item.
        /// </summary>
        private void DrawOwnerStyledItem( ToolStripItemRenderEventArgs e )
        {
            ItemDrawingInfo info = new ItemDrawingInfo( e.Item, this.contextMenuManager );
            bool isLast = IsBottomItem( e.Item );
            Rectangle contentRect = info.ContentRectangle;
            bool isSeparator = info.IsSeparator;
            bool isSelected = info.Selected;

            contentRect.Width -= 4;
            contentRect.X += 2;

            UIElementBorderStyle itemBorderStyle = UIElementBorderStyle.Default;
            ContextMenuItem contextMenuItem = ContextMenuManager.GetContextMenuItemFromToolStripItem( e.Item );
            // itemBorderStyle starts as Default and the event may replace it. When the handler
            // leaves BackColor unset it defaults to the table's MenuDroppedBackColor, so the row
            // still has a fill color.
            AppearanceData appearance = this.contextMenuManager.FireResolveOwnerStyledMenuItemAppearanceEvent( e, contextMenuItem, ref itemBorderStyle );
            if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
                appearance.BackColor = MSColors.MenuDroppedBackColor;

            // Borders are drawn, and the background is clipped to the border's shape, only when
            // the border alpha is not Transparent.
            bool drawBorders = Alpha.Transparent != appearance.BorderAlpha;

			using ( Region borderRegion = DrawUtility.CreateBorderRegion( contentRect, itemBorderStyle ) )
			{
				// Captures the original clip and restores it after the background, so later
				// drawing is not confined to the border region.
				Region origClip = e.Graphics.Clip;

				if ( drawBorders )
					e.Graphics.Clip = borderRegion;

				DrawUtility.DrawBackColor( null, e.Graphics, ref appearance, contentRect, contentRect, info.Enabled );

				if ( appearance.HasPropertyBeenSet( AppearancePropFlags.ImageBackground ) )
					DrawUtility.DrawImageBackground( e.Graphics, ref appearance, AlphaBlendMode.Optimized, contentRect, null, contentRect, null );

				e.Graphics.Clip = origClip;
			}

			if ( drawBorders )
				DrawUtility.DrawBorders( e.Graphics, itemBorderStyle, Border3DSide.All, ref appearance, Infragistics.Win.AlphaBlendMode.Standard, contentRect, contentRect, ColorRenderMode.Color );

            // This shrink, and the bottom-item check, happen after the background and borders are
            // painted. They affect only the positions of the image, separator and text.
            contentRect.Size -= new Size( 1, 1 );
            if ( !isLast )
                contentRect.Height -= 1;

            Size imgSize = this.GetImageSize( );
            Size imageAreaSize = this.GetImageAreaSize( );
            imageAreaSize.Height = info.ContentRectangle.Height;

            bool isRightToLeft = this.contextMenuManager.IsRightToLeft;

            Rectangle imageAreaRect = new Rectangle( contentRect.Location, imageAreaSize );
            if ( isRightToLeft )
                UIElementDrawParams.MirrorRect( contentRect, ref imageAreaRect, false );

            Control control = this.contextMenuManager.SourceControl;

            if ( isSeparator )
            {
                #region Draw Separator

                int offSet = this.PreTextSpace + imageAreaSize.Width;
                contentRect.X += offSet;
                contentRect.Width -= offSet;
                // The separator sits at the vertical middle of the row plus one pixel. Its color
                // comes from BorderColor3DBase, then ForeColor, then the table's SeparatorDark.
                // The pen is created fresh and disposed by the using block.
                contentRect.Y += contentRect.Height / 2 + 1;

                Point sep0 = contentRect.Location;
                Point sep1 = sep0;
                sep1.X += contentRect.Width;

                if ( isRightToLeft )
                {
                    UIElementDrawParams.MirrorPoint( info.ContentRectangle, ref sep0 );
                    UIElementDrawParams.MirrorPoint( info.ContentRectangle, ref sep1 );
                }

                Color color = this.MSColors.SeparatorDark;
                if ( appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
                    color = appearance.BorderColor3DBase;
                else if ( appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
                    color = appearance.ForeColor;

                using ( Pen pen = CreatePen( null, color, 1f ) )
                    e.Graphics.DrawLine( pen, sep0, sep1 );

                #endregion // Draw Separator
            }
            else
            {
                #region Draw Image Area

                Point drawArgs = contentRect.Location;

                if ( isRightToLeft )
                {
                    // mirror
                    UIElementDrawParams.MirrorPoint( contentRect, ref drawArgs );
                    drawArgs.X -= imgSize.Width;
                }

                contentRect.Inflate( -1, -1 );

                #region Draw Image

                // An image set on the appearance replaces the manager's image for this item.
                Image img = appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) 
                    ? appearance.GetImage( null ) : info.GetImage( );

                if ( isRightToLeft )
                {
                    drawArgs.X -= DpiUtilities.ConvertToScaledDpi( control, 4 );
                }

                if ( null != img )
                {
                    Image imgToDraw = img;
                    Image newImg = null;
                    try
                    {
                        // MakeImageTransparent still comes from the item, even when the image came
                        // from the appearance.
                        if ( imgToDraw is Bitmap )
                            imgToDraw = newImg = CopyImageHelper( imgToDraw, imgSize, info.MakeImageTransparent );

                        int offSet = DpiUtilities.ConvertToScaledDpi( control, 3 );

                        if ( info.Enabled )
                        {
                            e.Graphics.DrawImage( imgToDraw, drawArgs.X + offSet, drawArgs.Y + offSet, imgSize.Width, imgSize.Height );
                        }
                        else
                        {
                            DrawDisabledImage( e.Graphics, imgToDraw, new Point( drawArgs.X + offSet, drawArgs.Y + offSet ), imgSize );
                        }
                    }
                    finally
                    {
                        if ( newImg != null )
                            newImg.Dispose( );
                    }
                }
                else if ( info.Checked )
                {
                    // Draw checked glyphs.
                    Bitmap glyph = this.Office2007CheckGlyph;
                    // A checked item without an image gets the cached bitmap glyph, unscaled.
                    e.Graphics.DrawImageUnscaled( glyph,
                        new Rectangle( drawArgs.X + 2, drawArgs.Y + 2, glyph.Width, glyph.Height ) );
                }

                #endregion // Draw Image

                contentRect.Width -= imageAreaSize.Width;

                // Adjust the rect to exclude the check area
                if ( !isRightToLeft )
                {
                    contentRect.X += imageAreaSize.Width;
                    contentRect.Width -= this.ArrowAreaWidth;
                }

                #endregion // Draw Image Area

                #region Draw Text

                Color foreground;

                if ( !info.Enabled )
                {
                    // Text colors come from the appearance when set, otherwise from the Office2013
                    // enabled or disabled menu colors.
                    foreground = appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled )
                        ? appearance.ForeColorDisabled : Office2013ColorTable.Colors.MenuItemForeColorDisabled;
                }
                else
                {
                    foreground = appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor )
                        ? appearance.ForeColor : Office2013ColorTable.Colors.MenuItemForeColor;
                }

                using ( StringFormat stringFormat = this.GetStringFormat( isSelected ) )
                {
                    this.DrawText( e.Graphics, e.Item, foreground, contentRect, stringFormat );
                }

                #endregion // Draw Text
            }
        }


        /// <summary>
        /// Creates a solid brush for each call and disposes it after the fill.
        /// </summary>
        private static void FillRect( Graphics g, Rectangle rect, Color color )
        {
            Brush brush = Utilities.CreateSolidBrush( color );
            g.FillRectangle( brush, rect );
            brush.Dispose( );
        }

		/// <summary>
		/// Combines the manager's zoom with the source control's DPI scaling relative to the system
		/// DPI, and returns null when there is no manager. Zoom 1.5 at scaling 1.25 gives 1.875. No
		/// zoom at scaling 1 gives null, and no zoom at scaling 1.5 gives 1.5. A set zoom of 1 at
		/// scaling 1 still returns 1 rather than null, so a zoomed font is built in that case.
		/// </summary>
		private float? GetCombinedZoomFactorAndDpiScalingFactorResolved( )
		{
            ContextMenuManager contextMenuManager = this.contextMenuManager;
            if (contextMenuManager is null)
                return null;

            float? zoomFactor = contextMenuManager.ZoomFactor;
			Control sourceControl = contextMenuManager.SourceControl;

			float scalingFactor = DpiUtilities.GetControlDpiScalingFactorRelativeToSystemDpi( sourceControl );

			if ( zoomFactor.HasValue )
				return zoomFactor.Value * scalingFactor;

			// If scale factor is 1 i.e. the DPI for the control is the same as the system DPI,
			// return null so the context menu's item don't appear wider or taller.
			//
			if ( scalingFactor == 1 )
				return null;

			return scalingFactor;
		}

		/// <summary>
		/// Image size plus the style's DPI-scaled padding. For the Office family at 100% with a
		/// 16-pixel image, this is 16+7 by 16+4 = 23 by 20. Callers overwrite the height with the
		/// item height.
		/// </summary>
		protected virtual Size GetImageAreaSize( )
		{
			Size imgSize = this.GetImageSize( );

			Size imageSize = imgSize + this.ImageAreaPadding;
			
			return imageSize;
		}

        /// <summary>
        /// Starts from the manager's ImageSize, or 16 by 16 with no manager. It grows to a square
        /// when the image plus vertical padding would be shorter than the zoomed menu font.
        /// Example: a 16-pixel image, padding height 4 and font height 24 give 20 &lt; 24, so the
        /// size becomes 20 by 20. When no growth is needed a non-square size is kept.
        /// </summary>
        protected Size GetImageSize( )
        {
            Size size = ImageSizeDefault;

            if ( null != contextMenuManager )
                size = contextMenuManager.ImageSize;

            Size padding = ImageAreaPadding;
            Font font = GetScaledZoomedMenuFont();
            if ( size.Height + padding.Height < font.Height )
            {
                int newSize = font.Height - padding.Height;
                size = new Size( newSize, newSize );
            }
            return size;
        }

        /// <summary>
        /// Turns the item's checked, enabled and selected state into DrawItemState flags, with the
        /// same rules as painting, including the disabled-highlight rule in
        /// ItemDrawingInfo.Selected. The item must be on a ToolStrip whose Renderer is this
        /// renderer type, because the manager is read from that renderer. A checked, disabled,
        /// unselected item yields Checked | Disabled.
        /// </summary>
        internal static DrawItemState GetItemState( ToolStripItem item )
        {
            ContextMenuManager manager = null;

            ToolStrip toolStrip = item.GetCurrentParent( );
            ContextMenuManagerToolStripRenderer renderer = toolStrip.Renderer as ContextMenuManagerToolStripRenderer;

            manager = renderer.contextMenuManager;

            ItemDrawingInfo drawArgs = new ItemDrawingInfo( item, manager );

            DrawItemState state = 0;

            if (drawArgs.Checked)
                state = state | DrawItemState.Checked;

            if (!drawArgs.Enabled)
                state = state | DrawItemState.Disabled;

            if (drawArgs.Selected)
                state = state | DrawItemState.Selected;

            return state;
        }

        /// <summary>
        /// Returns a new StringFormat that the caller owns, and every caller here disposes it in a
        /// using block. NoWrap keeps items on one line, HotkeyPrefix.Show underlines the mnemonic
        /// after an ampersand, and text is centered vertically. DrawText later overwrites
        /// Alignment.
        /// </summary>
        protected StringFormat GetStringFormat( bool selected )
        {
            bool isRightToLeft = this.contextMenuManager.IsRightToLeft;

            StringFormat format = new StringFormat( StringFormatFlags.NoWrap | StringFormatFlags.FitBlackBox );

            if ( isRightToLeft )
                format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;

            format.HotkeyPrefix = HotkeyPrefix.Show;
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            return format;
        }

        #region IsBottomItem

        /// <summary>
        /// True when the item is last among its siblings or the next sibling is a separator,
        /// letting item routines skip the one-pixel gap below it. Returns false for an item with a
        /// negative index, and for a mapped ContextMenuItem with no Owner or no parent collection.
        /// With 5 siblings and index 4, count is 4 and 4 &lt;= 4 gives true; index 2 with a
        /// separator at index 3 is also true.
        /// </summary>
        protected bool IsBottomItem( ToolStripItem item )
        {
            int idx = ContextMenuManager.GetItemIndex( item );
            if ( idx < 0 )
                return false;

            if ( item is IProvideContextMenuItem )
            {
                ContextMenuItem menuItem = ContextMenuManager.GetContextMenuItemFromToolStripItem( item );
                if ( menuItem.Owner == null )
                    return false;

                // get our parent if we have one
                ContextMenuItemCollection siblings = menuItem.ParentCollection;
                if ( siblings == null )
                    return false;

                int count = siblings.Count - 1;
                if ( count <= idx )
                    return true;

                ContextMenuItem next = siblings[ idx + 1 ];
                if ( next.IsSeparator )
                    return true;
            }
            else
            {
                // Plain ToolStripItems are checked against the Items of the ToolStrip currently
                // showing them, using the same index from GetItemIndex.
                ToolStrip toolStrip = item.GetCurrentParent( );
                if ( toolStrip == null )
                    return false;

                ToolStripItemCollection siblings = toolStrip.Items;
                if ( siblings == null )
                    return false;

                int count = siblings.Count - 1;
                if ( count <= idx )
                    return true;

                ToolStripItem next = siblings[ idx + 1 ];
                if ( ContextMenuItem.IsItemSeparator( next ) )
                    return true;
            }

            return false;
        }

        #endregion //IsBottomItem

        #endregion // Methods

		#region MenuFont

		/// <summary>
		/// Returns the system menu font when no zoom or DPI factor applies, otherwise a font built
		/// for the combined factor. GetImageSize uses only its Height.
		/// </summary>
		private Font GetScaledZoomedMenuFont( )
		{
			Font font = SystemInformation.MenuFont;

			float? combZoomFactor = this.GetCombinedZoomFactorAndDpiScalingFactorResolved( );
			if ( null != combZoomFactor )
			{
				Font scaledZoomedMenuFont = Utilities.GetFontForZoomFactor( font, combZoomFactor.Value, false );
				font = scaledZoomedMenuFont;
			}

			return font;
		}

		#endregion // MenuFont
    }
}
