using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win;
using System.Windows.Automation;
using Infragistics.Win.FormattedLinkLabel;

namespace Infragistics.Win.UltraMessageBox
{
	#region MessageBoxMetrics Class

	/// <summary>
	/// Class MessageBoxMetrics
	/// </summary>
	internal class MessageBoxMetrics : Infragistics.Shared.DisposableObject
	{
        #region Constants

        // Note: Currently GeneralImagePadding is set to { 10, 1 }. The height was set to 1 instead of 0 
        // to maintain the existing behavior where padding is currently always provided below the image
        // (for the content area).

		internal readonly Size GeneralImagePadding;
        internal const int ButtonArea_ButtonDistanceFromTop = 11;
        internal const int ButtonArea_ButtonTextPadding = 5;
        internal const int ButtonArea_MinimumButtonWidth = 89;
        internal const int ButtonArea_MinimumButtonHeight = 26;
        internal const int ButtonArea_MinPixelsToAlignSideOfButtons = 10;
        internal const int ButtonArea_MinPixelsToNonAlignedSideOfButtons = 44;
        internal const int ButtonArea_MinPixelsToSideOfCenteredButtons = 10;
        internal const int ButtonArea_PixelsBetweenButtons = 8;
        internal const int ContentArea_ChildElementHorizontalMargin = 15;
        internal const int ContentArea_ChildElementVerticalMargin = 25;
        internal const int Dialog_DefaultWidthForMaxMinProperties = 0;
        /// <summary>
        /// The border height.
        /// Note: This value comes from the native API and is read once for performance reasons.
        /// </summary>
        internal static readonly int Dialog_FormBorderHeight = SystemInformation.FixedFrameBorderSize.Height;
        /// <summary>
        /// The border width.
        /// Note: This value comes from the native API and is read once for performance reasons.
        /// </summary>
        internal static readonly int Dialog_FormBorderWidth = SystemInformation.FixedFrameBorderSize.Width;
        /// <summary>
        /// The caption height.
        /// Note: This value comes from the native API and is read once for performance reasons.
        /// </summary>
        internal static readonly int Dialog_FormCaptionHeight = SystemInformation.CaptionHeight;
        internal const int FooterArea_ChildElementHorizontalMargin = 15;
        internal const int FooterArea_ChildElementVerticalMargin = 15;
        internal const int HeaderArea_ChildElementHorizontalMargin = 15;
        internal const int HeaderArea_ChildElementVerticalMargin = 15;

        #endregion // Constants

        #region Private Vars

        private Dictionary<MessageBoxElement, MessageBoxAreaInfo> areaInfoCache;
		private List<MessageBoxButton> buttons;
        private Screen displayScreen = null;
		private UltraMessageBoxInfo messageBoxInfo;

        #endregion // Private Vars

        #region Internal Vars

		internal int Dialog_MaximumHeight;
		internal List<int> Dialog_PossibleDialogWidth;
		internal Size Dialog_Size = Size.Empty;
		internal Size MessageBoxControl_Size = Size.Empty;

        #endregion // Internal Vars

        #region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		internal MessageBoxMetrics( UltraMessageBoxInfo messageBoxInfo )
		{
			this.messageBoxInfo = messageBoxInfo;

			// Initialize lists
            this.Dialog_PossibleDialogWidth = new List< int >( 4 );
            this.GeneralImagePadding = new Size( 10, 1 );
		}

        #endregion // Constructor

		#region Methods

		#region Protected Methods

		/// <summary>
		/// OnDispose method override
		/// </summary>
        protected override void OnDispose()
        {
            this.messageBoxInfo = null;
            if ( null != this.buttons )
            {
                // Buttons are removed from the list without being disposed here.
                this.buttons.Clear();
                this.buttons = null;
            }
        }

		#endregion // Protected Methods

		#region Private Methods

		/// <summary>
		/// Calculates the total size.
		/// </summary>
		/// <param name="cache">The cache.</param>
		private Size CalculateTotalSize( Dictionary< MessageBoxElement, MessageBoxAreaInfo > cache )
        {
           
             // Areas stack vertically: their heights add up, and the width is that of the widest
             // area.
             int totalHeight = 0, maxWidth = 0;
            foreach ( MessageBoxAreaInfo mbai in cache.Values )
            {
                totalHeight += mbai.minSizeOfArea.Height;
                maxWidth = Math.Max( maxWidth, mbai.minSizeOfArea.Width );
            }

            return new Size( maxWidth, totalHeight );
        }

