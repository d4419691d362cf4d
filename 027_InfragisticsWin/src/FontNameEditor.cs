using System;
using System.ComponentModel;
using System.Drawing.Text;
using System.Collections; // IEnumerator
using System.Collections.Generic; // List<> & IEnumerator<>
using System.Drawing; // Bitmap
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Infragistics.Win
{

    #region FontNameEditor class

    /// <summary>
    /// An editor used to edit font names.
    /// </summary>
    /// <remarks>
    /// <p class="body">A <see cref="FontNameEditor"/> provides a text box (<see cref="EmbeddableEditorBase.TextBox"/>) and a drop-down list (<see cref="FontNameEditor.ValueList"/>) to allow users to choose from a list of fonts. This is similar to Microsoft Word's font name box.</p>
    /// <p class="body">By default, the editor ensures that only a valid font name may be entered. Like the built-in String editor, it contains a list of fonts used to create a list of MRU items.</p>
    /// <seealso cref="EmbeddableEditorBase.AutoCompleteMode"/>
    /// <seealso cref="DropDownStyle"/>
    /// <seealso cref="ValueList"/>
    /// <seealso cref="MRUEntries"/>
    /// <seealso cref="MaxMRUItems"/>
    /// <seealso cref="InitializeMRUList"/>
    /// <seealso cref="ClearMRUList"/>
    /// <seealso cref="EmbeddableEditorBase.MRUList"/>
    /// <seealso cref="EmbeddableEditorBase.HasMRUList"/>
    /// <seealso cref="ShowFontNamesInFont"/>
    /// <seealso cref="ShowFontTypeIndicator"/>
    /// <seealso cref="RefreshList"/>
    /// </remarks>
	public class FontNameEditor
		: EditorWithCombo,
            IEmbeddableTextBoxListener,
            ICloneable
	{
        #region Private Vars

        private const float defaultFontSize = 12;

        private List<string> fontNameList;

        private System.EventHandler installedFontsChangedHandler;

        private Bitmap trueTypeFontImage;

        private ValueList internalValueList;

        /// <summary>
        /// Event handler for drawing the ValueListItems
        /// </summary>
        private DrawValueListItemEventHandler drawValueListItemHandler;

        private bool showFontNamesInFont = true;
        private bool showFontTypeIndicator = true;
        private bool repopulateValueList = true;
		
        private int longestItemWidth = -1;

        int selectedIndexBeforeDropDown = -1;

        #endregion Private Vars

        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="FontNameEditor"/>
        /// </summary>
        public FontNameEditor()
            : base()
        {
            this.Initialize();
        }

        /// <summary>
        /// Initializes a new <see cref="FontNameEditor"/>
        /// </summary>
        /// <param name="defaultOwner">The <see cref="EmbeddableEditorOwnerBase"/> object that owns this editor when no owner is specified explicitly.</param>
        public FontNameEditor(EmbeddableEditorOwnerBase defaultOwner)
            : base(defaultOwner)
        {
            this.Initialize();
        }

        #endregion // Constructors

        #region Base Class Overrides

        #region OnDispose (overridden)

        /// <summary>
        /// Called when disposing of this editor instance
        /// </summary>
        protected override void OnDispose()
        {
            // Unhooking from SystemEvents can throw; disposal continues regardless.
            try
            {
                this.HookIntoInstalledFontsChangedEvent(false);
            }
            catch
            {
            }

            if (this.internalValueList != null)
                internalValueList.InitializeValueListItems -= new System.EventHandler(this.OnInitializeValueListItems);

            // unhook from the draw event
            this.InternalValueList.DrawValueListItem -= this.DrawValueListItemHandler;

            this.drawValueListItemHandler = null;

            base.OnDispose();
        }

        #endregion OnDispose (overridden)

        #endregion Base Class Overrides

        #region Methods

        #region Internal Methods (for toolbars lookup table support)

        /// <summary>
        /// The list is built once, sorted by name, and kept until OnInstalledFontsChanged discards
        /// it; callers get the cached instance, not a copy.
        /// </summary>
        internal List<string> GetFontNameList()
        {
            if (this.fontNameList == null)
            {
                this.fontNameList = new List<string>(50);
                InstalledFontCollection installedFontCollection = new InstalledFontCollection();

                foreach (FontFamily installedFont in installedFontCollection.Families)
                    this.fontNameList.Add(installedFont.Name);

                this.fontNameList.Sort();
            }

            return this.fontNameList;
        }

        /// <summary>
        /// Creates a new collection on each call so the count reflects the currently installed
        /// fonts rather than the cached list.
        /// </summary>
        internal static int GetFontNameListCount()
        {
            InstalledFontCollection installedFontCollection = new InstalledFontCollection();
            // A constructor never returns null, so this check always passes.
            if (null != installedFontCollection)
                return installedFontCollection.Families.GetLength(0);

            return 0;
        }

        #endregion Internal Methods (for toolbars lookup table support)

        #region PopulateValueListWithFontNames

        /// <summary>
        /// Populates the value list with font names
        /// </summary>
        internal void PopulateValueListWithFontNames()
        {
            // If the value list items have been populated at least once
            // and the font names haven't changed after that, then the flag
            // is false and the value list items are not reinitialized.
            //
            if ( !this.repopulateValueList )
                return;

            this.repopulateValueList = false;

            List<string> fontNames = this.GetFontNameList();
            string fontName;
            
            // A count match is taken to mean the items already hold these names, so only the
            // contents version is bumped; a same-size change in the installed set would keep the
            // old names until the counts differ.
            if (this.InternalValueList.ValueListItems.Count == fontNames.Count)
            {
                this.InternalValueList.BumpContentsVersion();
                return;
            }

            this.InternalValueList.ValueListItems.Clear();

            ValueListItem valueListItem = null;

            for (int i = 0; i < fontNames.Count; i++)
            {
                fontName = fontNames[i];
                valueListItem = this.InternalValueList.ValueListItems.Add(fontName);
                
                if ( this.ShowFontNamesInFont )
                    valueListItem.Appearance.FontData.Name = fontName;
            }

            this.InternalValueList.BumpContentsVersion();
        }

        #endregion // PopulateValueListWithFontNames

        #region PermissionsSafeIsFontHumanReadable

        internal static bool PermissionsSafeIsFontHumanReadable(string fontName)
        {
            try
            {
                System.Security.Permissions.SecurityPermission permission = new System.Security.Permissions.SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

                if (Utilities.CanAssert)
                    permission.Assert();

                // When the Assert call or the check throws, the catch falls back to a charset test
                // that needs no unmanaged code.
                return DrawUtility.IsFontHumanReadable(fontName);
            }
            catch
            {
                // FontFamily.IsStyleAvailable uses win32 apis directly
                // so it requires unmanaged code permissions. If we don't have
                // unmanaged code permissions then we create a font object for the
                // specified font name and check whether the returned Font.GdiCharSet
                // is 2. GdiCharSet of 2 is "Symbol" and 0 is "Ansi".
                //
                System.Drawing.Font font = new System.Drawing.Font(fontName, 8.25f);
                if (font == null)
                    return false;

                int charsetValue = font.GdiCharSet;

                // Symbol = 2
                //
                bool isSymbolFont = (charsetValue == 2);

                // The font is disposed only on the path that reaches this line.
                font.Dispose();

                return !isSymbolFont;
            }
        }

        #endregion // PermissionsSafeIsFontHumanReadable

        #region GetImageRect

        /// <summary>
        /// Calculates rectangle to draw an image within based on the bounds of the area
        /// we are drawing in, original image size and the specified zoom factor.
        /// </summary>
        /// <param name="bounds">Width &amp; hieght of this rectangle are used when calculating the zoomed image size.</param>
        /// <param name="image">Image to be drawn.</param>
        /// <param name="zoomFactor">Zoom factor to use when zooming the image.</param>
        private static Rectangle GetImageRect(Rectangle bounds, ref Image image, float zoomFactor)
        {
            if (null == image)
                return Rectangle.Empty;

            // A zoom that rounds an image dimension to 0 makes the ratio divide by zero or
            // infinity; callers pass the control's zoom factor.
            int imgW = (int)Math.Round(image.Width * zoomFactor);
            int imgH = (int)Math.Round(image.Height * zoomFactor);

            float imgWtoHRatio = (float)imgW / (float)imgH;

            Size imgSize = new Size(imgW, imgH);

            // The area keeps the zoomed image's aspect ratio but is 2 pixels shorter than the
            // bounds, leaving a 1 pixel margin above and below. Example: a 16x16 image at zoom 1
            // in a 14 pixel high row gives a 12x12 rectangle.
            Size areaSize = new Size((int)((bounds.Height - 2) * imgWtoHRatio), bounds.Height - 2);

            imgSize.Width = Math.Min(areaSize.Width, imgSize.Width);
            imgSize.Height = Math.Min(areaSize.Height, imgSize.Height);

            // The rectangle is inset 1 pixel from the left and centered vertically in the bounds.
            return new Rectangle(bounds.Left + 1, bounds.Top + bounds.Height / 2 - imgSize.Height / 2, imgSize.Width, imgSize.Height);
        }

        #endregion // GetImageRect

        #region LongestItemWidth

        private int LongestItemWidth
        {
            get
            {
                // The width is cached once computed and is reset to -1 only when installed fonts
                // change, so changes to item fonts or owner fonts after the first measure are not
                // reflected.
                if (this.longestItemWidth >= 0)
                    return this.longestItemWidth;

                Control ctl = this.InternalValueList.Owner.Control;

                // -1 signals that no measurement was possible; it is not cached because the field
                // stays below zero.
                if (ctl == null)
                    return -1;

                Font defaultFont = new Font(FontFamily.GenericSansSerif.Name, 8.25f);
                Font itemFont = null;
                
                Graphics g = DrawUtility.GetCachedGraphics(ctl);

                int height = 0;
                int itemWidth = 0;

                foreach (ValueListItem valueListItem in this.InternalValueList.ValueListItems)
                {
                    itemWidth = 0;
                    height = 0;
                    
                    string displayText = valueListItem.DisplayString;

                    // Symbol fonts cannot show their own name legibly, so the width also counts
                    // the name drawn in a default sans-serif font plus 2 pixels, and a sample
                    // string in the item's font follows it, matching what OnDrawValueListItem
                    // draws.
                    if (this.ShowFontNamesInFont && !PermissionsSafeIsFontHumanReadable(displayText))
                    {
                        // If the value is not human-readable, then calculate with and height of
                        // the font name itself to make sure they are visible.
                        //
                        Size sz = DrawUtility.MeasureString(g, displayText, defaultFont, DrawUtility.GetGdiDrawStringFlags(this.InternalValueList.Owner)).ToSize();
                        itemWidth += sz.Width + 2;

                        // Now set the display text to something that will more closely
                        // represent the height that will be occupied by the each value
                        // list item.
                        displayText = "AbCdEfGhIj";
                        height = sz.Height;
                    }

                    AppearanceData appearanceData = valueListItem.Appearance.Data;
                    AppearancePropFlags requestedProps = AppearancePropFlags.FontData;

                    this.InternalValueList.Owner.ResolveValueListAppearance(ref appearanceData, requestedProps );

                    if (appearanceData.HasFontData)
                    {
                        // Font size can never be 0.
                        //
                        if (appearanceData.FontData.SizeInPoints == 0)
                            appearanceData.FontData.SizeInPoints = defaultFontSize;
                        
                        itemFont = appearanceData.FontData.CreateFont(ctl.Font);
                    }

                    Font fontToUse = itemFont != null ? itemFont : ctl.Font;

                    Size itemSz = DrawUtility.MeasureString(g, displayText, fontToUse).ToSize();
                    itemWidth += itemSz.Width;
                    height = Math.Max(height, itemSz.Height);

                    // Dispose the extra non-cached font that might have been created.
                    if (itemFont != null)
                    {
                        itemFont.Dispose();
                        itemFont = null;
                    }

                    // longestItemWidth starts at -1, and Math.Max lets the first item's width
                    // replace it.
                    this.longestItemWidth = Math.Max(itemWidth, this.longestItemWidth);
                }

                if (this.ShowFontTypeIndicator)
                {
                    // Account for image in the item.
                    //
                    int imageWidth = this.GetTrueTypeFontImage(ctl).Width;
                    // The indicator image is drawn no wider than the row height plus 2, matching
                    // the clamp in GetImageRect, so the width added here is limited the same way.
                    // height is the last item measured.
                    imageWidth = Math.Min(imageWidth, height + 2);
                    this.longestItemWidth += imageWidth;
                }

                // Release the graphics object.
                DrawUtility.ReleaseCachedGraphics(g);
                defaultFont.Dispose();

                // Account for the scrollbar.
                if (this.InternalValueList != null && this.InternalValueList.ValueListItems.Count > this.InternalValueList.MaxDropDownItems)
                {
                    IValueListOwner valueListOwner = this;
                    IUltraControl uc = valueListOwner.UltraControl;

                    if (uc != null)
                        this.longestItemWidth += UltraWinScrollBar.ScrollBarLook.GetVerticalScrollBarWidthResolved(ctl, this.ScrollBarLook, uc.ComponentRole);
                    else
                        this.longestItemWidth += ScaledSystemInformation.GetVerticalScrollBarWidth(ctl);
                }

                return this.longestItemWidth;
            }
        }

        #endregion // LongestItemWidth

        #region InternalOnEmbeddableTextBoxListenerKeyDown

        /// <summary>
        /// Invoked when a key is pressed down in the associated <see cref="EmbeddableTextBox"/>.
        /// </summary>
        /// <param name="e"><see cref="KeyEventArgs"/> containing key event data.</param>
        protected internal override void InternalOnEmbeddableTextBoxListenerKeyDown(KeyEventArgs e)
        {
            // We should refresh the list when left arrow or right arrow keys
            // are pressed when the text box is not droppeddown.
            //
            if (this.InternalValueList.ValueListItems.Count == 0)
            {
                if (this.DropDownStyle == DropDownStyle.DropDownList)
                {
                    if (e.KeyData == Keys.Right || e.KeyData == Keys.Left)
                        this.RefreshList();
                }

                if ( e.KeyData == Keys.Up || e.KeyData == Keys.Down
                    || e.KeyData == Keys.PageUp || e.KeyData == Keys.PageDown
                    || e.KeyData == Keys.Home || e.KeyData == Keys.End )
                {
                    this.RefreshList();
                }
            }
            
            // Escape restores the selection saved in DoDropDown before closing, so browsing with
            // arrows while dropped down is undone.
            if ( e.KeyData == Keys.Escape && this.IsDroppedDown && null != this.ValueList )
            {
                this.ValueList.SelectedItemIndex = this.selectedIndexBeforeDropDown;
                this.ValueList.CloseUp( );
                e.Handled = true;
                return;
            }

            // We need to commit the selected item (ex. put it in the MRU list) when enter key is
            // hit while the editor is active. Do this only when the value list is not dropped down
            // cause if it was dropped down then the vlaue list will handle committing the selected item.
            //
            if ( e.KeyData == Keys.Enter && this.HasMRUList && ! this.IsDroppedDown )
            {
                IMRUListProvider mruListProvider = this;
                ValueListItem selectedValueListItem = this.InternalValueList.SelectedItem as ValueListItem;

                if ( null != mruListProvider && null != selectedValueListItem )
                {
                    mruListProvider.OnSelectionChangeCommitted( selectedValueListItem );
                    // Bumping the contents version lets the list pick up the reordered MRU
                    // entries.
                    this.InternalValueList.BumpContentsVersion( );
                    e.Handled = true;
                    return;
                }
            }

            base.InternalOnEmbeddableTextBoxListenerKeyDown(e);
        }

        #endregion InternalOnEmbeddableTextBoxListenerKeyDown

        #region Initialize

        internal void Initialize()
        {
            // Any failure in setup is swallowed so construction never throws; a failed step leaves
            // the later settings in this block unapplied.
            try
            {
                this.EditorSharedObjectName = "FontNameEditor";

                // Hooking into system or idle events can fail where permissions are limited; the
                // editor still works, only without automatic refresh.
                try
                {
                    this.HookIntoInstalledFontsChangedEvent(true);
                    this.HookIntoApplicationIdleEvent(true);
                }
                catch
                {
                }

                this.HasMRUList = true;

                // Set the MaxDropDownItems to 12 on the value list only cause doing that directly on
                // the base class value list can cause drop down list height to change which will result in
                // items getting added or removed.
                //
                this.InternalValueList.MaxDropDownItems = 12;
                
                this.DrawMode = DrawMode.OwnerDrawFixed;
                this.InternalValueList.DrawMode = this.DrawMode;
                this.MaxMRUItems = 10;

                // -1 means the drop-down width is computed from the longest item; see
                // DropDownListWidthResolved.
                this.InternalValueList.DropDownListWidth = -1;

                this.InternalValueList.DrawMode = DrawMode.OwnerDrawFixed;
                this.InternalValueList.DropDownListAlignment = DropDownListAlignment.Left;
                this.InternalValueList.MRUListProvider = this;

                // hook into the draw event
                this.InternalValueList.DrawValueListItem += this.DrawValueListItemHandler;
            }
            catch
            {
            }
        }

        private void HookIntoInstalledFontsChangedEvent(bool hook)
        {
            if (hook)
                SystemEvents.InstalledFontsChanged += this.InstalledFontsChangedHandler;
            else
            {
                SystemEvents.InstalledFontsChanged -= this.InstalledFontsChangedHandler;
                // Clearing the cached handler after unhooking means a later hook creates a new
                // delegate.
                this.installedFontsChangedHandler = null;
            }
        }

        private void HookIntoApplicationIdleEvent(bool hook)
        {
            if (hook)
                Application.Idle += new System.EventHandler(this.OnApplicationIdle);
            else
                Application.Idle -= new System.EventHandler(this.OnApplicationIdle);
        }

        #endregion Initialize

        #region GetItemFont

        /// <summary>
        /// Returns true when the returned font was created here and the caller must dispose it;
        /// false means the owner control's font is returned and must not be disposed. itemWidth is
        /// the measured width of the display text in the returned font.
        /// </summary>
        private bool GetItemFont(FontData fontData, DrawValueListItemEventArgs args, out Font font, out int itemWidth)
        {
            Font newFont = fontData.CreateFont(this.InternalValueList.Owner.Control.Font);
            
            if (null == newFont)
            {
                font = this.InternalValueList.Owner.Control.Font;
                Graphics g = DrawUtility.GetCachedGraphics(this.InternalValueList.Owner.Control);
                itemWidth = DrawUtility.MeasureString(g, args.ValueListItem.DisplayText, font, DrawUtility.GetGdiDrawStringFlags(this.InternalValueList.Owner)).ToSize().Width;
                DrawUtility.ReleaseCachedGraphics(g);
                return false;
            }

            Graphics graphics = DrawUtility.GetCachedGraphics(this.InternalValueList.Owner.Control);
            bool done = false;
            itemWidth = 0;
            // We work with points instead of pixels here since CreateFont() in FontData
            // works off the ScreenInfo which takes into account the DPI setting. Also we
            // don't need to increase the font size if the text is shorter than the font height.
            //
            float originalSizeInPoints = newFont.SizeInPoints;
            // Shrinks the font by 0.5 pt per pass until the measured text height is below the item
            // bounds height, stopping at 1 pt. Example: a 12 pt font that measures too tall is
            // tried at 11.5, then 11, and so on.
            while (!done)
            {
                Size newSize = DrawUtility.MeasureString(graphics, args.ValueListItem.DisplayText, newFont, DrawUtility.GetGdiDrawStringFlags(this.InternalValueList.Owner)).ToSize();
                itemWidth = newSize.Width;
                float originalSize = newFont.SizeInPoints;
                FontStyle originalStyle = newFont.Style;
                string name = newFont.Name;
                if (newSize.Height >= args.DrawItemEventArgs.Bounds.Height)
                {
                    originalSize = newFont.SizeInPoints;
                    originalSize -= (float)0.5;
                    // Clamping to 1 pt also ends the loop, so a bounds height too small for any
                    // size cannot loop forever; the 1 pt font is still created and returned.
                    if (originalSize < 1)
                    {
                        originalSize = 1;
                        done = true;
                    }
                    if (null != newFont)
                    {
                        newFont.Dispose();
                    }
                    newFont = new Font(name, originalSize, originalStyle);
                }
                else
                {
                    done = true;
                    // Only runs the fine-tuning pass when at least one shrink happened; a font
                    // that fits at its first size is used unchanged.
                    if (originalSizeInPoints != originalSize)
                    {
                        // After shrinking, grows back in 0.05 pt steps within the last 0.5 pt band
                        // and steps back one increment once the text reaches the bounds height, so
                        // the chosen size is the largest that fits to within 0.05 pt.
                        for (float fontSize = originalSize; fontSize < (originalSize + 0.5); fontSize += (float)0.05)
                        {
                            if (null != newFont)
                                newFont.Dispose();
                            newFont = new Font(newFont.Name, fontSize, originalStyle);
                            newSize = DrawUtility.MeasureString(graphics, args.ValueListItem.DisplayText, newFont, DrawUtility.GetGdiDrawStringFlags(this.InternalValueList.Owner)).ToSize();
                            if (newSize.Height >= args.DrawItemEventArgs.Bounds.Height)
                            {
                                if (null != newFont)
                                    newFont.Dispose();
                                newFont = new Font(newFont.Name, fontSize - (float)0.05, originalStyle);
                                break;
                            }
                        }
                    }
                }
            }
            font = newFont;

            if (null != graphics)
                DrawUtility.ReleaseCachedGraphics(graphics);

            return true;
        }

        #endregion GetItemFont

        #endregion Methods

        #region Properties

        #region Public Properties

        #region ShowFontNamesInFont

        /// <summary>
        /// Specifies whether font names will be shown in their own typeface
        /// </summary>
        public bool ShowFontNamesInFont
        {
            get
            {
                return this.showFontNamesInFont;
            }
            // Switching the flag updates existing items immediately and also marks the list for
            // repopulation on its next use.
            set
            {
                if (value != this.showFontNamesInFont)
                {
                    this.showFontNamesInFont = value;
                    if (!this.showFontNamesInFont)
                    {
                        foreach (ValueListItem valueListItem in this.InternalValueList.ValueListItems)
                            valueListItem.Appearance.FontData.Reset();
                    }
                    else
                    {
                        foreach (ValueListItem valueListItem in this.InternalValueList.ValueListItems)
                            valueListItem.Appearance.FontData.Name = valueListItem.DisplayText;
                    }

                    this.repopulateValueList = true;
                }
            }
        }

        #endregion // ShowFontNamesInFont

        #region ShowFontTypeIndicator

        /// <summary>
        /// Specifies whether font names will be drawn with a certain font-type bitmap.
        /// </summary>
        public bool ShowFontTypeIndicator
        {
            get
            {
                return this.showFontTypeIndicator;
            }
            set
            {
                if (value != this.showFontTypeIndicator)
                {
                    this.showFontTypeIndicator = value;
                    this.repopulateValueList = true;
                }

            }
        }
        #endregion // ShowFontTypeIndicator

        #region GetTrueTypeFontImage
        internal Bitmap GetTrueTypeFontImage(Control control)
        {
            int dpi = DpiUtilities.GetControlDpi(control);

            // VerifyDpi runs before the cache check; the cached image is dropped in
            // NotifyDpiChanged when the DPI changes.
            VerifyDpi(dpi);

            if (null == this.trueTypeFontImage)
            {
                // At 96 DPI the embedded icon is used as is; other DPIs get a scaled image.
                if (dpi == 96)
                {
                    // Load the image from the embedded icon resource.
                    //
                    System.IO.Stream str = this.GetType().Module.Assembly.GetManifestResourceStream(base.GetType(), "TrueTypeFont.ico");
                    this.trueTypeFontImage = (Bitmap)Image.FromStream(str);
                    str.Close();
                }
                else
                    this.trueTypeFontImage = ScaledImageDrawingHelper.GetTrueTypeFontImage(control);
            }

            return this.trueTypeFontImage;
        }
        #endregion // GetTrueTypeFontImage

        #region InternalValueList

        /// <summary>
        /// Skeleton member that returns an <see cref="ValueList"/> object. Typically only used when implementing <see cref="IEmbeddableEditorProvider"/> or <see cref="IValueListOwner"/>.
        /// Not designer supported.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public override ValueList InternalValueList
        {
            get
            {
                // Created on first access and activated with this editor as owner; the items are
                // filled lazily through InitializeValueListItems.
                if (this.internalValueList == null)
                {
                    this.internalValueList = new ValueList();
                    ((IValueList)this.internalValueList).Activate(this);

                    this.internalValueList.InitializeValueListItems += new System.EventHandler(this.OnInitializeValueListItems);
                }

                return this.internalValueList;
            }
        }

        private void OnInitializeValueListItems(object sender, System.EventArgs e)
        {
            this.PopulateValueListWithFontNames();
        }

        #endregion // InternalValueList

        #region ValueList

        /// <summary>
        /// The ValueList used when the drop-down is displayed.
        /// </summary>
        /// <value>Returns the <see cref="FontNameEditor.ValueList"/> object that stores the list of fonts</value>
        public override IValueList ValueList
        {
            get
            {
                return this.InternalValueList;
            }
        }

        #endregion ValueList

        #region DropDownListWidthResolved

        /// <summary>
        /// An explicit width is used as is; -1 asks for the measured longest item width.
        /// </summary>
        internal int DropDownListWidthResolved
        {
            get
            {
                if (-1 == this.InternalValueList.DropDownListWidth)
                    return this.LongestItemWidth;
                else
                    return this.InternalValueList.DropDownListWidth;
            }
        }

        #endregion DropDownListWidthResolved

        #endregion Public Properties

        #endregion Properties

        #region Methods

        #region Public Methods

        #region IsSymbolFont

        /// <summary>
        /// Determines whether the specified font name is a Symbol font ( e.g. Wingdings, Symbols, Windings etc. )
        /// </summary>
        /// <param name="fontName">The name of the font to check.</param>
        /// <returns>Returns true if the font is a symbol font.</returns>
        public bool IsSymbolFont(string fontName)
        {
            return !FontNameEditor.PermissionsSafeIsFontHumanReadable(fontName);
        }

        #endregion IsSymbolFont

        #region RefreshList

        /// <summary>
        /// Refreshes the list of fonts in the <see cref="FontNameEditor.ValueList"/>, synchronizing it with the installed system fonts.
        /// </summary>
        public void RefreshList()
        {
            this.repopulateValueList = true;

            this.PopulateValueListWithFontNames();
        }

        #endregion RefreshList

        #region BaseClass Overrides

        #region GetValueList (IEmbeddableEditorProvider Implementation)

        /// <summary>
        /// Returns the list tied to this specific element instance.
        /// </summary>
        /// <param name="element">The <see cref="EmbeddableUIElementBase"/> that the list is associated with.
        /// The <see cref="EmbeddableUIElementBase.OwnerContext"/> can be accessed to get the context on which 
        /// the list is supposed to work on for any editor that doesn't work with native types directly.</param>
        /// <remarks><para class="body">The value returned from this method is cached and the <see cref="IValueList"/> returned
        /// from <see cref="ValueList"/> is returned until <see cref="Editor"/> changes.</para></remarks>
        protected internal override IValueList GetValueList(EmbeddableUIElementBase element)
        {
            return this.ValueList;
        }

        #endregion GetValueList (IEmbeddableEditorProvider Implementation)

        #region CanEditType

        /// <summary>
        /// Returns true if this editor can be used to edit the specified type. Default implementation
        /// returns true for string and object types.
        /// </summary>
        /// <param name="type">The type to check whether our editor can edit it.</param>
        /// <returns>True if it can edit the specified type.</returns>
        public override bool CanEditType(System.Type type)
        {
            if (null != this.DataFilter)
                return true;
            return type == typeof(string) || type == typeof(object);
        }
        #endregion //CanEditType

        #region CanRenderType

        /// <summary>
        /// Returns true if this editor can render the specified type (see type argument). Default implementation returns true for string, char and object types only.
        /// </summary>
        /// <param name="type">The value type.</param>
        /// <returns>True if the editor can render the specified type.</returns>
        public override bool CanRenderType(System.Type type)
        {
            if (null != this.DataFilter)
                return true;
            return type == typeof(string) || type == typeof(object);
        }
        #endregion //CanRenderType
        #endregion //BaseClass Overrides

        #endregion Public Methods

        #region Internal Methods (for toolbars lookup table support)

        internal int GetItemHeight(Control control)
        {
            if (null == control)
                return 0;

            // Rather then using the itemHeight of the value list use the control's text and
            // font to calculate the text height plus add some padding.
            //
            Font font = control.Font;

            // Make sure to dispose off the graphics object.
            //
            int height = 0;
            try
            {
                using (Graphics measurementGraphics = control.CreateGraphics())
                {
                    // Use MeasureString which doesn't require unmanaged code permissions instead
                    // of MeasureText
                    //
                    Size size = Size.Ceiling(DrawUtility.MeasureString(measurementGraphics, "测j", font, DrawUtility.GetGdiDrawStringFlags(this.InternalValueList.Owner)));
                    height = size.Height;
                }
            }
            catch 
            {
            }

            // Account for TouchMetrics.
            //
            bool areTouchMetricsEnabled = Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled(control);
            if (areTouchMetricsEnabled)
                height = Math.Max(height, Infragistics.Win.Touch.TouchUtilities.GetTouchElementSize(control, Infragistics.Win.Touch.TouchElementSizes.InfrequentUse).Height);

            return height;
        }

        #endregion Internal Methods (for toolbars lookup table support)

        #region InstalledFontChanged

        // hook into the idle to trap the installed fonts changed event.
        //


        /// <summary>
        /// Returns the <see cref="System.EventHandler"/> that is attached to the <see cref="SystemEvents.InstalledFontsChanged"/> event of SystemEvents class.
        /// </summary>
        protected System.EventHandler InstalledFontsChangedHandler
        {
            get
            {
                if (null == this.installedFontsChangedHandler)
                    this.installedFontsChangedHandler = new System.EventHandler(this.OnInstalledFontsChanged);

                return this.installedFontsChangedHandler;
            }
        }

        private void OnInstalledFontsChanged(object sender, System.EventArgs e)
        {
            this.OnInstalledFontsChanged();
        }

        /// <summary>
        /// Called when fonts on the user's systems change.
        /// </summary>
        protected virtual void OnInstalledFontsChanged()
        {
            if (null != this.fontNameList)
                this.fontNameList.Clear();
            this.fontNameList = null;

            this.repopulateValueList = true;

            this.longestItemWidth = -1;
        }

        private void OnApplicationIdle(object sender, System.EventArgs e)
        {
            this.OnApplicationIdle();
        }

        /// <summary>
        /// Called when the application is idle. Used to determine if the list of system fonts has changed and the value list items need to be refreshed.
        /// </summary>
        protected virtual void OnApplicationIdle()
        {
            if ( !this.repopulateValueList )
            {
                try
                {
                    this.HookIntoApplicationIdleEvent( false );
                }
                catch
                {
                }

                return;
            }

            int fontNameListCount = FontNameEditor.GetFontNameListCount();
            // Populating when counts differ clears the flag inside PopulateValueListWithFontNames,
            // so the next idle tick unhooks.
            if (this.InternalValueList != null && this.InternalValueList.ValueListItems.Count != fontNameListCount)
            {
                this.PopulateValueListWithFontNames();
                return;
            }

            this.repopulateValueList = false;
        }

        #endregion // InstalledFontChanged

        #region ItemDraw

        /// <summary>
        /// Returns the <see cref="System.Windows.Forms.DrawItemEventHandler"/> that the ValueList fires if the ValueListItems are set to OwnerDraw.
        /// </summary>
        protected DrawValueListItemEventHandler DrawValueListItemHandler
        {
            get
            {
                if (null == this.drawValueListItemHandler)
                    this.drawValueListItemHandler = new DrawValueListItemEventHandler(this.OnDrawValueListItem);

                return this.drawValueListItemHandler;
            }
        }

        internal void OnDrawValueListItem(object sender, DrawValueListItemEventArgs args)
        {
            // If do not want the fonts to be painted in their own style then
            // don't override the painting.
            //
            if (!this.ShowFontNamesInFont) 
                return;

            int itemWidth = 0;
            // Default drawing is turned off only when names are shown in their own font; otherwise
            // the value list draws the item.
            args.DoDefaultDrawing = false;
            DrawItemEventArgs drawItemEvent = args.DrawItemEventArgs;
            AppearanceData appearance = args.ResolvedAppearance;
            bool highLight = (drawItemEvent.State & DrawItemState.Selected) != 0;

            Graphics g = drawItemEvent.Graphics;
            
            // Get teh zoom factor from the parent control under which the value list is being
            // drawn.
            //
            UltraControlBase parentCtl = sender as UltraControlBase;
            // The sender may be the control or the value list; the drop-down control is tried
            // next, then the owner's control, for the zoom factor and alpha blending.
            if (null == parentCtl)
            {
                ValueList vl = sender as ValueList;
                if (null != vl)
                    parentCtl = vl.DropDown;
            }

            // draw the backcolor
            //
            DrawUtility.DrawBackColor(parentCtl, drawItemEvent.Graphics, ref appearance, drawItemEvent.Bounds, drawItemEvent.Bounds, true);
            
            // If there is still no parent control, use the control of the value list's owner.
            //
            if (null == parentCtl)
            {
                ValueList valueList = sender as ValueList;
                if (null != valueList && null != valueList.Owner)
                    parentCtl = valueList.Owner.UltraControl as UltraControlBase;
            }

            AlphaBlendMode alphaBlendMode = parentCtl != null ? parentCtl.AlphaBlendMode : AlphaBlendMode.Disabled;
            float zoomFactor = parentCtl != null ? parentCtl.ZoomFactor : 1;

            DrawUtility.DrawImageBackground(drawItemEvent.Graphics, ref appearance, alphaBlendMode, drawItemEvent.Bounds, parentCtl, drawItemEvent.Bounds, null);

            // draw the image
            int imageCoord = 1;
            Image drawImage = null;
            // The TrueType indicator takes precedence over any appearance image.
            if (this.ShowFontTypeIndicator)
            {
                drawImage = this.GetTrueTypeFontImage(parentCtl);
            }
            else if ( null != appearance.Image )
            {
                ImageList imageList = null;

                // Get the image list from the value list owner.
                // 
                IValueListOwner owner = this;
                if ( null != owner )
                    imageList = owner.ImageList;

                drawImage = appearance.GetImage( imageList );
            }

            Rectangle textAreaBounds = args.TextAndImageAreaBounds;

            bool rightToLeft = args.DrawParams.RightToLeft;

            if ( null != drawImage )
            {
                Rectangle imageRect = GetImageRect(args.TextAndImageAreaBounds, ref drawImage, zoomFactor);				

                args.DrawParams.MirrorRectIfNeeded( args.TextAndImageAreaBounds, ref imageRect, false );

                System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes();
                drawItemEvent.Graphics.DrawImage(drawImage, imageRect, 0, 0, imageRect.Width, imageRect.Height, GraphicsUnit.Pixel, imageAttributes);

                if ( !rightToLeft )
                    imageCoord = imageRect.Right + 1;
                else
                {
                    // In right-to-left layout the image is mirrored to the right, so the text area
                    // shrinks instead of moving the text start.
                    textAreaBounds.Width -= imageRect.Width + 1;
                    imageCoord = args.TextAndImageAreaBounds.X + 1;
                }
                
                itemWidth += imageRect.Width + 1;
            }

            // draw the fontname itself if it is not human readable, ie it's a symbol font
            Font fontNameFont = null;
            SolidBrush fontNameBrush = Utilities.CreateSolidBrush(appearance.ForeColor);
            int itemTop = 0;
            string drawStr = args.ValueListItem.DisplayString;

            // set up formatting
            //
            StringFormat sFormat = new StringFormat();
            sFormat.LineAlignment = StringAlignment.Near;

			if(rightToLeft)
				sFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;

            // Adjust the font size based on the zoom.
            appearance.FontData.Name = drawStr;
            // Applies the zoom to the resolved size; a size of 0 stays 0 and is replaced by
            // defaultFontSize below.
            appearance.FontData.SizeInPoints *= zoomFactor;

            Rectangle originalTextAreaBounds = args.TextAndImageAreaBounds;
           
            // Symbol fonts get their name drawn in a readable sans-serif font, then a sample
            // string in the symbol font after it.
            if( ! FontNameEditor.PermissionsSafeIsFontHumanReadable(drawStr) )
            {
                // use a default font family & size since the font name may use a symbol set & will not print nicely
                // with the small point size
                fontNameFont = new Font(FontFamily.GenericSansSerif.Name, 8.25f * zoomFactor);
                Size newSize = DrawUtility.MeasureString(g, args.ValueListItem.DisplayString, fontNameFont, DrawUtility.GetGdiDrawStringFlags(this.InternalValueList != null ? this.InternalValueList.Owner : null)).ToSize();
                itemTop = drawItemEvent.Bounds.Top + originalTextAreaBounds.Height / 2 - newSize.Height / 2;
                    
                DrawUtility.DrawString(g, args.ValueListItem.DisplayString, fontNameFont, fontNameBrush, 
                    new Rectangle(imageCoord, itemTop , textAreaBounds.Width - 2, newSize.Height), sFormat, DrawUtility.GetGdiDrawStringFlags(this.InternalValueList != null ? this.InternalValueList.Owner : null));

                if (!rightToLeft)
                {
                    imageCoord += newSize.Width + 2;
                }
                else
                {
                    textAreaBounds.Width -= newSize.Width + 2;
                }

                drawStr = "AbCdEfGhIj";

                itemWidth += newSize.Width + 2;
            }
				

            // Font size can never be 0.
            //
            if (appearance.FontData.SizeInPoints == 0)
                appearance.FontData.SizeInPoints = defaultFontSize;
            
            Font drawFont = null;
            int drawTextWidth = 0;
            bool disposeFont = this.GetItemFont(appearance.FontData, args, out drawFont, out drawTextWidth);

            // Center the text within the height of the area.
            int drawItemTop = originalTextAreaBounds.Top + originalTextAreaBounds.Height / 2 - drawFont.Height / 2;
            DrawUtility.DrawString(g, drawStr, drawFont, fontNameBrush, 
                new Rectangle(imageCoord, drawItemTop, textAreaBounds.Width - 2, originalTextAreaBounds.Height), sFormat, DrawUtility.GetGdiDrawStringFlags(this.InternalValueList != null ? this.InternalValueList.Owner : null));

            itemWidth += drawTextWidth;

            if ( highLight )
            {
                ValueList valueList = args.ValueListItem.ValueList;
                IValueListOwner valueListOwner = valueList != null ? valueList.Owner : null;
                if (valueListOwner != null)
                {
                    switch (valueListOwner.DisplayStyle)
                    {
                        case EmbeddableElementDisplayStyle.Office2007:
                            DrawUtility.DrawOffice2007RibbonButtonBorders(g, drawItemEvent.Bounds, drawItemEvent.Bounds, Corners.All, args.ResolvedAppearance.BorderColor, args.ResolvedAppearance.BorderColor2, args.ResolvedAppearance.BorderColor3DBase);
                            break;

                        case EmbeddableElementDisplayStyle.ScenicRibbon:
                            DrawUtility.DrawScenicRibbonButtonBorders(g, drawItemEvent.Bounds, drawItemEvent.Bounds, Corners.All, args.ResolvedAppearance.BorderColor);
                            break;

                        case EmbeddableElementDisplayStyle.Office2010:
                            DrawUtility.DrawOffice2010ButtonBorders(g, drawItemEvent.Bounds, drawItemEvent.Bounds, Corners.All, args.ResolvedAppearance.BorderColor, args.ResolvedAppearance.BorderColor3DBase);
                            break;

                        case EmbeddableElementDisplayStyle.Office2013:
                            DrawUtility.DrawOffice2013ButtonBorders(g, drawItemEvent.Bounds, drawItemEvent.Bounds, Corners.All, args.ResolvedAppearance.BorderColor, args.ResolvedAppearance.BorderColor3DBase);
                            break;
                    }
                }
            } 

            if (null != fontNameFont)
            {
                fontNameFont.Dispose();
                fontNameFont = null;
            }

            // Only the font created by GetItemFont is disposed; a font borrowed from the owner
            // control is left alone.
            if (disposeFont)
                drawFont.Dispose();

            if (null != fontNameBrush)
            {
                fontNameBrush.Dispose();
                fontNameBrush = null;
            }
        }

        #endregion ItemDraw

        #region ICloneable Members

        object ICloneable.Clone()
        {
            FontNameEditor result = new FontNameEditor();
            result.InitializeFrom( this );
            
            return result;
        }

        /// <summary>
        /// Copies the properties of the source editor and into this editor.
        /// </summary>
        /// <param name="source">Source editor from which to copy the properties from.</param>
        protected override void InitializeFrom(EmbeddableEditorBase source)
        {
            base.InitializeFrom(source);

            FontNameEditor sourceEditor = source as FontNameEditor;
            if (null != sourceEditor)
            {
                // The clone shares the source's value list instance rather than building its own.
                this.internalValueList = sourceEditor.internalValueList;
                this.showFontNamesInFont = sourceEditor.showFontNamesInFont;
                this.showFontTypeIndicator = sourceEditor.showFontTypeIndicator;
            }
        }

        /// <summary>
        /// Creates a clone of this editor.
        /// </summary>
        /// <param name="defaultOwner">The owner for the newly created editor.</param>
        /// <returns>New instance of <see cref="FontNameEditor"/> that's a deep clone of this editor.</returns>
        public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
        {
            FontNameEditor result = new FontNameEditor(defaultOwner);
            result.InitializeFrom(this);

            return result;
        }

        #endregion ICloneable Members

        #region GetDefaultValueListItemHeight

        private float GetDefaultvalueListItemFontSize()
        {
            EmbeddableUIElementBase element = this.ElementBeingEdited;
            if ( null != element )
            {
                EmbeddableEditorOwnerBase owner = element.Owner;
                object ownerContext = element.OwnerContext;
                System.Windows.Forms.Control ctl = owner.GetControl(ownerContext);

                return (float)DpiUtilities.ConvertToScaledDpi(ctl, defaultFontSize);
            }

            return defaultFontSize;
        }

        #endregion // GetDefaultValueListItemHeight

        #region DoDropDown ( overridden )

        /// <summary>
        /// Populates and sizes the list of fonts before it is dropped down.
        /// </summary>
        /// <returns>True if the list was dropped down.</returns>
        protected override bool DoDropDown()
        {
            // Saved so Escape can restore the selection on close-up.
            this.selectedIndexBeforeDropDown = this.ValueList.SelectedItemIndex;
            this.ValueList.Activate(this);
            this.PopulateValueListWithFontNames();

            this.InternalValueList.DropDownListWidth = this.DropDownListWidthResolved;

            // Make the list at least as wide as the element being edited.
            //
            int minWidth = this.ElementBeingEdited.Owner.GetDropDownListAdditionalWidth(this.ElementBeingEdited.OwnerContext);
            minWidth += this.ElementBeingEdited.Rect.Width;

            // The drop-down is parented to the editing control before its width and font are set.
            this.InternalValueList.DropDown.Parent = this.ElementBeingEdited.Owner.GetControl(this.ElementBeingEdited.OwnerContext);
            // The list is made at least as wide as the element being edited plus the owner's extra
            // width.
            this.InternalValueList.DropDownListWidth = Math.Max(this.InternalValueList.DropDownListWidth, minWidth);

            if (this.ShowFontNamesInFont)
            {
                AppearanceData appData = default(AppearanceData);
                AppearancePropFlags requestedProps = AppearancePropFlags.FontSize;
                IValueListOwner owner = this;
                owner.ResolveValueListAppearance(ref appData, requestedProps);

                // Font size can never be 0.
                //
                if (appData.FontData.SizeInPoints == 0)
                    appData.FontData.SizeInPoints = defaultFontSize;

                // With names in their own fonts, the drop-down font only sets the row height; rows
                // are sized from a sans-serif font at the resolved size.
                this.InternalValueList.DropDown.Font = new Font(FontFamily.GenericSansSerif, appData.FontData.SizeInPoints);
                this.InternalValueList.ItemHeight = this.GetItemHeight(this.InternalValueList.DropDown);
            }
            else
            {
                IValueListOwner owner = this;
                if (null != owner)
                {
                    AppearanceData appData = default(AppearanceData);
                    AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
                    owner.ResolveValueListAppearance(ref appData, requestedProps);

                    if (appData.HasFontData)
                    {
                        Font font = appData.CreateFont(this.InternalValueList.DropDown.Font);
                        if (null != font)
                            this.InternalValueList.DropDown.Font = font;
                    }
                    else
                    {
                        Control ctl = this.ElementBeingEdited.Owner.GetControl(this.ElementBeingEdited.OwnerContext);
                        if (null != ctl)
                            this.InternalValueList.DropDown.Font = ctl.Font;
                    }
                }
            }

            return base.DoDropDown();
        }

        #endregion // DoDropDown ( overridden )

        #region ResolveAppearanceUltimateDefaults ( overridden )

        /// <devdoc>
        /// This method is called by the <see cref="Infragistics.Win.ValueList.ResolveAppearance"/> method to 
        /// determine resolution order.  It should only reference color properties (or others that don't 
        /// require that the appearance be resolved) and then only if the associated 'UseXXX' property is true.
        /// </devdoc>
        protected internal override void ResolveAppearanceUltimateDefaults(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            // A size of 0 means unset; it is filled with the default size scaled to the editing
            // control's DPI.
            if (appData.FontData.SizeInPoints == 0)
                appData.FontData.SizeInPoints = this.GetDefaultvalueListItemFontSize();
        }

        #endregion // ResolveAppearanceUltimateDefaults ( overridden )

        #region InternalResolveValueListAppearance ( overridden )

        /// <summary>
        /// Valuelist implementation of <see cref="IValueListOwner.ResolveValueListAppearance"/>
        /// </summary>
        /// <param name="appData">The appearance data structure to resolve.</param>
        /// <param name="requestedProps">The appearance properties to resolve.</param>
        protected internal override void InternalResolveValueListAppearance(ref AppearanceData appData, AppearancePropFlags requestedProps)
        {
            // default implementation just resolves it as is for the current cell.  the 
            // embedded editors will need to override this as the appearance can differ
            // from item to item or as the appearance changes when the mouse hovers over a 
            // given item.
            //
            EmbeddableUIElementBase element = this.ElementBeingEdited;
            if ( null != element )
                element.Owner.ResolveAppearance(element.OwnerContext, ref appData, ref requestedProps);

            this.ResolveRemainingDefaults(ref appData, requestedProps);
        }

        #endregion // InternalResolveValueListAppearance ( overridden )

        #region NotifyDpiChanged ( overridden )

        internal override void NotifyDpiChanged()
        {
            base.NotifyDpiChanged();

            // The cached image was created for the previous DPI.
            //
            if (null != this.trueTypeFontImage)
            {
                this.trueTypeFontImage.Dispose();
                this.trueTypeFontImage = null;
            }
        }

        #endregion // NotifyDpiChanged ( overridden )

        #endregion Methods

	}

    #endregion // FontNameEditor class
}
