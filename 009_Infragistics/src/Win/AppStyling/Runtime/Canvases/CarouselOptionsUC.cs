/*
 * Shows a two-tab options panel for a carousel canvas and keeps its controls in step with the
 * stored options in CanvasBase.CanvasOptions and with a CarouselCanvasUC. The constructor builds
 * the controls, tags the nine alignment boxes and fills the selection-type choices, then sets
 * localized captions. Assigning the CarouselCanvasUC property copies the stored options into the
 * controls, and each control's change handler forwards its value to the canvas; while no canvas is
 * set, the handlers only update the panel. The alignment boxes behave as one exclusive group
 * through a shared flag that decides when a checked box may be cleared. The reset button calls the
 * canvas's reset and then reloads the controls.
 */
using System;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinCarousel;
using Infragistics.Win.UltraWinEditors;
using System.Drawing;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.AppStyling.Runtime.Canvases;
using System.Collections.Generic;
using System.ComponentModel;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	/// <summary>
	/// ToolboxItem(false) keeps the control out of the designer toolbox; it is only created in
	/// code.
	/// </summary>
	[ToolboxItem(false)]
	public class CarouselOptionsUC : System.Windows.Forms.UserControl
	{
		#region Infragistics Declarations

		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkFadeItems;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.Misc.UltraGroupBox ugbItemSize;
		private Infragistics.Win.Misc.UltraLabel lblItemSize;
		private Infragistics.Win.UltraWinEditors.UltraTrackBar tbItemSize;
		private Infragistics.Win.Misc.UltraGroupBox ugbItemSlots;
		private Infragistics.Win.Misc.UltraLabel lblItemSlots;
		private Infragistics.Win.UltraWinEditors.UltraTrackBar tbItemSlots;
		private Infragistics.Win.Misc.UltraGroupBox ugbItemDisplayOptions;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkScaleItems;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.Misc.UltraGroupBox ugbScrollButtons;
		private Infragistics.Win.Misc.UltraButton btnReset;
		private Infragistics.Win.Misc.UltraGroupBox ugbScrollingOrientation;
		private Infragistics.Win.Misc.UltraGroupBox ugbScrollButtonAlignment;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkBottomRight;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkBottomCenter;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkBottomLeft;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkMiddleRight;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkMiddleCenter;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkMiddleLeft;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkTopRight;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkTopCenter;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkTopLeft;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkFirstLast;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkNextPreviousPage;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkNextPreviousItem;
		/// <summary>
		/// Its two items carry the strings "Horizontal" and "Vertical" as DataValue, which
		/// LoadOptions matches and the change handler parses back to an Orientation.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraOptionSet optScrollingOrientation;
		private Infragistics.Win.Misc.UltraGroupBox ugbItemSelection;
		private Infragistics.Win.UltraWinEditors.UltraOptionSet optSelectionType;

		#endregion Infragistics Declarations

		#region Variable Declarations
		
		/// <summary>
		/// The canvas that receives every change; while it is null, the handlers only update the
		/// controls and labels.
		/// </summary>
		private CarouselCanvasUC carouselCanvasUC;
		/// <summary>
		/// The nine alignment boxes in grid order, from top-left to bottom-right, filled in
		/// InitializeUI; the alignment handler walks this list to clear every box except the one
		/// just checked.
		/// </summary>
		private System.Collections.Generic.List<UltraCheckEditor> scrollButtonAlignmentCheckBoxes;
		/// <summary>
		/// True only while the alignment handler clears the other boxes; outside that window,
		/// BeforeCheckStateChanged refuses to uncheck a checked box.
		/// </summary>
		private bool isOkayToUnCheckScrollButtonAlignmentCheckBoxes;
		private System.ComponentModel.IContainer components;

		#endregion Variable Declarations

		#region Constuctor

		public CarouselOptionsUC()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Must follow InitializeComponent because it reads the controls created there. It also
			// adds the selection-type items, which must exist before LoadOptions can select one by
			// value.
			InitializeUI();

			// Indexes tabs by key and orientation items by position, so it relies on both being
			// created by InitializeComponent.
			LocalizeStrings();
		}

		#endregion Constuctor

		#region Public Methods and Properties

		#region CarouselCanvasUC Property

		/// <summary>
		/// Binds the panel to a canvas and pushes the stored options to it.
		/// </summary>
		public CarouselCanvasUC CarouselCanvasUC
		{
			get
			{
				return this.carouselCanvasUC;
			}
			// The field is assigned before LoadOptions. The change handlers raised while the
			// controls are filled, and those called after it, then forward each loaded value to
			// the new canvas. Setting null only fills the controls.
			set
			{
				this.carouselCanvasUC = value;

				this.LoadOptions();

				// A loaded value equal to the designer's (the check boxes and track bars) raises no
				// change, so those values are forwarded here.
				this.chkScaleItems_CheckedChanged( this.chkScaleItems, EventArgs.Empty );
				this.chkFadeItems_CheckedChanged( this.chkFadeItems, EventArgs.Empty );
				this.tbItemSlots_ValueChanged( this.tbItemSlots, EventArgs.Empty );
				this.tbItemSize_ValueChanged( this.tbItemSize, EventArgs.Empty );
				this.chkNextPreviousItem_CheckedChanged( this.chkNextPreviousItem, EventArgs.Empty );
			}
		}

		#endregion CarouselCanvasUC Property

		#endregion Public Methods and Properties 

		#region Private Methods

		#region GetLocalizedSelectionType

		private static string GetLocalizedSelectionType( SelectionType selectionType )
		{
			// The key is the prefix joined to the enum member's name; a member named X reads the
			// resource "CanvasOptions_Carousel_SelectionType_X".
			return SR.GetString( "CanvasOptions_Carousel_SelectionType_" + selectionType );
		}

		#endregion GetLocalizedSelectionType

		#region InitializeUI

		private void InitializeUI()
		{
			// List order only sets the order in which the other boxes are cleared, not which box
			// stays checked.
			this.scrollButtonAlignmentCheckBoxes = new List<UltraCheckEditor>();

			this.scrollButtonAlignmentCheckBoxes.Add( this.chkTopLeft );
			this.scrollButtonAlignmentCheckBoxes.Add( this.chkTopCenter );
			this.scrollButtonAlignmentCheckBoxes.Add( this.chkTopRight );
			this.scrollButtonAlignmentCheckBoxes.Add( this.chkMiddleLeft );
			this.scrollButtonAlignmentCheckBoxes.Add( this.chkMiddleCenter );
			this.scrollButtonAlignmentCheckBoxes.Add( this.chkMiddleRight );
			this.scrollButtonAlignmentCheckBoxes.Add( this.chkBottomLeft );
			this.scrollButtonAlignmentCheckBoxes.Add( this.chkBottomCenter );
			this.scrollButtonAlignmentCheckBoxes.Add( this.chkBottomRight );

			// Each Tag holds the alignment that the CheckedChanged handler unboxes and sends to
			// the canvas, so a box added to the group without a ContentAlignment tag makes that
			// cast throw.
			this.chkTopLeft.Tag		 = ContentAlignment.TopLeft;
			this.chkTopCenter.Tag	 = ContentAlignment.TopCenter;
			this.chkTopRight.Tag	 = ContentAlignment.TopRight;
			this.chkMiddleLeft.Tag	 = ContentAlignment.MiddleLeft;
			this.chkMiddleCenter.Tag = ContentAlignment.MiddleCenter;
			this.chkMiddleRight.Tag	 = ContentAlignment.MiddleRight;
			this.chkBottomLeft.Tag	 = ContentAlignment.BottomLeft;
			this.chkBottomCenter.Tag = ContentAlignment.BottomCenter;
			this.chkBottomRight.Tag	 = ContentAlignment.BottomRight;

			// Enum.GetValues returns the members sorted by underlying value, which sets the order
			// of the option items. Each item's DataValue is the boxed enum that
			// optSelectionType_ValueChanged casts back.
			SelectionType[] selectionTypes = (SelectionType[]) Enum.GetValues( typeof( SelectionType ) );

			foreach ( SelectionType selectionType in selectionTypes )
			{
				this.optSelectionType.Items.Add( selectionType, GetLocalizedSelectionType( selectionType ) );
			}
		}

		#endregion InitializeUI

		#region LoadOptions

		private void LoadOptions( )
		{
			// Each assignment that changes a control raises its handler, which forwards the value
			// to the canvas when one is set.
			this.chkScaleItems.Checked = CanvasBase.CanvasOptions.Carousel_ScaleItems;
			this.chkFadeItems.Checked = CanvasBase.CanvasOptions.Carousel_FadeItems;

			this.tbItemSlots.Value = CanvasBase.CanvasOptions.Carousel_ItemSlots;

			this.tbItemSize.Value = CanvasBase.CanvasOptions.Carousel_ItemSize;

			CarouselScrollButtonTypes scrollButtonTypes = CanvasBase.CanvasOptions.Carousel_ScrollButtons;

			// Each flag is tested by masking. With NextPreviousItem|FirstLast stored, masking by
			// NextPreviousItem gives NextPreviousItem, so that box is checked; masking by
			// NextPreviousPage gives 0, so that box is cleared.
			this.chkNextPreviousItem.Checked =  CarouselScrollButtonTypes.NextPreviousItem == ( scrollButtonTypes & CarouselScrollButtonTypes.NextPreviousItem );
			this.chkNextPreviousPage.Checked =  CarouselScrollButtonTypes.NextPreviousPage == ( scrollButtonTypes & CarouselScrollButtonTypes.NextPreviousPage );
			this.chkFirstLast.Checked		 =  CarouselScrollButtonTypes.FirstLast			== ( scrollButtonTypes & CarouselScrollButtonTypes.FirstLast );

			ContentAlignment scrollButtonAlignment = CanvasBase.CanvasOptions.Carousel_ScrollButtonsAlignment;

			// Checking the matching box raises the alignment handler, which clears the box that
			// was checked before.
			switch ( scrollButtonAlignment )
			{
				case ContentAlignment.TopLeft:		this.chkTopLeft.Checked		 = true;	break;
				case ContentAlignment.TopCenter:	this.chkTopCenter.Checked	 = true;	break;
				case ContentAlignment.TopRight:		this.chkTopRight.Checked	 = true;	break;
				case ContentAlignment.MiddleLeft:	this.chkMiddleLeft.Checked	 = true;	break;
				case ContentAlignment.MiddleCenter: this.chkMiddleCenter.Checked = true;	break;
				case ContentAlignment.MiddleRight:	this.chkMiddleRight.Checked	 = true;	break;
				case ContentAlignment.BottomLeft:	this.chkBottomLeft.Checked	 = true;	break;
				case ContentAlignment.BottomCenter: this.chkBottomCenter.Checked = true;	break;
				case ContentAlignment.BottomRight:	this.chkBottomRight.Checked	 = true;	break;

				// Any value other than the nine single positions, for example TopLeft|TopCenter,
				// falls back to TopLeft, so one box always ends up checked.
				default:	
					
						this.chkTopLeft.Checked = true;	
						break;
			}

			System.Windows.Forms.Orientation orientation = CanvasBase.CanvasOptions.Carousel_ScrollingOrientation;
			string orientationAsString = orientation.ToString();
			SelectionType selectionType;

			foreach ( Infragistics.Win.ValueListItem item in this.optScrollingOrientation.Items )
			{
				// The comparison ignores case. Vertical becomes "Vertical", which matches the
				// second item, so Value becomes "Vertical". When no item matches, the current
				// selection is left unchanged.
				if ( string.Compare( orientationAsString, item.DataValue.ToString(), true ) == 0 )
				{
					this.optScrollingOrientation.Value = orientationAsString;
				}
			}

			selectionType = CanvasBase.CanvasOptions.Carousel_SelectionType;

			// Selects the item whose DataValue equals this enum value, as added in InitializeUI.
			this.optSelectionType.Value = selectionType;
		}

		#endregion LoadOptions

		#region LocalizeStrings

		private void LocalizeStrings( )
		{
			#region Take care of localizable text coming from the resource files by assigning said text to various objects.
			#region Reset canvas button

			this.btnReset.Text = Infragistics.Shared.SR.GetString( "Canvases_ResetButton" );

			#endregion Reset canvas button

			#region Tab Text

				#region Item
			// The lookup uses the keys "Items" and "ScrollButtons" assigned in
			// InitializeComponent; renaming a key there breaks this line.
			this.ultraTabControl1.Tabs[ "Items" ].Text = Infragistics.Shared.SR.GetString( "CanvasOptions_Carousel_Tab_Items" );

				#endregion Item
			
				#region ScrollButtons

			this.ultraTabControl1.Tabs[ "ScrollButtons" ].Text = Infragistics.Shared.SR.GetString( "CanvasOptions_Carousel_Tab_ScrollButtons" );

				#endregion ScrollButtons

			#endregion Tab Text

			#region Item Tab Captions

				#region Item Display Options

			this.ugbItemDisplayOptions.Text		= SR.GetString( "CanvasOptions_Carousel_ItemDisplayOptions_Caption" );
			this.chkScaleItems.Text				= SR.GetString( "CanvasOptions_Carousel_ItemDisplayOptions_Scaling" );
			this.chkFadeItems.Text				= SR.GetString( "CanvasOptions_Carousel_ItemDisplayOptions_Fading" );

				#endregion Item Display Options

				#region Item Slots

			this.ugbItemSlots.Text				= SR.GetString( "CanvasOptions_Carousel_NumberOfItemSlots_Caption" );

				#endregion Item Slots

				#region Item Size

			this.ugbItemSize.Text				= SR.GetString( "CanvasOptions_Carousel_ItemSize_Caption" );

				#endregion Item Size

			#endregion Item Tab Captions

			#region ScrollButton Tab Captions

				#region Scroll Buttons

			this.ugbScrollButtons.Text			= SR.GetString( "CanvasOptions_Carousel_ScrollButtons_Caption" );

			this.chkNextPreviousItem.Text		= SR.GetString( "CanvasOptions_Carousel_ScrollButtons_NextPreviousItem" );
			this.chkNextPreviousPage.Text		= SR.GetString( "CanvasOptions_Carousel_ScrollButtons_NextPreviousPage" );
			this.chkFirstLast.Text				= SR.GetString( "CanvasOptions_Carousel_ScrollButtons_FirstLast" );

				#endregion Scroll Buttons

				#region Scroll Button Alignment

			this.ugbScrollButtonAlignment.Text	= SR.GetString( "CanvasOptions_Carousel_ScrollButtonAlignment_Caption" );

				#endregion Scroll Button Alignment

				#region Scroll Button Orientation

			this.ugbScrollingOrientation.Text = SR.GetString( "CanvasOptions_Carousel_ScrollingOrientation_Caption" );

				#region OptionSet

			// Only DisplayText is replaced. DataValue keeps the English name, so LoadOptions and
			// Enum.Parse still work when the captions are translated. Index 0 is Horizontal and
			// index 1 is Vertical, in the order the designer added them.
			optScrollingOrientation.Items[ 0 ].DisplayText = SR.GetString( "CanvasOptions_Carousel_ScrollingOrientation_Horizontal" );
			optScrollingOrientation.Items[ 1 ].DisplayText = SR.GetString( "CanvasOptions_Carousel_ScrollingOrientation_Vertical" );

				#endregion OptionSet

				#endregion Scroll Button Orientation

			#endregion ScrollButton Tab Captions

			#region Item Selection

			this.ugbItemSelection.Text			= SR.GetString( "CanvasOptions_Carousel_ItemSelection_Caption" );
			#endregion Item Selection
			#endregion Take care of localizable text coming from the resource files by assigning said text to various objects.
		}

		#endregion LocalizeStrings

		#region btnReset_Click

		private void btnReset_Click( object sender, System.EventArgs e )
		{
			// Without a canvas, the click does nothing, including no reload.
			if ( this.carouselCanvasUC != null )
			{
				this.carouselCanvasUC.ResetCanvas( true );
			
				// Reloads the controls from CanvasBase.CanvasOptions, so any value the reset
				// changed there shows up, and its change event forwards it to the canvas.
				this.LoadOptions( );
			}
		}

		#endregion btnReset_Click

		#region chkScaleItems_CheckedChanged

		private void chkScaleItems_CheckedChanged(object sender, System.EventArgs e)
		{
			UltraCheckEditor chkScaleItems = (UltraCheckEditor)sender;

			if ( this.carouselCanvasUC != null )
			{
				// The cast only reads Checked from the sender, which is chkScaleItems itself.
				this.carouselCanvasUC.SetScaleItems(((Infragistics.Win.UltraWinEditors.UltraToggleEditorBase)(chkScaleItems)).Checked, true);
}
		}

		#endregion chkScaleItems_CheckedChanged

		#region chkFadeItems_CheckedChanged

		private void chkFadeItems_CheckedChanged(object sender, System.EventArgs e)
		{
			UltraCheckEditor chkFadeItems = (UltraCheckEditor)sender;

			if ( this.carouselCanvasUC != null )
			{
				this.carouselCanvasUC.SetFadeItems(((Infragistics.Win.UltraWinEditors.UltraToggleEditorBase)(chkFadeItems)).Checked, true);
			}
		}

		#endregion chkFadeItems_CheckedChanged

		#region tbItemSlots_ValueChanged

		private void tbItemSlots_ValueChanged(object sender, System.EventArgs e)
		{
			UltraTrackBar tb = (UltraTrackBar)sender;

			if ( this.carouselCanvasUC != null )
			{
				// The track bar limits this value to 1 through 20, as set in InitializeComponent.
				this.carouselCanvasUC.SetItemSlots( tb.Value, true );
			}

			// The label is updated even without a canvas, so the shown number always follows the
			// track bar.
			lblItemSlots.Text = tb.Value.ToString();
		}

		#endregion tbItemSlots_ValueChanged

		#region tbItemSize_ValueChanged

		private void tbItemSize_ValueChanged(object sender, System.EventArgs e)
		{
			UltraTrackBar tb = (UltraTrackBar)sender;

			if ( this.carouselCanvasUC != null )
			{
				// The track bar limits this value to 30 through 100, as set in
				// InitializeComponent.
				this.carouselCanvasUC.SetItemSize( tb.Value , true );
			}

			lblItemSize.Text = tb.Value.ToString();
		}

		#endregion tbItemSize_ValueChanged

		#region chkNextPreviousItem_CheckedChanged

		private void chkNextPreviousItem_CheckedChanged(object sender, System.EventArgs e)
		{
			// All three scroll-button boxes share this handler, so it rebuilds the whole set from
			// the fields rather than from the sender. Starting from 0, each checked box adds its
			// flag; with Item and Page checked and FirstLast cleared, the result is
			// NextPreviousItem|NextPreviousPage.
			CarouselScrollButtonTypes scrollButtonTypes = 0;

			if ( this.chkNextPreviousItem.Checked )
			{
				scrollButtonTypes |= CarouselScrollButtonTypes.NextPreviousItem;
			}

			if ( chkFirstLast.Checked )
			{
				scrollButtonTypes |= CarouselScrollButtonTypes.FirstLast;
			}

			if ( chkNextPreviousPage.Checked )
			{
				scrollButtonTypes |= CarouselScrollButtonTypes.NextPreviousPage;
			}

			if ( this.carouselCanvasUC != null )
			{
				this.carouselCanvasUC.SetScrollButtons( scrollButtonTypes, true );
			}
		}

		#endregion chkNextPreviousItem_CheckedChanged

		#region chkScrollButtonAlignment_CheckedChanged

		private void chkScrollButtonAlignment_CheckedChanged(object sender, System.EventArgs e)
		{
			UltraCheckEditor checkBox = (UltraCheckEditor)sender;

			// Clearing the other boxes raises this handler for each of them; returning on a
			// cleared box stops that from recursing or sending an alignment.
			if ( false == checkBox.Checked )
				return;

			// Lets BeforeCheckStateChanged allow the other boxes to be cleared during the loop.
			this.isOkayToUnCheckScrollButtonAlignmentCheckBoxes = true;

			try
			{
				foreach ( UltraCheckEditor chk in this.scrollButtonAlignmentCheckBoxes )
				{
					if ( chk != checkBox )
						chk.Checked = false;
				}
			}
			finally
			{
				// The finally block resets the flag even if clearing a box throws; otherwise a
				// user could later uncheck the current choice and leave no alignment.
				isOkayToUnCheckScrollButtonAlignmentCheckBoxes = false;
			}

			if ( this.carouselCanvasUC != null )
			{
				this.carouselCanvasUC.SetScrollButtonsAlignment( (ContentAlignment)checkBox.Tag, true );
			}
		}

		#endregion chkScrollButtonAlignment_CheckedChanged

		#region chkScrollButtonAlignment_BeforeCheckStateChanged

		private void chkScrollButtonAlignment_BeforeCheckStateChanged(object sender, CancelEventArgs e)
		{
			UltraCheckEditor checkBox = (UltraCheckEditor)sender;

			// Refuses to uncheck a checked box unless the flag is set, so clicking the current
			// choice keeps it checked and only checking another box moves the selection. Checking
			// an unchecked box always passes.
			if ( checkBox.Checked && false == this.isOkayToUnCheckScrollButtonAlignmentCheckBoxes )
			{
				e.Cancel = true;
			}
		}

		#endregion chkScrollButtonAlignment_BeforeCheckStateChanged

		#region optScrollButtonOrientation_ValueChanged

		private void optScrollButtonOrientation_ValueChanged(object sender, System.EventArgs e)
		{
			UltraOptionSet scrollOrientationOptionSet = (UltraOptionSet)sender;

			// Enum.Parse is case-sensitive here; it succeeds because both the DataValues and the
			// value set by LoadOptions are exact Orientation member names.
			System.Windows.Forms.Orientation orientation = (System.Windows.Forms.Orientation)Enum.Parse(typeof(System.Windows.Forms.Orientation), scrollOrientationOptionSet.Value.ToString() );

			if ( this.carouselCanvasUC != null )
			{
				this.carouselCanvasUC.SetScrollingOrientation( orientation, true );
			}
		}

		#endregion optScrollButtonOrientation_ValueChanged

		#region optSelectionType_ValueChanged

		private void optSelectionType_ValueChanged(object sender, System.EventArgs e)
		{
			UltraOptionSet optionSet = (UltraOptionSet)sender;

			// The cast works because every item's DataValue is a boxed SelectionType from
			// InitializeUI.
			SelectionType selectionType = (SelectionType)optionSet.Value;

			if ( this.carouselCanvasUC != null )
			{
				this.carouselCanvasUC.SetSelectionType( selectionType, true );
			}
		}

		#endregion optSelectionType_ValueChanged

		#endregion Private Methods

		#region Dispose

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are disposed only on an explicit Dispose, not during finalization;
			// the base class then releases the control.
			if ( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion Dispose

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CarouselOptionsUC));
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ugbItemSelection = new Infragistics.Win.Misc.UltraGroupBox();
			this.optSelectionType = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.ugbItemSize = new Infragistics.Win.Misc.UltraGroupBox();
			this.lblItemSize = new Infragistics.Win.Misc.UltraLabel();
			this.tbItemSize = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
			this.ugbItemSlots = new Infragistics.Win.Misc.UltraGroupBox();
			this.lblItemSlots = new Infragistics.Win.Misc.UltraLabel();
			this.tbItemSlots = new Infragistics.Win.UltraWinEditors.UltraTrackBar();
			this.ugbItemDisplayOptions = new Infragistics.Win.Misc.UltraGroupBox();
			this.chkFadeItems = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkScaleItems = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ugbScrollingOrientation = new Infragistics.Win.Misc.UltraGroupBox();
			this.optScrollingOrientation = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.ugbScrollButtonAlignment = new Infragistics.Win.Misc.UltraGroupBox();
			this.chkBottomRight = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkBottomCenter = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkBottomLeft = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkMiddleRight = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkMiddleCenter = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkMiddleLeft = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkTopRight = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkTopCenter = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkTopLeft = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ugbScrollButtons = new Infragistics.Win.Misc.UltraGroupBox();
			this.chkFirstLast = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkNextPreviousPage = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkNextPreviousItem = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.btnReset = new Infragistics.Win.Misc.UltraButton();
			this.ultraTabPageControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ugbItemSelection)).BeginInit();
			this.ugbItemSelection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.optSelectionType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ugbItemSize)).BeginInit();
			this.ugbItemSize.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbItemSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ugbItemSlots)).BeginInit();
			this.ugbItemSlots.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbItemSlots)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ugbItemDisplayOptions)).BeginInit();
			this.ugbItemDisplayOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkFadeItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkScaleItems)).BeginInit();
			this.ultraTabPageControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ugbScrollingOrientation)).BeginInit();
			this.ugbScrollingOrientation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.optScrollingOrientation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ugbScrollButtonAlignment)).BeginInit();
			this.ugbScrollButtonAlignment.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkBottomRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkBottomCenter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkBottomLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkMiddleRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkMiddleCenter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkMiddleLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkTopRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkTopCenter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkTopLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ugbScrollButtons)).BeginInit();
			this.ugbScrollButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkFirstLast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkNextPreviousPage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkNextPreviousItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
			this.ultraTabControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.ugbItemSelection);
			this.ultraTabPageControl1.Controls.Add(this.ugbItemSize);
			this.ultraTabPageControl1.Controls.Add(this.ugbItemSlots);
			this.ultraTabPageControl1.Controls.Add(this.ugbItemDisplayOptions);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 23);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(297, 368);
			// 
			// ugbItemSelection
			// 
			this.ugbItemSelection.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			appearance1.BackColor = System.Drawing.Color.Transparent;
			this.ugbItemSelection.Appearance = appearance1;
			this.ugbItemSelection.Controls.Add(this.optSelectionType);
			this.ugbItemSelection.Location = new System.Drawing.Point(10, 249);
			this.ugbItemSelection.Name = "ugbItemSelection";
			this.ugbItemSelection.Size = new System.Drawing.Size(277, 116);
			this.ugbItemSelection.TabIndex = 3;
			this.ugbItemSelection.Text = "Item Selection";
			this.ugbItemSelection.UseAppStyling = false;
			// 
			// optSelectionType
			// 
			this.optSelectionType.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.optSelectionType.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.optSelectionType.ItemSpacingVertical = 5;
			this.optSelectionType.Location = new System.Drawing.Point(13, 19);
			this.optSelectionType.Name = "optSelectionType";
			this.optSelectionType.Size = new System.Drawing.Size(251, 91);
			this.optSelectionType.TabIndex = 3;
			this.optSelectionType.UseAppStyling = false;
			this.optSelectionType.ValueChanged += new System.EventHandler(this.optSelectionType_ValueChanged);
			// 
			// ugbItemSize
			// 
			this.ugbItemSize.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			appearance2.BackColor = System.Drawing.Color.Transparent;
			this.ugbItemSize.Appearance = appearance2;
			this.ugbItemSize.Controls.Add(this.lblItemSize);
			this.ugbItemSize.Controls.Add(this.tbItemSize);
			this.ugbItemSize.Location = new System.Drawing.Point(10, 178);
			this.ugbItemSize.Name = "ugbItemSize";
			this.ugbItemSize.Size = new System.Drawing.Size(277, 65);
			this.ugbItemSize.TabIndex = 2;
			this.ugbItemSize.Text = "Item Size";
			this.ugbItemSize.UseAppStyling = false;
			// 
			// lblItemSize
			// 
			this.lblItemSize.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblItemSize.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblItemSize.Location = new System.Drawing.Point(231, 19);
			this.lblItemSize.Name = "lblItemSize";
			this.lblItemSize.Size = new System.Drawing.Size(36, 29);
			this.lblItemSize.TabIndex = 1;
			this.lblItemSize.Text = "64";
			this.lblItemSize.UseAppStyling = false;
			// 
			// tbItemSize
			// 
			this.tbItemSize.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tbItemSize.Location = new System.Drawing.Point(16, 19);
			this.tbItemSize.MaxValue = 100;
			this.tbItemSize.MinValue = 30;
			this.tbItemSize.Name = "tbItemSize";
			this.tbItemSize.Size = new System.Drawing.Size(209, 29);
			this.tbItemSize.TabIndex = 0;
			this.tbItemSize.UseAppStyling = false;
			this.tbItemSize.Value = 30;
			this.tbItemSize.ValueObject = 30;
			this.tbItemSize.ValueChanged += new System.EventHandler(this.tbItemSize_ValueChanged);
			// 
			// ugbItemSlots
			// 
			this.ugbItemSlots.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			appearance3.BackColor = System.Drawing.Color.Transparent;
			this.ugbItemSlots.Appearance = appearance3;
			this.ugbItemSlots.Controls.Add(this.lblItemSlots);
			this.ugbItemSlots.Controls.Add(this.tbItemSlots);
			this.ugbItemSlots.Location = new System.Drawing.Point(8, 102);
			this.ugbItemSlots.Name = "ugbItemSlots";
			this.ugbItemSlots.Size = new System.Drawing.Size(277, 65);
			this.ugbItemSlots.TabIndex = 1;
			this.ugbItemSlots.Text = "# of Item Slots";
			this.ugbItemSlots.UseAppStyling = false;
			// 
			// lblItemSlots
			// 
			this.lblItemSlots.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblItemSlots.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblItemSlots.Location = new System.Drawing.Point(231, 19);
			this.lblItemSlots.Name = "lblItemSlots";
			this.lblItemSlots.Size = new System.Drawing.Size(36, 29);
			this.lblItemSlots.TabIndex = 1;
			this.lblItemSlots.Text = "7";
			this.lblItemSlots.UseAppStyling = false;
			// 
			// tbItemSlots
			// 
			this.tbItemSlots.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tbItemSlots.Location = new System.Drawing.Point(16, 19);
			this.tbItemSlots.MaxValue = 20;
			this.tbItemSlots.MinValue = 1;
			this.tbItemSlots.Name = "tbItemSlots";
			this.tbItemSlots.Size = new System.Drawing.Size(209, 29);
			this.tbItemSlots.TabIndex = 0;
			this.tbItemSlots.UseAppStyling = false;
			this.tbItemSlots.Value = 7;
			this.tbItemSlots.ValueObject = 7;
			this.tbItemSlots.ValueChanged += new System.EventHandler(this.tbItemSlots_ValueChanged);
			// 
			// ugbItemDisplayOptions
			// 
			this.ugbItemDisplayOptions.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			appearance4.BackColor = System.Drawing.Color.Transparent;
			this.ugbItemDisplayOptions.Appearance = appearance4;
			this.ugbItemDisplayOptions.Controls.Add(this.chkFadeItems);
			this.ugbItemDisplayOptions.Controls.Add(this.chkScaleItems);
			this.ugbItemDisplayOptions.Location = new System.Drawing.Point(8, 8);
			this.ugbItemDisplayOptions.Name = "ugbItemDisplayOptions";
			this.ugbItemDisplayOptions.Size = new System.Drawing.Size(277, 83);
			this.ugbItemDisplayOptions.TabIndex = 0;
			this.ugbItemDisplayOptions.Text = "Item Display Options";
			this.ugbItemDisplayOptions.UseAppStyling = false;
			// 
			// chkFadeItems
			// 
			this.chkFadeItems.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.chkFadeItems.Checked = true;
			this.chkFadeItems.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkFadeItems.Location = new System.Drawing.Point(16, 49);
			this.chkFadeItems.Name = "chkFadeItems";
			this.chkFadeItems.Size = new System.Drawing.Size(251, 20);
			this.chkFadeItems.TabIndex = 2;
			this.chkFadeItems.Text = "Fading";
			this.chkFadeItems.UseAppStyling = false;
			this.chkFadeItems.CheckedChanged += new System.EventHandler(this.chkFadeItems_CheckedChanged);
			// 
			// chkScaleItems
			// 
			this.chkScaleItems.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.chkScaleItems.Checked = true;
			this.chkScaleItems.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkScaleItems.Location = new System.Drawing.Point(16, 23);
			this.chkScaleItems.Name = "chkScaleItems";
			this.chkScaleItems.Size = new System.Drawing.Size(251, 20);
			this.chkScaleItems.TabIndex = 1;
			this.chkScaleItems.Text = "Scaling";
			this.chkScaleItems.UseAppStyling = false;
			this.chkScaleItems.CheckedChanged += new System.EventHandler(this.chkScaleItems_CheckedChanged);
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.ugbScrollingOrientation);
			this.ultraTabPageControl2.Controls.Add(this.ugbScrollButtonAlignment);
			this.ultraTabPageControl2.Controls.Add(this.ugbScrollButtons);
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(297, 368);
			// 
			// ugbScrollingOrientation
			// 
			this.ugbScrollingOrientation.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			appearance5.BackColor = System.Drawing.Color.Transparent;
			this.ugbScrollingOrientation.Appearance = appearance5;
			this.ugbScrollingOrientation.Controls.Add(this.optScrollingOrientation);
			this.ugbScrollingOrientation.Location = new System.Drawing.Point(10, 263);
			this.ugbScrollingOrientation.Name = "ugbScrollingOrientation";
			this.ugbScrollingOrientation.Size = new System.Drawing.Size(277, 71);
			this.ugbScrollingOrientation.TabIndex = 3;
			this.ugbScrollingOrientation.Text = "Scrolling Orientation";
			this.ugbScrollingOrientation.UseAppStyling = false;
			// 
			// optScrollingOrientation
			// 
			this.optScrollingOrientation.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.optScrollingOrientation.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			valueListItem1.DataValue = "Horizontal";
			valueListItem1.DisplayText = "Horizontal";
			valueListItem2.DataValue = "Vertical";
			valueListItem2.DisplayText = "Vertical";
			this.optScrollingOrientation.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
			this.optScrollingOrientation.ItemSpacingVertical = 5;
			this.optScrollingOrientation.Location = new System.Drawing.Point(13, 19);
			this.optScrollingOrientation.Name = "optScrollingOrientation";
			this.optScrollingOrientation.Size = new System.Drawing.Size(251, 46);
			this.optScrollingOrientation.TabIndex = 2;
			this.optScrollingOrientation.UseAppStyling = false;
			this.optScrollingOrientation.ValueChanged += new System.EventHandler(this.optScrollButtonOrientation_ValueChanged);
			// 
			// ugbScrollButtonAlignment
			// 
			this.ugbScrollButtonAlignment.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			appearance6.BackColor = System.Drawing.Color.Transparent;
			this.ugbScrollButtonAlignment.Appearance = appearance6;
			this.ugbScrollButtonAlignment.Controls.Add(this.chkBottomRight);
			this.ugbScrollButtonAlignment.Controls.Add(this.chkBottomCenter);
			this.ugbScrollButtonAlignment.Controls.Add(this.chkBottomLeft);
			this.ugbScrollButtonAlignment.Controls.Add(this.chkMiddleRight);
			this.ugbScrollButtonAlignment.Controls.Add(this.chkMiddleCenter);
			this.ugbScrollButtonAlignment.Controls.Add(this.chkMiddleLeft);
			this.ugbScrollButtonAlignment.Controls.Add(this.chkTopRight);
			this.ugbScrollButtonAlignment.Controls.Add(this.chkTopCenter);
			this.ugbScrollButtonAlignment.Controls.Add(this.chkTopLeft);
			this.ugbScrollButtonAlignment.Location = new System.Drawing.Point(10, 138);
			this.ugbScrollButtonAlignment.Name = "ugbScrollButtonAlignment";
			this.ugbScrollButtonAlignment.Size = new System.Drawing.Size(277, 119);
			this.ugbScrollButtonAlignment.TabIndex = 2;
			this.ugbScrollButtonAlignment.Text = "Scroll Button Alignment";
			this.ugbScrollButtonAlignment.UseAppStyling = false;
			// 
			// chkBottomRight
			// 
			this.chkBottomRight.Location = new System.Drawing.Point(121, 79);
			this.chkBottomRight.Name = "chkBottomRight";
			this.chkBottomRight.Size = new System.Drawing.Size(48, 20);
			this.chkBottomRight.Style = Infragistics.Win.EditCheckStyle.RadioButton;
			this.chkBottomRight.TabIndex = 10;
			this.chkBottomRight.UseAppStyling = false;
			this.chkBottomRight.BeforeCheckStateChanged += new Infragistics.Win.ToggleEditorBase.BeforeCheckStateChangedHandler(this.chkScrollButtonAlignment_BeforeCheckStateChanged);
			this.chkBottomRight.CheckedChanged += new System.EventHandler(this.chkScrollButtonAlignment_CheckedChanged);
			// 
			// chkBottomCenter
			// 
			this.chkBottomCenter.Location = new System.Drawing.Point(67, 79);
			this.chkBottomCenter.Name = "chkBottomCenter";
			this.chkBottomCenter.Size = new System.Drawing.Size(48, 20);
			this.chkBottomCenter.Style = Infragistics.Win.EditCheckStyle.RadioButton;
			this.chkBottomCenter.TabIndex = 9;
			this.chkBottomCenter.UseAppStyling = false;
			this.chkBottomCenter.BeforeCheckStateChanged += new Infragistics.Win.ToggleEditorBase.BeforeCheckStateChangedHandler(this.chkScrollButtonAlignment_BeforeCheckStateChanged);
			this.chkBottomCenter.CheckedChanged += new System.EventHandler(this.chkScrollButtonAlignment_CheckedChanged);
			// 
			// chkBottomLeft
			// 
			this.chkBottomLeft.Location = new System.Drawing.Point(13, 79);
			this.chkBottomLeft.Name = "chkBottomLeft";
			this.chkBottomLeft.Size = new System.Drawing.Size(48, 20);
			this.chkBottomLeft.Style = Infragistics.Win.EditCheckStyle.RadioButton;
			this.chkBottomLeft.TabIndex = 8;
			this.chkBottomLeft.UseAppStyling = false;
			this.chkBottomLeft.BeforeCheckStateChanged += new Infragistics.Win.ToggleEditorBase.BeforeCheckStateChangedHandler(this.chkScrollButtonAlignment_BeforeCheckStateChanged);
			this.chkBottomLeft.CheckedChanged += new System.EventHandler(this.chkScrollButtonAlignment_CheckedChanged);
			// 
			// chkMiddleRight
			// 
			this.chkMiddleRight.Location = new System.Drawing.Point(121, 53);
			this.chkMiddleRight.Name = "chkMiddleRight";
			this.chkMiddleRight.Size = new System.Drawing.Size(48, 20);
			this.chkMiddleRight.Style = Infragistics.Win.EditCheckStyle.RadioButton;
			this.chkMiddleRight.TabIndex = 7;
			this.chkMiddleRight.UseAppStyling = false;
			this.chkMiddleRight.BeforeCheckStateChanged += new Infragistics.Win.ToggleEditorBase.BeforeCheckStateChangedHandler(this.chkScrollButtonAlignment_BeforeCheckStateChanged);
			this.chkMiddleRight.CheckedChanged += new System.EventHandler(this.chkScrollButtonAlignment_CheckedChanged);
			// 
			// chkMiddleCenter
			// 
			this.chkMiddleCenter.Location = new System.Drawing.Point(67, 53);
			this.chkMiddleCenter.Name = "chkMiddleCenter";
			this.chkMiddleCenter.Size = new System.Drawing.Size(48, 20);
			this.chkMiddleCenter.Style = Infragistics.Win.EditCheckStyle.RadioButton;
			this.chkMiddleCenter.TabIndex = 6;
			this.chkMiddleCenter.UseAppStyling = false;
			this.chkMiddleCenter.BeforeCheckStateChanged += new Infragistics.Win.ToggleEditorBase.BeforeCheckStateChangedHandler(this.chkScrollButtonAlignment_BeforeCheckStateChanged);
			this.chkMiddleCenter.CheckedChanged += new System.EventHandler(this.chkScrollButtonAlignment_CheckedChanged);
			// 
			// chkMiddleLeft
			// 
			this.chkMiddleLeft.Location = new System.Drawing.Point(13, 53);
			this.chkMiddleLeft.Name = "chkMiddleLeft";
			this.chkMiddleLeft.Size = new System.Drawing.Size(48, 20);
			this.chkMiddleLeft.Style = Infragistics.Win.EditCheckStyle.RadioButton;
			this.chkMiddleLeft.TabIndex = 5;
			this.chkMiddleLeft.UseAppStyling = false;
			this.chkMiddleLeft.BeforeCheckStateChanged += new Infragistics.Win.ToggleEditorBase.BeforeCheckStateChangedHandler(this.chkScrollButtonAlignment_BeforeCheckStateChanged);
			this.chkMiddleLeft.CheckedChanged += new System.EventHandler(this.chkScrollButtonAlignment_CheckedChanged);
			// 
			// chkTopRight
			// 
			this.chkTopRight.Location = new System.Drawing.Point(121, 27);
			this.chkTopRight.Name = "chkTopRight";
			this.chkTopRight.Size = new System.Drawing.Size(48, 20);
			this.chkTopRight.Style = Infragistics.Win.EditCheckStyle.RadioButton;
			this.chkTopRight.TabIndex = 4;
			this.chkTopRight.UseAppStyling = false;
			this.chkTopRight.BeforeCheckStateChanged += new Infragistics.Win.ToggleEditorBase.BeforeCheckStateChangedHandler(this.chkScrollButtonAlignment_BeforeCheckStateChanged);
			this.chkTopRight.CheckedChanged += new System.EventHandler(this.chkScrollButtonAlignment_CheckedChanged);
			// 
			// chkTopCenter
			// 
			this.chkTopCenter.Location = new System.Drawing.Point(67, 27);
			this.chkTopCenter.Name = "chkTopCenter";
			this.chkTopCenter.Size = new System.Drawing.Size(48, 20);
			this.chkTopCenter.Style = Infragistics.Win.EditCheckStyle.RadioButton;
			this.chkTopCenter.TabIndex = 3;
			this.chkTopCenter.UseAppStyling = false;
			this.chkTopCenter.BeforeCheckStateChanged += new Infragistics.Win.ToggleEditorBase.BeforeCheckStateChangedHandler(this.chkScrollButtonAlignment_BeforeCheckStateChanged);
			this.chkTopCenter.CheckedChanged += new System.EventHandler(this.chkScrollButtonAlignment_CheckedChanged);
			// 
			// chkTopLeft
			// 
			this.chkTopLeft.Location = new System.Drawing.Point(13, 27);
			this.chkTopLeft.Name = "chkTopLeft";
			this.chkTopLeft.Size = new System.Drawing.Size(48, 20);
			this.chkTopLeft.Style = Infragistics.Win.EditCheckStyle.RadioButton;
			this.chkTopLeft.TabIndex = 2;
			this.chkTopLeft.UseAppStyling = false;
			this.chkTopLeft.BeforeCheckStateChanged += new Infragistics.Win.ToggleEditorBase.BeforeCheckStateChangedHandler(this.chkScrollButtonAlignment_BeforeCheckStateChanged);
			this.chkTopLeft.CheckedChanged += new System.EventHandler(this.chkScrollButtonAlignment_CheckedChanged);
			// 
			// ugbScrollButtons
			// 
			this.ugbScrollButtons.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			appearance7.BackColor = System.Drawing.Color.Transparent;
			this.ugbScrollButtons.Appearance = appearance7;
			this.ugbScrollButtons.Controls.Add(this.chkFirstLast);
			this.ugbScrollButtons.Controls.Add(this.chkNextPreviousPage);
			this.ugbScrollButtons.Controls.Add(this.chkNextPreviousItem);
			this.ugbScrollButtons.Location = new System.Drawing.Point(10, 17);
			this.ugbScrollButtons.Name = "ugbScrollButtons";
			this.ugbScrollButtons.Size = new System.Drawing.Size(277, 115);
			this.ugbScrollButtons.TabIndex = 1;
			this.ugbScrollButtons.Text = "Scroll Buttons";
			this.ugbScrollButtons.UseAppStyling = false;
			// 
			// chkFirstLast
			// 
			this.chkFirstLast.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.chkFirstLast.Checked = true;
			this.chkFirstLast.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkFirstLast.Location = new System.Drawing.Point(13, 78);
			this.chkFirstLast.Name = "chkFirstLast";
			this.chkFirstLast.Size = new System.Drawing.Size(251, 20);
			this.chkFirstLast.TabIndex = 4;
			this.chkFirstLast.Text = "First / Last";
			this.chkFirstLast.UseAppStyling = false;
			this.chkFirstLast.CheckedChanged += new System.EventHandler(this.chkNextPreviousItem_CheckedChanged);
			// 
			// chkNextPreviousPage
			// 
			this.chkNextPreviousPage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.chkNextPreviousPage.Checked = true;
			this.chkNextPreviousPage.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkNextPreviousPage.Location = new System.Drawing.Point(13, 52);
			this.chkNextPreviousPage.Name = "chkNextPreviousPage";
			this.chkNextPreviousPage.Size = new System.Drawing.Size(251, 20);
			this.chkNextPreviousPage.TabIndex = 3;
			this.chkNextPreviousPage.Text = "Next / Previous Page";
			this.chkNextPreviousPage.UseAppStyling = false;
			this.chkNextPreviousPage.CheckedChanged += new System.EventHandler(this.chkNextPreviousItem_CheckedChanged);
			// 
			// chkNextPreviousItem
			// 
			this.chkNextPreviousItem.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.chkNextPreviousItem.Checked = true;
			this.chkNextPreviousItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkNextPreviousItem.Location = new System.Drawing.Point(13, 27);
			this.chkNextPreviousItem.Name = "chkNextPreviousItem";
			this.chkNextPreviousItem.Size = new System.Drawing.Size(251, 20);
			this.chkNextPreviousItem.TabIndex = 2;
			this.chkNextPreviousItem.Text = "Next / Previous Item";
			this.chkNextPreviousItem.UseAppStyling = false;
			this.chkNextPreviousItem.CheckedChanged += new System.EventHandler(this.chkNextPreviousItem_CheckedChanged);
			// 
			// ultraTabControl1
			// 
			this.ultraTabControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
			this.ultraTabControl1.Location = new System.Drawing.Point(8, 8);
			this.ultraTabControl1.Name = "ultraTabControl1";
			this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.ultraTabControl1.Size = new System.Drawing.Size(301, 394);
			this.ultraTabControl1.TabIndex = 31;
			ultraTab1.Key = "Items";
			ultraTab1.TabPage = this.ultraTabPageControl1;
			ultraTab1.Text = "Items";
			ultraTab2.Key = "ScrollButtons";
			ultraTab2.TabPage = this.ultraTabPageControl2;
			ultraTab2.Text = "Scroll Buttons";
			this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
			this.ultraTabControl1.UseAppStyling = false;
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(297, 368);
			// 
			// btnReset
			// 
			this.btnReset.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			appearance8.BorderColor = System.Drawing.Color.Transparent;
			appearance8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(28)))), ((int)(((byte)(85)))));
			appearance8.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance8.ImageBackground")));
			appearance8.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
			appearance8.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.btnReset.Appearance = appearance8;
			this.btnReset.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.btnReset.Font = new System.Drawing.Font("Tahoma", 8F);
			appearance9.BorderColor = System.Drawing.Color.Transparent;
			appearance9.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance9.ImageBackground")));
			appearance9.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
			appearance9.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.btnReset.HotTrackAppearance = appearance9;
			this.btnReset.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnReset.Location = new System.Drawing.Point(8, 416);
			this.btnReset.Name = "btnReset";
			appearance10.BorderColor = System.Drawing.Color.Transparent;
			this.btnReset.PressedAppearance = appearance10;
			this.btnReset.ShowFocusRect = false;
			this.btnReset.ShowOutline = false;
			this.btnReset.Size = new System.Drawing.Size(301, 22);
			this.btnReset.TabIndex = 32;
			this.btnReset.Text = "Reset Canvas";
			this.btnReset.UseAppStyling = false;
			this.btnReset.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.btnReset.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.btnReset.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// CarouselOptionsUC
			// 
			this.Controls.Add(this.btnReset);
			this.Controls.Add(this.ultraTabControl1);
			this.Name = "CarouselOptionsUC";
			this.Size = new System.Drawing.Size(317, 446);
			this.ultraTabPageControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ugbItemSelection)).EndInit();
			this.ugbItemSelection.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.optSelectionType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ugbItemSize)).EndInit();
			this.ugbItemSize.ResumeLayout(false);
			this.ugbItemSize.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbItemSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ugbItemSlots)).EndInit();
			this.ugbItemSlots.ResumeLayout(false);
			this.ugbItemSlots.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbItemSlots)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ugbItemDisplayOptions)).EndInit();
			this.ugbItemDisplayOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkFadeItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkScaleItems)).EndInit();
			this.ultraTabPageControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ugbScrollingOrientation)).EndInit();
			this.ugbScrollingOrientation.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.optScrollingOrientation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ugbScrollButtonAlignment)).EndInit();
			this.ugbScrollButtonAlignment.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkBottomRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkBottomCenter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkBottomLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkMiddleRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkMiddleCenter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkMiddleLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkTopRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkTopCenter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkTopLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ugbScrollButtons)).EndInit();
			this.ugbScrollButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkFirstLast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkNextPreviousPage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkNextPreviousItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
			this.ultraTabControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion Component Designer generated code
	}
}