		/// <summary>
		/// Calculates and creates the size of the specified MessageBox 
		/// area based on the area passed in
		/// </summary>
		/// <param name="preferredSize">suggested size of area</param>
		/// <param name="area">area of messagebox to create size of</param>
		/// <param name="appearance">appearance of specified area</param>
		private MessageBoxAreaInfo CreateAreaInfo( Size preferredSize, AppearanceData appearance, MessageBoxElement area )
        {
			Control owner = messageBoxInfo.MessageBoxControl;
			UltraMessageBoxInfo info = this.MessageBoxInfo;
			MessageBoxAreaInfo areaInfo = new MessageBoxAreaInfo();

			string text = String.Empty;
			string formattedText = String.Empty;
			ParsedFormattedTextValue formattedParsed = null;
			Size adjustment = Size.Empty;
			ScaleImage imageScalingMode = ScaleImage.Never;
			bool performWordWrapping = false;
			switch ( area )
			{
				case MessageBoxElement.HeaderArea:
					text = info.Header;
					formattedText = info.HeaderFormatted;
					formattedParsed = info.HeaderParsed;
					adjustment = new Size( HeaderArea_ChildElementHorizontalMargin, HeaderArea_ChildElementVerticalMargin );
					imageScalingMode = ScaleImage.Never;
					performWordWrapping = false;
					break;
				case MessageBoxElement.ContentArea:
					text = info.Text;
					formattedText = info.TextFormatted;
					formattedParsed = info.TextParsed;
					adjustment = new Size( ContentArea_ChildElementHorizontalMargin, ContentArea_ChildElementVerticalMargin );
					imageScalingMode = ScaleImage.Never;
					performWordWrapping = true;
					break;
				case MessageBoxElement.FooterArea:
					text = info.Footer;
					formattedText = info.FooterFormatted;
					formattedParsed = info.FooterParsed;
					adjustment = new Size( FooterArea_ChildElementHorizontalMargin, FooterArea_ChildElementVerticalMargin );
					imageScalingMode = ScaleImage.Never;
					performWordWrapping = true;
					break;
				case MessageBoxElement.ButtonArea:
					// The button area ignores preferredSize and appearance. Height is the first
					// button's height plus the top distance above and below, less one: 26 + 22 - 1
					// = 47. With no buttons the height is zero.
					areaInfo.minSizeOfArea = new Size( GetMinWidthBasedOnButtons( ), HasButtons ? this.Buttons[ 0 ].ButtonSize.Height + 2 * ButtonArea_ButtonDistanceFromTop - 1 : 0 );
					return areaInfo;
			}


			// Resolve Image size
			if ( appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				Image img = appearance.GetImage( null );
				if ( img != null )
				{
					areaInfo.imageSize = ImageAndTextUIElement.CalculateImageSize( img, imageScalingMode, img.Size, false );
				}
			}

			// Text gets what is left after padding on both sides and the image. Example: a
			// preferred width of 446 with a 32-pixel image leaves 446 - 20 - 32 = 394. Any
			// negative dimension, as in the zero-width pass, collapses both dimensions to
			// Size.Empty.
			Size desiredTextSize = new Size( preferredSize.Width - ( GeneralImagePadding.Width * 2 ) - areaInfo.imageSize.Width,
												 preferredSize.Height - ( GeneralImagePadding.Height * 2 ) );

			if ( desiredTextSize.Width < 0 || desiredTextSize.Height < 0 )
				desiredTextSize = Size.Empty;

			// Resolve Text size
			if ( formattedParsed != null )
			{
				areaInfo.textSize = ImageAndFormattedTextUIElement.CalculateTextSize( formattedParsed, owner, ref appearance, performWordWrapping, desiredTextSize );
				areaInfo.isFormatted = true;
			}
			else
			{
				// Only the plain-text path turns wrapping off for a non-positive width; formatted
				// text keeps the wrapping flag of its area.
				if ( preferredSize.Width <= 0 )
					performWordWrapping = false;

				TextRenderingMode trm = (this.messageBoxInfo.Manager != null) ? this.messageBoxInfo.Manager.TextRenderingMode : TextRenderingMode.Default;
				// GDI text is used when GDI is chosen explicitly, or when the mode is Default and
				// GDI+ text rendering is off globally; otherwise GDI+ is used.
				GdiDrawStringFlags stringFormatFlags = (trm == TextRenderingMode.GDI) || (trm == TextRenderingMode.Default && DrawUtility.UseGDIPlusTextRendering == false) ?
					GdiDrawStringFlags.UseGdiPlusTextRenderingOff :
					GdiDrawStringFlags.UseGdiPlusTextRenderingOn;

					// Moved here from TextUIElementHelper.CalculateTextSize where we'll just pass it in since
					// we'll feed in Graphics object later. This will also avoid mulitple calls to FontHeight
					// internally in the Infragistics.Win.UtilityFunctions.MeasureString methods. We need to
					// do this because the fontHeight will be a value that will be adjusted for the GDI method
					// where the MeasureString methods don't do that meaning that in some cases when using the
					// GDI drawing method the text will get cut-off at the bottom intermittently.
					//
					Graphics g = null;
					Font font = owner.Font;

					// Use the helper methods that get cached gdi objects.
					//
					try
					{
						g = DrawUtility.GetCachedGraphics( owner );

						// With no cached Graphics the text contributes no size. The finally block
						// releases only a Graphics that was actually obtained.
						if ( null == g )
						{
							areaInfo.textSize = Size.Empty;
						}
						else
						{
							areaInfo.textSize = ImageAndTextUIElement.CalculateTextSize(
							text,
							HotkeyPrefix.None, // never used for MessageBox
							false, // never use ellipsis for MessageBox
							g,
							font,
							ref appearance,
							null,  // never used for MessageBox
							performWordWrapping,
							stringFormatFlags,
							desiredTextSize );
						}
					}
					finally
					{
						if ( null != g )
							DrawUtility.ReleaseCachedGraphics( g );
					}
				}

			// Resolve min size of area
			if ( areaInfo.isFormatted == true )
			{
				areaInfo.minSizeOfArea = ImageAndFormattedTextUIElement.CalculateImageAndTextSize( areaInfo.imageSize,
                                                          areaInfo.textSize,
                                                          this.GeneralImagePadding,
                                                          Size.Empty,
                                                          adjustment,
                                                          UIElementBorderStyle.None,
                                                          Border3DSide.Left | Border3DSide.Right | Border3DSide.Top | Border3DSide.Bottom | Border3DSide.Middle,
                                                          ContentAlignment.MiddleLeft );
			}
			else
			{
				areaInfo.minSizeOfArea = ImageAndTextUIElement.CalculateImageAndTextSize( areaInfo.imageSize,
                                                          areaInfo.textSize,
                                                          this.GeneralImagePadding,
                                                          Size.Empty,
                                                          adjustment,
                                                          false,
                                                          UIElementBorderStyle.None,
                                                          Border3DSide.Left | Border3DSide.Right | Border3DSide.Top | Border3DSide.Bottom | Border3DSide.Middle,
                                                          ContentAlignment.MiddleLeft );
			}

			return areaInfo;
		}

		/// <summary>
		/// Create areas of message box based on width passed in
		/// </summary>
		/// <param name="width">suggested width of control</param>
		private Dictionary< MessageBoxElement, MessageBoxAreaInfo > GenerateMessageBoxAreaInfosBasedOnWidth( int width, ref AppearanceData headerAppearance, ref AppearanceData contentAppearance, ref AppearanceData buttonAreaAppearance, ref AppearanceData footerAppearance )
		{
			// Height available to the areas is the working-area height stored by
			// GenerateMetricsData, less the caption height and one border height.
			int possibleMaxHeight = 0;
			{
				possibleMaxHeight = this.Dialog_MaximumHeight;
				possibleMaxHeight = ( possibleMaxHeight - ( MessageBoxMetrics.Dialog_FormCaptionHeight + MessageBoxMetrics.Dialog_FormBorderHeight ) );
			}

			Dictionary< MessageBoxElement, MessageBoxAreaInfo > areaInfoCacheTemp = new Dictionary< MessageBoxElement, MessageBoxAreaInfo >( );
			UltraMessageBoxInfo info = this.MessageBoxInfo;

			// Header and footer entries exist only when the message box has them, so their
			// area-info properties return null otherwise. Content and button areas are always
			// present.
			if ( info.HasHeader )
				areaInfoCacheTemp[ MessageBoxElement.HeaderArea ] = this.CreateAreaInfo( new Size( width - ContentArea_ChildElementHorizontalMargin * 2, possibleMaxHeight - ContentArea_ChildElementHorizontalMargin * 2 ), headerAppearance, MessageBoxElement.HeaderArea );

			// Example: candidate 476 gives the content area a preferred width of 446; the
			// zero-width pass gives -30.
			areaInfoCacheTemp[ MessageBoxElement.ContentArea ] = this.CreateAreaInfo( new Size( width - ContentArea_ChildElementHorizontalMargin * 2, possibleMaxHeight - ContentArea_ChildElementVerticalMargin * 2 ), contentAppearance, MessageBoxElement.ContentArea );

			areaInfoCacheTemp[ MessageBoxElement.ButtonArea ] = this.CreateAreaInfo( new Size( width - ButtonArea_MinPixelsToNonAlignedSideOfButtons * 2, possibleMaxHeight - ButtonArea_ButtonDistanceFromTop * 2 ), buttonAreaAppearance, MessageBoxElement.ButtonArea );

			if ( info.HasFooter )
				areaInfoCacheTemp[ MessageBoxElement.FooterArea ] = this.CreateAreaInfo( new Size( width - ContentArea_ChildElementHorizontalMargin * 2, possibleMaxHeight - FooterArea_ChildElementVerticalMargin * 2 ), footerAppearance, MessageBoxElement.FooterArea );

			return areaInfoCacheTemp;
		}

		private MessageBoxAreaInfo GetCachedAreaInfo(MessageBoxElement key)
		{
			// Returns null when metrics have not been generated yet or the area is absent.
			if  (this.areaInfoCache == null || !this.areaInfoCache.ContainsKey(key))
				return null;

			return this.areaInfoCache[key];
		}
		
		/// <summary>
		/// Resets property <see cref="DisplayScreen"/>
		/// </summary>
		internal void ResetDisplayScreen()
		{
			this.displayScreen = null;
		}



		#endregion // Private Methods

		#region Internal Methods

		/// <summary>
		/// Gets minWidthBasedOnCaption
		/// </summary>
		private int GetMinWidthBasedOnCaption()
		{
			// The caption needs its text width in the system caption font, plus the close-button
			// width, both frame borders and 10 pixels.
			int captionWidth = this.GetTextSize( this.messageBoxInfo.Caption, SystemFonts.CaptionFont ).Width;

			// Window Menu
			captionWidth += XPThemes.Window.GetCaptionButtonSize( ThemedWindow.SystemButtonType.Close, false ).Width;
			captionWidth += 2 * Dialog_FormBorderWidth + 10;

			return captionWidth;
		}


		private Screen GetScreenFromControl( System.Windows.Forms.Control control )
		{
			IntPtr handle = control.Handle;
			return Screen.FromHandle( handle );
		}

#pragma warning disable
		public delegate Screen GetScreenFromControlDelegate( Control control );
#pragma warning restore

		/// <summary>
		/// Gets the dialog screen.
		/// </summary>
		/// <param name="info">The info.</param>
		internal Screen GetDialogScreen( UltraMessageBoxInfo info )
		{
			Screen displayScreen = null;
			// The start position comes from the stored info, while the owner comes from the
			// argument.
			switch ( this.messageBoxInfo.StartPositionResolved )
			{
				case DialogStartPosition.CenterOwnerForm:
				case DialogStartPosition.CenterOwnerScreen:
					if ( info.Owner != null )
						displayScreen = Screen.FromHandle( info.Owner.Handle );

					if ( null == displayScreen )
					{
						// Fall back to the active form's screen when there is no owner.
						//
						Form activeForm = Utilities.ActiveForm;
						if ( null != activeForm && activeForm.IsHandleCreated )
						{
							// Windows Forms forbids reading Handle from a thread other than the
							// one that created the form, so the lookup is marshalled through
							// Invoke when needed. IsHandleCreated is checked first so that no
							// handle is created here.
							displayScreen = activeForm.InvokeRequired ? activeForm.Invoke( new GetScreenFromControlDelegate( GetScreenFromControl ), new object[] { activeForm } ) as Screen : GetScreenFromControl( activeForm );
						}
					}

					break;
				case DialogStartPosition.CenterActiveScreen:
					{
						IntPtr activeWindow = NativeWindowMethods.GetForegroundWindowApi();
						displayScreen = Screen.FromHandle( activeWindow );

						break;
					}
				case DialogStartPosition.CenterPrimaryScreen:
					displayScreen = Utilities.GetPrimaryScreen();
					break;
				case DialogStartPosition.Manual:
					displayScreen = Utilities.ScreenFromPoint( messageBoxInfo.StartLocation );
					break;
				case DialogStartPosition.WindowsDefaultLocation:
					displayScreen = Utilities.GetPrimaryScreen();
					break;
			}

			
			// Any start position that yields no screen falls back to the primary screen.
			if ( displayScreen == null )
				displayScreen = Utilities.GetPrimaryScreen();

			return displayScreen;
		}
		
		/// <summary>
		/// Method retrieves the size of the specified text
		/// </summary>
		/// <param name="text">text to retrive size of</param>
		/// <param name="font">font of text being reteieved</param>
		private Size GetTextSize( string text, Font font )
		{
			Size size = Size.Empty;

			// Returns Size.Empty when there is no info or control to measure against.
			if (this.MessageBoxInfo != null &&
				this.MessageBoxInfo.MessageBoxControl != null)
			{
				Graphics grfx = null;

				try
				{
					grfx = DrawUtility.GetCachedGraphics(this.MessageBoxInfo.MessageBoxControl);

					size = DrawUtility.MeasureString(grfx, text, font).ToSize();
				}
				finally
				{
					DrawUtility.ReleaseCachedGraphics(grfx);
				}
			}

			return size;
		}

		/// <summary>
		/// Method retrieves the size of the specified text. If the appearance contains a font, 
		/// it will be used instead of the default font
		/// </summary>
		/// <param name="text">text to retrive size of</param>
		/// <param name="appearance">appearance of text</param>
		/// <param name="defaultFont">default font to use if appearance does not contain a font</param>
		/// <returns>size of text</returns>
		internal Size GetTextSize( string text, AppearanceData appearance, Font defaultFont )
		{
			Font font = null;
			if ( appearance.HasFontData )
				font = appearance.CreateFont( this.MessageBoxInfo.MessageBoxControl.Font );

			Size textSize = this.GetTextSize( text, font != null ? font : defaultFont );

			// Disposes only the font created from the appearance; defaultFont belongs to the
			// caller.
			if ( font != null )
				font.Dispose( );


			return textSize;
		}

		/// <summary>
		/// Initializes the Buttons for the MessageBox based on the the 
		/// <see cref="UltraMessageBoxInfo.Buttons"/> and <see cref="UltraMessageBoxInfo.HelpButton"/>
		/// </summary>
		/// <param name="messageBoxButtons">Determines which buttons are to be added</param>
		/// <param name="displayHelp">Determines if the help button is to be added</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "This is simply a switch statement.")]
		internal void CreateButtons(MessageBoxButtons messageBoxButtons, DefaultableBoolean displayHelp)
		{
			// Existing buttons are cleared so that calling this again does not duplicate them.
			// Resulting order is OK, Yes/No or Retry first, then Cancel, or Abort/Retry/Ignore,
			// with Help always last.
			if (this.HasButtons)
				this.buttons.Clear();		

			switch( messageBoxButtons )
			{
				case MessageBoxButtons.OK:
				case MessageBoxButtons.OKCancel:
					this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.OK, this.messageBoxInfo ) );					
					break;
				case MessageBoxButtons.RetryCancel:
					this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.RETRY, this.messageBoxInfo ) );
					break;
				case MessageBoxButtons.YesNo:
				case MessageBoxButtons.YesNoCancel:
					this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.YES, this.messageBoxInfo ) );
					this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.NO, this.messageBoxInfo ) );					
					break;
			}

			if ( messageBoxButtons == MessageBoxButtons.OKCancel ||
				 messageBoxButtons == MessageBoxButtons.RetryCancel ||
				 messageBoxButtons == MessageBoxButtons.YesNoCancel )
				this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.CANCEL, this.messageBoxInfo ) );

            if (messageBoxButtons == MessageBoxButtons.AbortRetryIgnore)
			{
				this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.ABORT, this.messageBoxInfo ) );
				this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.RETRY, this.messageBoxInfo ) );
				this.Buttons.Add( new MessageBoxButton( MessageBoxButtonType.IGNORE, this.messageBoxInfo ) );
			}

            if (displayHelp == DefaultableBoolean.True)
			{
                this.Buttons.Add(new MessageBoxButton(MessageBoxButtonType.HELP, this.messageBoxInfo));
			}
		}

		/// <summary>
		/// Generates the metrics used to size the dialog.
		/// </summary>
		internal void GenerateMetricsData()
		{
			UltraMessageBoxInfo info = this.MessageBoxInfo;
			Screen displayScreen = DisplayScreen;

			int totalXBorderSize = Dialog_FormBorderWidth * 2;

			this.Dialog_PossibleDialogWidth.Clear();

			// Candidate widths scale with the DPI factor and exclude both side borders. At 96 DPI
			// (factor 1) on a 1920-pixel working area with a 3-pixel border, 1920 * .63 = 1209.6,
			// truncated to 1209, less 6 gives 1203. The .75 and .88 factors give 1434 and 1683,
			// and the Vista entry gives 482 - 6 = 476. Entries keep the order they are added in,
			// which need not be ascending, since the scaled 482 can exceed 63 percent of a narrow
			// screen.
			float dotsPerInch = DpiUtilities.GetScreenDpi( displayScreen ) / 96f;

			// Only OS where this can be used is >= Vista. 
			if ( Utilities.IsVista )
				this.Dialog_PossibleDialogWidth.Add( ( int )( 482f * dotsPerInch ) - totalXBorderSize );

			this.Dialog_PossibleDialogWidth.Add(
				( int )( ( displayScreen.WorkingArea.Width * .63 ) * dotsPerInch ) - totalXBorderSize );

			this.Dialog_PossibleDialogWidth.Add(
				( int )( ( displayScreen.WorkingArea.Width * .75 ) * dotsPerInch ) - totalXBorderSize );

			this.Dialog_PossibleDialogWidth.Add(
				( int )( ( displayScreen.WorkingArea.Width * .88 ) * dotsPerInch ) - totalXBorderSize );

			this.Dialog_MaximumHeight = displayScreen.WorkingArea.Height;

			// Set the possible width of the dialog based on the Maximum and Minimum width properties
			// If a Maximum and Minimum value were specified, just use those two as the only possible sizes for the dialog when resizing
			int maxWidth = info.MaximumWidthResolved - totalXBorderSize;
			// Every candidate at or above the maximum (already net of borders) is dropped, and the
			// maximum is appended once. Example: with {476, 1203, 1434, 1683} and
			// MaximumWidthResolved 1000, maxWidth is 994 and the list becomes {476, 994}. A value
			// of zero or less leaves the list alone, and if nothing is dropped the maximum is not
			// added.
			if ( maxWidth > 0 )
			{
				bool maxWidthAlreadyAccountedFor = false;
				for ( int i = this.Dialog_PossibleDialogWidth.Count - 1; i >= 0; i-- )
				{
					if ( this.Dialog_PossibleDialogWidth[ i ] >= maxWidth )
					{
						this.Dialog_PossibleDialogWidth.RemoveAt( i );
						maxWidthAlreadyAccountedFor = true;
					}
				}

				// If any entries were removed, the Maximum width becomes the last entry
				if ( maxWidthAlreadyAccountedFor )
					this.Dialog_PossibleDialogWidth.Add( maxWidth );
			}

			int minWidth = info.MinimumWidthResolved;
			// Candidates at or below the minimum are dropped and the minimum is put first. The
			// minimum is compared without subtracting borders. If it is above every candidate, the
			// list becomes just {minWidth}. Either trim adds an entry whenever it removes one, so
			// the list is never left empty.
			if ( minWidth > 0 )
			{
				bool minWidthAlreadyAccountedFor = false;
				for ( int i = this.Dialog_PossibleDialogWidth.Count - 1; i >= 0; i-- )
				{
					if ( this.Dialog_PossibleDialogWidth[ i ] <= minWidth )
					{
						this.Dialog_PossibleDialogWidth.RemoveAt( i );
						minWidthAlreadyAccountedFor = true;
					}
				}

				// If any entries were removed, the Minimum width becomes the first entry
				if ( minWidthAlreadyAccountedFor )
					this.Dialog_PossibleDialogWidth.Insert( 0, minWidth );
			}

			// Create Fonts
			AppearanceData defaultAppearance = new AppearanceData( );
			AppearancePropFlags defaultFlags = AppearancePropFlags.FontData;
			Control owner = this.messageBoxInfo.MessageBoxControl;
			Font defaultFont = owner.Font;
			Font overrideFont = null;

			// Buttons must exist and be measured before GetDialogSize runs, because the
			// button-area width and height come from their sizes.
			this.CreateButtons( info.Buttons, info.ShowHelpButtonResolved);

			// Use the resolved button appearance, which handles the font size that the user has set.
			this.MessageBoxInfo.ResolveButtonAppearance( ref defaultAppearance, ref defaultFlags, true );

			// Only a font created here is disposed afterwards; the owner's font is borrowed.
			if ( defaultAppearance.HasFontData )
				overrideFont = defaultAppearance.CreateFont( this.MessageBoxInfo.MessageBoxControl.Font );

			foreach ( MessageBoxButton mbb in this.Buttons )
			{
				Size buttonTextSize = this.GetTextSize( mbb.Text, overrideFont != null ? overrideFont : defaultFont );
				// Measuring must happen before the first ButtonSize read. Once a text size is set,
				// ButtonSize caches its result, and a later SetTextSize no longer changes it.
				mbb.SetTextSize( buttonTextSize );
			}

			if ( overrideFont != null )
			{
				overrideFont.Dispose( );
				overrideFont = null;
			}

			this.Dialog_Size = this.GetDialogSize( );
		}

		/// <summary>
		/// Determines the height and width of a MessageBox that is to be constructed and sets the <see cref="MessageBoxControl_Size"/> property
		/// </summary>
		internal Size GetDialogSize( )
		{
			UltraMessageBoxInfo info = this.MessageBoxInfo;

            AppearanceData headerAppearance = new AppearanceData( );
			AppearanceData contentAppearance = new AppearanceData( );
			AppearanceData buttonAreaAppearance = new AppearanceData( );
			AppearanceData footerAppearance = new AppearanceData( );

			AppearancePropFlags flags = AppearancePropFlags.AllRender;

			// Resolve all our appearances
			if ( info.HasHeader )
				info.ResolveHeaderAppearance(ref headerAppearance, ref flags, true);			

			// Flags are passed by ref to each resolve call, so they are reset to AllRender before
			// every one.
			flags = AppearancePropFlags.AllRender;
			info.ResolveContentAreaAppearance(ref contentAppearance, ref flags, true);			

			flags = AppearancePropFlags.AllRender;
			info.ResolveButtonAreaAppearance(ref buttonAreaAppearance, ref flags, true);

			if ( info.HasFooter )
			{
				flags = AppearancePropFlags.AllRender;
				info.ResolveFooterAppearance(ref footerAppearance, ref flags, true);
			}


			// Precondition: GenerateMetricsData must already have filled
			// Dialog_PossibleDialogWidth and the buttons, since the first candidate is read by
			// index and an empty list throws. The first pass uses width zero, so every area gets a
			// negative preferred size and plain text is measured unwrapped. If that natural width,
			// raised to the caption, button-area and MinimumWidthResolved minimums, does not
			// exceed the first candidate, the zero-width areas are kept as they are.
			int maxHeight = 0, maxWidth = 0, headerWidth = 0;

			// Find minimum width based on the caption of the dialog, which is how windows calculates its min width for message boxes
			int minWidthBasedOnCaption = GetMinWidthBasedOnCaption();

			// Find minimum width based on the button area, which is how windows calculates its min width for message boxes
			int minWidthBasedOnButtonArea = GetMinWidthBasedOnButtons() + 2 * SystemInformation.BorderSize.Width;

			// Take the larger of the two minimum widths
			maxWidth = Math.Max( minWidthBasedOnCaption, minWidthBasedOnButtonArea );

			// Create the message box areas with a dummy width of zero and resize accordingly in next step
			Dictionary< MessageBoxElement, MessageBoxAreaInfo > areaInfoCacheTemp = this.GenerateMessageBoxAreaInfosBasedOnWidth( 0, ref headerAppearance, ref contentAppearance, ref buttonAreaAppearance, ref footerAppearance );

			// Set the height and width based on the sizes of the different areas with the above created dummy width of zero
			foreach ( MessageBoxAreaInfo mbai in areaInfoCacheTemp.Values )
			{
				maxWidth = Math.Max( maxWidth, mbai.minSizeOfArea.Width );
				maxHeight += mbai.minSizeOfArea.Height;
			}

			// Store the width of the header until the area is recreated. We need this so we can determine whether the width can widen if
			// the header width is wider than the width of the specified width
			if ( areaInfoCacheTemp.ContainsKey( MessageBoxElement.HeaderArea ) )
				headerWidth = areaInfoCacheTemp[ MessageBoxElement.HeaderArea ].minSizeOfArea.Width;


			// If minimum width was specified and it is larger than the calculated width, recalculate the width
			maxWidth = Math.Max( maxWidth, info.MinimumWidthResolved );

			// Look at the width that is the smallest of the possible width values that were created
			// - an average, monitor-size 'best match'.
			//
			if ( maxWidth > this.Dialog_PossibleDialogWidth[ 0 ] )
			{
				// Loop through all widths that will be considered the possible width for the message box and recalculate widths, height, etc. accordingly
				for ( int index = 0; index < this.Dialog_PossibleDialogWidth.Count; index++ )
				{
					// Stop recalculating if the last width (which will be the largest width) has been achieved, or if the 
					// the width of header is less than or equal to the current possible width that is being applied.
					// We need to go through all previous widths to allow the dialog box to shrink down to each next smaller width value if possible
					if ( index >= this.Dialog_PossibleDialogWidth.Count - 1 || headerWidth <= this.Dialog_PossibleDialogWidth[ index ] )
                    {
						// Candidate widths are tried from the front of the list. A width narrower
						// than the header measured in the zero-width pass is skipped, because the
						// header is never word-wrapped, unless it is the last candidate, which is
						// always tried. Each tried width rebuilds every area at that width.
						int width = this.Dialog_PossibleDialogWidth[ index ];
						maxWidth = width;

						// Recalculate the message box areas based on the new width
						areaInfoCacheTemp = this.GenerateMessageBoxAreaInfosBasedOnWidth( width, ref headerAppearance, ref contentAppearance, ref buttonAreaAppearance, ref footerAppearance );

						Size size = CalculateTotalSize( areaInfoCacheTemp );

						maxHeight = size.Height;

						// If the height is not taller than the maximum height, and the width is equal to or
						// smaller than the width being applied, stop recalculating. Hopefully this is the first recalculation
						// that is done and so this is what we come back by default. It will happen if we have set a Minimum width and Maximum width consisting or 1 entry,
						// or if the user manually sets a width and height.
						// It will also be met if the text in the area (that is the largest) fits within the desired size.
						if ( size.Height <= this.Dialog_MaximumHeight && size.Width <= maxWidth )
						{
							// The first candidate whose stacked height fits within
							// Dialog_MaximumHeight and whose widest area fits that candidate wins;
							// if none fits, the areas from the last candidate tried are kept.
							break;
						}
					}
				}
			}

			// Height is clamped to the working-area height even when no candidate fitted; width is
			// not clamped.
			maxHeight = Math.Min( maxHeight, this.Dialog_MaximumHeight );

			// Set the vars based on the new metrics values
            this.areaInfoCache = areaInfoCacheTemp;
			// The cached areas are those of the last pass measured, either the zero-width pass or
			// the last candidate tried.
			this.MessageBoxControl_Size = new Size( maxWidth, maxHeight );

			return this.MessageBoxControl_Size;
		}

		/// <summary>
		/// Reteirves the calculated min width of the button area of a MessageBox
		/// </summary>
		internal int GetMinWidthBasedOnButtons()
		{
			// Example: two 89-pixel buttons give 10 * 2 + 178 + 8 = 206 when centered, or 10 + 44
			// + 178 + 8 = 240 otherwise. Reading Buttons creates an empty list if none exists.
			int minWidth;

			if ( this.MessageBoxInfo.ButtonAlignmentResolved == HAlign.Center )
				minWidth = ButtonArea_MinPixelsToSideOfCenteredButtons * 2;
			else
			{
				// Margin for non-empty side of button area
				minWidth = ButtonArea_MinPixelsToAlignSideOfButtons + ButtonArea_MinPixelsToNonAlignedSideOfButtons;
			}

			// Get width of each button
			for ( int i = 0; i < this.Buttons.Count; i++ )
				minWidth += this.Buttons[ i ].ButtonSize.Width;


			// Margin between buttons
			minWidth += ButtonArea_PixelsBetweenButtons * ( this.Buttons.Count - 1 );

			// With no buttons the gap term is -8, so the result is 12 when centered and 46
			// otherwise.
			return minWidth;
		}

		#endregion // Internal Methods

		#endregion //Methods

		#region Properties

		#region Internal Properties

		internal MessageBoxAreaInfo ButtonAreaInfo
		{
			get
			{
				return this.GetCachedAreaInfo(MessageBoxElement.ButtonArea);
			}
		}

		/// <summary>
		/// Gets the collection of MessageBoxButtons to display on the message box
		/// </summary>
		internal List< MessageBoxButton > Buttons
		{
			get
			{
				if ( this.buttons == null )
					this.buttons = new List< MessageBoxButton >();

				return this.buttons;
			}
		}

		internal MessageBoxAreaInfo ContentAreaInfo
		{
			get
			{
				return this.GetCachedAreaInfo(MessageBoxElement.ContentArea);
			}
		}

		/// <summary>
		/// Gets a reference to the screen that the MessageBox will be displayed on
		/// </summary>
		internal Screen DisplayScreen
		{
			get
			{
				// Resolved on first read and kept; ResetDisplayScreen clears it so the next read
				// resolves it again.
				if ( this.displayScreen == null )
					this.displayScreen = this.GetDialogScreen( this.MessageBoxInfo );

				return this.displayScreen;
			}
		}

		/// <summary>
		/// Determines whether the <see cref="Buttons"/> are empty
		/// </summary>
		internal bool HasButtons
		{
			// Checks the field so the list is not created just to answer.
			get	{ return this.buttons != null && this.buttons.Count > 0; }
		}

		internal MessageBoxAreaInfo HeaderAreaInfo
		{
			get
			{
				return this.GetCachedAreaInfo(MessageBoxElement.HeaderArea);
			}
		}

		internal MessageBoxAreaInfo FooterAreaInfo
		{
			get
			{
				return this.GetCachedAreaInfo(MessageBoxElement.FooterArea);
			}
		}


		/// <summary>
		/// Gets the MessageBoxInfo class that contains pertinent information about the message box
		/// </summary>
		internal UltraMessageBoxInfo MessageBoxInfo
		{
			get	{ return this.messageBoxInfo; }
		}



		#endregion // Internal Properties

		#endregion //Properties
	}

	#endregion MessageBoxMetrics Class

	#region MessageBoxButton Class

	internal class MessageBoxButton : Infragistics.Shared.DisposableObject
	{
		private static Dictionary<MessageBoxButtonType, string> commandButtonSystemStrings = null;

        private System.Windows.Forms.AccessibleObject accessibleObjectInstance;
		private Size buttonSize = Size.Empty;
		private UltraMessageBoxInfo messageBoxInfo;
		private string text = String.Empty;
		private Size textSize = Size.Empty;
		private MessageBoxButtonType type = MessageBoxButtonType.OK;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="type">type of button</param>
		internal MessageBoxButton( MessageBoxButtonType type, UltraMessageBoxInfo info)
		{
			this.type = type;
			text = MessageBoxButton.GetButtonText(type);
			this.messageBoxInfo = info;
		}

		/// <summary>
		/// OnDispose method override
		/// </summary>
		protected override void OnDispose()
		{
			if (this.accessibleObjectInstance != null)
				this.accessibleObjectInstance = null;
		}
		
		private static Dictionary<MessageBoxButtonType, string> CommandButtonSystemStrings
		{
			get
			{
				// Loaded on first use and kept for the life of the process.
				if (commandButtonSystemStrings == null)
				{
					commandButtonSystemStrings = RetrieveOSButtonStringsDictionary();
				}

				return commandButtonSystemStrings;
			}
		}

        /// <summary>
        /// Accessible object for the button the represents this message box button
        /// </summary>
        internal System.Windows.Forms.AccessibleObject AccessibleObjectInstance
        {
            get { return this.accessibleObjectInstance; }
            set { this.accessibleObjectInstance = value; }
        }

		/// <summary>
		/// Determines the size of an instance of this button.
		/// </summary>
		internal Size ButtonSize
		{
			get
			{
				if ( !this.buttonSize.IsEmpty )
					return buttonSize;

				// Without a measured text size, the minimum is returned uncached and without
				// touch-mode adjustment, so a later SetTextSize still takes effect.
				if ( this.textSize.IsEmpty )
					return new Size( MessageBoxMetrics.ButtonArea_MinimumButtonWidth, MessageBoxMetrics.ButtonArea_MinimumButtonHeight );
				else
				{
					int width = Math.Max( textSize.Width + MessageBoxMetrics.ButtonArea_ButtonTextPadding * 2, MessageBoxMetrics.ButtonArea_MinimumButtonWidth );
					int height = Math.Max( textSize.Height + MessageBoxMetrics.ButtonArea_ButtonTextPadding * 2, MessageBoxMetrics.ButtonArea_MinimumButtonHeight );

					// Example: text 60x15 gives max(70, 89) by max(25, 26), that is 89x26; text
					// 100x20 gives 110x30. The result after the touch-mode adjustment below is
					// cached, so that adjustment is applied once.
					buttonSize = new Size( width, height );
				}

				// If touch mode is enabled, we need to adjust the button size
                //
                buttonSize = this.messageBoxInfo != null && this.messageBoxInfo.HasManager ? this.messageBoxInfo.Manager.AdjustForTouchMode(buttonSize, this.messageBoxInfo) : buttonSize;

				return buttonSize;
			}
		}

		/// <summary>
		/// Gets the text of the MessageBoxButton
		/// </summary>
		internal string Text
		{
			get { return this.text; }
		}

		/// <summary>
		/// Gets a value stating what button type this instnace of the 
		/// MessageBoxButton represents
		/// </summary>
		internal MessageBoxButtonType Type
		{
			get{ return this.type; }
		}

		internal static DialogResult DialogResultFromButtonType( MessageBoxButtonType type )
		{
			DialogResult dialogResult = DialogResult.None;
			switch (type)
			{
				case MessageBoxButtonType.OK:
					dialogResult = DialogResult.OK;
					break;
				case MessageBoxButtonType.CANCEL:
					dialogResult = DialogResult.Cancel;
					break;
				case MessageBoxButtonType.ABORT:
					dialogResult = DialogResult.Abort;
					break;
				case MessageBoxButtonType.RETRY:
					dialogResult = DialogResult.Retry;
					break;
				case MessageBoxButtonType.IGNORE:
					dialogResult = DialogResult.Ignore;
					break;
				case MessageBoxButtonType.YES:
					dialogResult = DialogResult.Yes;
					break;
				case MessageBoxButtonType.NO:
					dialogResult = DialogResult.No;
					break;
				case MessageBoxButtonType.HELP:
				// Help and any unmapped type give DialogResult.None.
				default:
					break;
			}
			return dialogResult;
		}
		/// <summary>
		/// Gets the text of the MessageBoxButton
		/// </summary>
		internal static string GetButtonText(MessageBoxButtonType buttonType, bool stripMnemonics)
		{
			string text = String.Empty;

			switch (buttonType)
			{
				case MessageBoxButtonType.OK:
					text = Infragistics.Shared.SR.GetString("MessageBoxButtonOK");
					break;
				case MessageBoxButtonType.CANCEL:
					text = Infragistics.Shared.SR.GetString("MessageBoxButtonCancel");
					break;
				case MessageBoxButtonType.YES:
					text = Infragistics.Shared.SR.GetString("MessageBoxButtonYes");
					break;
				case MessageBoxButtonType.NO:
					text = Infragistics.Shared.SR.GetString("MessageBoxButtonNo");
					break;
				case MessageBoxButtonType.ABORT:
					text = Infragistics.Shared.SR.GetString("MessageBoxButtonAbort");
					break;
				case MessageBoxButtonType.RETRY:
					text = Infragistics.Shared.SR.GetString("MessageBoxButtonRetry");
					break;
				case MessageBoxButtonType.IGNORE:
					text = Infragistics.Shared.SR.GetString("MessageBoxButtonIgnore");
					break;
				case MessageBoxButtonType.HELP:
					text = Infragistics.Shared.SR.GetString("MessageBoxButtonHelp");
					break;
			}

			// The OS string is used only when the localized resource is null or empty.
			if (String.IsNullOrEmpty(text))
				text = CommandButtonSystemStrings[buttonType];

			if (stripMnemonics)
				text = Utilities.StripMnemonics(text);

			return text;
		}

		private static string GetButtonText(MessageBoxButtonType buttonType)
		{
			return GetButtonText(buttonType, false);
		}

		private static Dictionary<MessageBoxButtonType, string> RetrieveOSButtonStringsDictionary()
		{
			Dictionary<MessageBoxButtonType, string> dictionary = new Dictionary<MessageBoxButtonType, string>();

			try
			{
				StringBuilder text = new StringBuilder(256);
				// Each enum value is used as a string-resource ID in User32.dll. The same
				// StringBuilder is reused for every load, with a 256-character capacity.
				IntPtr user32Dll = NativeWindowMethods.LoadLibraryApi(Environment.SystemDirectory + "\\User32.dll");

				foreach (MessageBoxButtonType buttonType in Enum.GetValues(typeof(MessageBoxButtonType)))
				{
					NativeWindowMethods.LoadStringApi(user32Dll, (uint)buttonType, text, text.Capacity);
					dictionary[buttonType] = text.ToString();
				}
			}
			catch
			{
				
				// Any exception replaces every entry, including any already loaded, with the enum
				// member name.
				foreach (MessageBoxButtonType buttonType in Enum.GetValues(typeof(MessageBoxButtonType)))
				{
					dictionary[buttonType] = Enum.GetName(typeof(MessageBoxButtonType), buttonType);
				}
			}

			return dictionary;
		}

		internal void SetTextSize( Size size )
		{
			this.textSize = size;
		}
	}
	#endregion MessageBoxButton Class
    
    #region MessageBoxAreaInfo Class

    internal class MessageBoxAreaInfo
    {
        public bool isFormatted = false;

        public Size imageSize = Size.Empty;
        public Size textSize = Size.Empty;
        public Size minSizeOfArea = Size.Empty;
    }

    #endregion // MessageBoxAreaInfo Class

}
