/*
 * Provides a modal dialog for editing one ribbon tree node (a tab, a group or a tool): its
 * caption, its small and large custom images, and its sizing behaviors. The constructor builds the
 * controls, records the node type and calls Initialize. Initialize finds the toolbars manager
 * behind the node, loads the current values, picks one of three image layouts, hides the rows that
 * do not apply and hooks the change handlers last. InitializeStrings then localizes the texts and
 * reads image sizes from that manager. The caller reads the internal properties afterwards; the OK
 * button's DialogResult becomes OK only after a change handler has fired.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using Infragistics.Win.Misc.GroupBox;
using System.Collections.Generic;
using System.Text;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabControl;

namespace Infragistics.Win.SupportDialogs.RibbonCustomizationProvider
{
	// Made this class internal since ribbon inside the designer process is not hooked up
	//
	internal class ModifyDialog : System.Windows.Forms.Form
	{
		#region Private Members

		private System.ComponentModel.IContainer components;
		private Infragistics.Win.Misc.UltraGroupBox gbBackground;
		private Infragistics.Win.Misc.UltraButton btnCancel;
		private Infragistics.Win.Misc.UltraButton btnOK;
		private System.Windows.Forms.TableLayoutPanel tlpEntireDialog;
		private System.Windows.Forms.Panel pnlOKCancel;
		private Infragistics.Win.AppStyling.Runtime.InboxControlStyler inboxControlStyler1;
		private Infragistics.Win.Misc.UltraGroupBox gbCaption;
		private Infragistics.Win.UltraWinForm.UltraFormManager
			ultraFormManager1;

		private Infragistics.Win.UltraWinForm.UltraFormDockArea
			_ModifyDialog_UltraFormManager_Dock_Area_Left;

		private Infragistics.Win.UltraWinForm.UltraFormDockArea
			_ModifyDialog_UltraFormManager_Dock_Area_Right;

		private Infragistics.Win.UltraWinForm.UltraFormDockArea
			_ModifyDialog_UltraFormManager_Dock_Area_Top;

		private Infragistics.Win.UltraWinForm.UltraFormDockArea
			_ModifyDialog_UltraFormManager_Dock_Area_Bottom;
		private Infragistics.Win.Misc.UltraGroupBox gbBehaviors;
		private Infragistics.Win.Misc.UltraGroupBox gbAddIcon;
		private System.Windows.Forms.TableLayoutPanel tlpCaption;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor tbCaption;
		private System.Windows.Forms.Panel pnlCaptionPath;
		private Infragistics.Win.Misc.UltraLabel lblParentPath;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbPreferredToolSize;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinListView.UltraListView lvSmall;
		private Infragistics.Win.UltraWinListView.UltraListView lvLarge;
		private CustomImageSelector imageSelectorOnSmallTab;
		private CustomImageSelector imageSelectorOnLargeTab;
		private System.Windows.Forms.TableLayoutPanel tlbNoTab;
		private CustomImageSelector smallImageSelectorNoTab;
		private Infragistics.Win.UltraWinListView.UltraListView lvNoTab;
		private CustomImageSelector largeImageSelectorNoTab;
		private System.Windows.Forms.TableLayoutPanel tlpBehaviors;
		private Infragistics.Win.Misc.UltraLabel lblPreferredSize;
		private Infragistics.Win.Misc.UltraLabel lblMinSize;
		private Infragistics.Win.Misc.UltraLabel lblCanCollapse;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbMinSize;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbCanCollapse;
		/// <summary>
		/// True while images are shown in the two-tab small/large list layout. Initialize clears it
		/// for tab nodes, Quick Access Toolbar tools and nodes with no images. Both the Selected*
		/// properties and HookupEventHandlers branch on it, so it must be final before either is
		/// used.
		/// </summary>
		private bool isUsingTabControl = true;
		/// <summary>
		/// In the no-tab layout, says whether lvNoTab holds images and so needs its selection
		/// handler. Initialize clears it for the tabbed layout and for the no-images layout.
		/// </summary>
		private bool isUsingNoTabListView = true;
		/// <summary>
		/// Set by Initialize from the node. It stays null for node types the dialog does not
		/// handle, and the image-list lookups in the properties and list handlers depend on it.
		/// </summary>
		private UltraToolbarsManager manager;
		private RibbonItemTreeNodeType nodeType;
		/// <summary>
		/// True while the caption row is in trimmed mode, meaning the path label has a fixed width
		/// and the column styles have been swapped. AdjustCaptionTableLayoutPanel uses it so the
		/// styles are swapped only when the mode changes.
		/// </summary>
		private bool tlpCaptionTrimming;		
		
		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the ModifyDialog class.
		/// </summary>
		internal ModifyDialog(RibbonItemTreeNodeBase node)
		{
			// Order matters here. The controls must exist before Initialize fills them, nodeType
			// must be set because Initialize switches on it, and InitializeStrings must run after
			// Initialize because it reads manager image sizes for group and tool nodes.
			this.InitializeComponent();
			this.nodeType = node.RibbonItemNodeType;                            
			this.Initialize(node);
			this.InitializeStrings();
		}
		#endregion Constructors

		#region Properties

		/// <summary>
		/// Initialize fills the combo with every DefaultableBoolean value and preselects Default,
		/// so the cast reads back one of those values.
		/// </summary>
		internal DefaultableBoolean CanCollapse
		{
			get
			{
				return (DefaultableBoolean)this.cmbCanCollapse.Value;
			}
		}

		internal string Caption
		{
			get
			{
				return this.tbCaption.Text;
			}
		}

		internal RibbonToolSize MinimumSizeOnRibbon
		{
			get
			{
				return (RibbonToolSize)this.cmbMinSize.Value;
			}
		}

		internal RibbonToolSize RibbonItemSize
		{
			get
			{
				return (RibbonToolSize)this.cmbPreferredToolSize.Value;
			}
		}

		/// <summary>
		/// In the no-tab layout there is no large list, so only the large selector's image is
		/// returned. In the tabbed layout a selected list item wins over the selector's image.
		/// </summary>
		internal System.Drawing.Image SelectedLargeImage
		{
			get
			{
				// See notes from SelectedSmallImage below.
				//
				if (this.isUsingTabControl)
				{
					if (this.lvLarge.SelectedItems.Count > 0)
					{
                        string key = this.lvLarge.SelectedItems.First.Key;
						return this.manager.ImageListLarge.Images[key];
					}
					else
						return this.imageSelectorOnLargeTab.Image;
				}
				else
					return this.largeImageSelectorNoTab.Image;
			}
		}

		/// <summary>
		/// Returns a key only when a large list item is selected in the tabbed layout. In the
		/// no-tab layout, or with no selection, it returns an empty string, and the caller must
		/// then rely on SelectedLargeImage.
		/// </summary>
		internal string SelectedLargeImageKey
		{
			get
			{
				if (this.isUsingTabControl)
				{
					if (this.lvLarge.SelectedItems.Count > 0)
					{
						return this.lvLarge.SelectedItems.First.Key;	
					}
				}

				return string.Empty;

			}
		}

		internal System.Drawing.Image SelectedSmallImage
		{
			get
			{
				// If the user had selected an item in the listview but then
				// used the Update button, we need to account for that. The update
				// button would have updated the .Image but since the .Image no longer
				// equates to an ImageKey we don't handle that situation well.
				//
				if (this.isUsingTabControl)
				{
					if (this.lvSmall.SelectedItems.Count > 0)
					{
						string key = this.lvSmall.SelectedItems.First.Key;
						return this.manager.ImageListSmall.Images[key];
					}
					else
						return this.imageSelectorOnSmallTab.Image;
				}
				else
				{
					if (this.lvNoTab.SelectedItems.Count > 0)
					{
						string key = this.lvNoTab.SelectedItems.First.Key;
						return this.manager.ImageListSmall.Images[key];
					}
					else
						return this.smallImageSelectorNoTab.Image;
				}
			}
		}

		/// <summary>
		/// Returns the key of the selected small list item from whichever list the current layout
		/// uses, or an empty string when nothing is selected. An image chosen through a selector
		/// therefore has no key here.
		/// </summary>
		internal string SelectedSmallImageKey
		{
			get
			{
				if (this.isUsingTabControl)
				{
					if (this.lvSmall.SelectedItems.Count > 0)
					{
						return this.lvSmall.SelectedItems.First.Key;	
					}
				}
				else
				{
					if (this.lvNoTab.SelectedItems.Count > 0)
					{
						return this.lvNoTab.SelectedItems.First.Key;
					}
				}


				return string.Empty;

			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Keeps the parent-path label and the caption editor on one row. When the table is
		/// narrower than the label's preferred width plus the editor's minimum width, the label's X
		/// offset and two horizontal margins, the label stops autosizing and gets the leftover
		/// width so it trims with an ellipsis. Once the table is wide enough again, the autosized
		/// layout is restored.
		/// </summary>
		private void AdjustCaptionTableLayoutPanel()
		{


			// This is the width left for the label in trimmed mode. For example, a table width of
			// 377, an editor minimum of 75, a label X of 16 and a margin of 3 on each side
			// (Horizontal 6, doubled to 12) give 377 - 75 - 16 - 12 = 274.
			int width = this.tlpCaption.Width -
				this.tbCaption.MinimumSize.Width - this.lblParentPath.Location.X -
				this.tlpCaption.Margin.Horizontal * 2;


			// With the numbers above, a label whose preferred width is 300 needs 300 + 75 + 16 +
			// 12 = 403 > 377, so trimming is entered. A preferred width of 250 needs 353, so no
			// trimming takes place.
			if ( this.tlpCaption.Width <
				this.lblParentPath.PreferredSize.Width + 
				this.tbCaption.MinimumSize.Width +
				this.lblParentPath.Location.X +
				this.tlpCaption.Margin.Horizontal * 2)
			{
				this.tlpCaption.SuspendLayout();

				// The column styles are replaced only on entering trimmed mode. Later shrinking
				// calls only resize the label: column 0 takes the remaining percent and column 1
				// is fixed at the editor's minimum width plus its margin.
				if ( !this.tlpCaptionTrimming )
				{
					this.lblParentPath.AutoSize = false;
					this.tlpCaption.ColumnStyles[0] = new ColumnStyle( SizeType.Percent , 100 );
					this.tlpCaption.ColumnStyles[1] = new ColumnStyle( SizeType.Absolute , this.tbCaption.MinimumSize.Width + this.tlpCaption.Margin.Horizontal );
					this.tlpCaptionTrimming = true;
				}

				this.lblParentPath.Size = new Size( width , this.lblParentPath.PreferredSize.Height );

				this.tlpCaption.ResumeLayout( true );
			}

			else if ( this.tlpCaptionTrimming )
			{
				this.tlpCaption.SuspendLayout();

				this.lblParentPath.AutoSize = true;

				this.tlpCaption.ColumnStyles[0] = new ColumnStyle( SizeType.AutoSize );
				this.tlpCaption.ColumnStyles[1] = new ColumnStyle( SizeType.Percent , 100 );
				this.tlpCaptionTrimming = false;

				this.tlpCaption.ResumeLayout( true );
				
			}
		}				

		#region HookupEventHandlers
		/// <summary>
		/// Subscribes only the handlers for controls in the layout that Initialize chose, plus the
		/// three combos and the caption box. Because Initialize calls this last, loading the
		/// initial values does not trigger the handlers that mark the OK button.
		/// </summary>
		private void HookupEventHandlers()
		{
			if (this.isUsingTabControl)
			{
				this.imageSelectorOnSmallTab.ImageChanged +=
					new CustomImageSelector.ImageChangedEventHandler( this.imageSelectorOnSmallTab_ImageChanged );
				this.lvSmall.ItemSelectionChanged +=
					new ItemSelectionChangedEventHandler( this.lvSmall_ItemSelectionChanged );
				this.imageSelectorOnLargeTab.ImageChanged +=
					new CustomImageSelector.ImageChangedEventHandler( this.imageSelectorOnLargeTab_ImageChanged );
				this.lvLarge.ItemSelectionChanged +=
					new ItemSelectionChangedEventHandler( this.lvLarge_ItemSelectionChanged );
			}
			else
			{
				if ( this.isUsingNoTabListView )
				{
					this.lvNoTab.ItemSelectionChanged +=
						new ItemSelectionChangedEventHandler( this.lvNoTab_ItemSelectionChanged );
				}
				this.smallImageSelectorNoTab.ImageChanged +=
					new CustomImageSelector.ImageChangedEventHandler( this.smallImageSelectorNoTab_ImageChanged );
				this.largeImageSelectorNoTab.ImageChanged +=
					new CustomImageSelector.ImageChangedEventHandler( this.largeImageSelectorNoTab_ImageChanged );
			}
			this.cmbPreferredToolSize.SelectionChanged +=
				new System.EventHandler( this.cmbPreferredToolSize_SelectionChanged );
			this.cmbCanCollapse.SelectionChanged +=
				new System.EventHandler( this.cmbCanCollapse_SelectionChanged );
			this.cmbMinSize.SelectionChanged +=
				new System.EventHandler( this.cmbMinSize_SelectionChanged );
			this.tbCaption.TextChanged +=
				new System.EventHandler( this.tbCaption_TextChanged );

		}
		#endregion HookupEventHandlers

		#region Initialize
		/// <summary>
		/// Loads the node's current settings into the controls and configures the dialog for the
		/// node type and the images that are available. Unknown node types return early with no
		/// manager, which skips the layout work and the handler hookup.
		/// </summary>
		private void Initialize(RibbonItemTreeNodeBase node)
		{

			this.tbCaption.Text = node.Text;

			
			string path = node.FullPath;

			
			// The label gets everything in FullPath before the last occurrence of the node's text.
			// For a node whose FullPath ends in its own Text "Paste", that is the path of its
			// parents, including the trailing separator.
			this.lblParentPath.Text = path.Substring( 0, path.LastIndexOf(node.Text) );

            System.Drawing.Image currentSmall = null;
            string currentSmallKey = string.Empty;
            System.Drawing.Image currentLarge = null;
            string currentLargeKey = string.Empty;
            object val = null;

			// Both size combos list every RibbonToolSize value. Each display name comes from the
			// resource key "ModifyDialog_RibbonToolSize_" followed by the enum name.
			foreach (RibbonToolSize ribbonToolSize in Enum.GetValues( typeof( RibbonToolSize ) ))
			{
				string displayNameRibbonToolSize =
					Shared.SR.GetString( "ModifyDialog_RibbonToolSize_" + ribbonToolSize.ToString());

				this.cmbPreferredToolSize.Items.Add( ribbonToolSize , displayNameRibbonToolSize );
				this.cmbMinSize.Items.Add( ribbonToolSize , displayNameRibbonToolSize );

			}
            
			this.cmbPreferredToolSize.Value = RibbonToolSize.Default;
			this.cmbMinSize.Value = RibbonToolSize.Default;

			// The display names are looked up by the resource key
			// "ModifyDialog_DefaultableBoolean_" followed by the enum name.
			foreach (DefaultableBoolean defaultableBoolean in Enum.GetValues( typeof( DefaultableBoolean ) ))
			{
				string displayDefaultableBoolean =
					Shared.SR.GetString( "ModifyDialog_DefaultableBoolean_" + defaultableBoolean.ToString());

				this.cmbCanCollapse.Items.Add( defaultableBoolean , displayDefaultableBoolean );
			}

			this.cmbCanCollapse.Value = DefaultableBoolean.Default;

			// Each case finds the manager and reads the stored customizations. A stored image may
			// be either a key string or an Image object; the two "as" casts fill at most one of
			// the pair, leaving the other null.
			switch ( this.nodeType )
			{
				case RibbonItemTreeNodeType.RibbonTabNode :
				
					RibbonTab tab = ((RibbonTabNode) node).Tab;

					// When the tab has an UnderlyingTab, that tab's ribbon supplies the manager.
					this.manager = tab.UnderlyingTab == null ? tab.Ribbon.ToolbarsManager : tab.UnderlyingTab.Ribbon.ToolbarsManager;
					
					this.cmbPreferredToolSize.Value = RibbonToolSize.Default;
					
					val = tab.RibbonCustomizedImage;
					if (val != null)
					{
                        currentSmallKey = val as string;
                        currentSmall = val as System.Drawing.Image;
					}
					

					break;

				case RibbonItemTreeNodeType.RibbonGroupNode :

					RibbonGroup group = ((RibbonGroupNode) node).Group;

                    // Allow the use of an Mdi Ribbon for setting Customization
                    this.manager = group.UnderlyingMdiGroup != null ? group.UnderlyingMdiGroup.Ribbon.ToolbarsManager : group.Ribbon.ToolbarsManager;

					this.cmbPreferredToolSize.Value = group.PreferredToolSize;

					// Only groups that have settings supply a CanCollapse value; for the others
					// the combo keeps Default.
					if ( group.HasSettings )
					{
						this.cmbCanCollapse.Value = group.Settings.CanCollapse;
					}


					val =  group.RibbonCustomizedCaptionImage;
					if (val != null)
					{
						currentSmallKey = val as string;
						currentSmall = val as System.Drawing.Image;
					}                
				
				
					val =  group.RibbonCustomizedCollapsedImage;
					if (val != null)
					{
						currentLargeKey = val as string;
						currentLarge = val as System.Drawing.Image;
					}
					break;

				case RibbonItemTreeNodeType.ToolNode :

					ToolBase tool = ((ToolNode) node).Tool;

					// There are scenarios (at design time) where the tool is 
					// swapped into the Ribbon object, but not actually on the Toolbars Collection.
					//
					this.manager = tool.UnderlyingTool != null? tool.UnderlyingTool.ToolbarsManager : tool.ToolbarsManager;
					
					bool isOwnerIsRibbonGroup = tool.OwnerIsRibbonGroup;

					this.cmbPreferredToolSize.Value =  tool.RibbonCustomizedPreferredSize;

					
					this.cmbMinSize.Value = tool.RibbonCustomizedMinimumSize;
					
					val = tool.RibbonCustomizedSmallImage;
					if (val != null)
					{
						currentSmallKey = val as string;
						currentSmall = val as System.Drawing.Image;
					}
					
				
					val =  tool.RibbonCustomizedLargeImage;
					if (val != null)
					{
						currentLargeKey = val as string;
						currentLarge = val as System.Drawing.Image;
					}

					// This replaces the node text set at the top of the method with the tool's
					// resolved caption.
					this.tbCaption.Text = tool.CaptionResolved;
					break;

				// With no manager, the method stops here, so none of the image lists, row hiding
				// or handlers below are applied.
				default :
					this.manager = null;
					return;
			}

			// Either image list may be null or empty. The two flags below treat both of those
			// cases as having no images.
			System.Windows.Forms.ImageList imageListSmall = this.manager.ImageListSmall;
			System.Windows.Forms.ImageList imageListLarge = this.manager.ImageListLarge;
			bool hasImagesLarge = imageListLarge != null && imageListLarge.Images.Count > 0;
			bool hasImagesSmall = imageListSmall != null && imageListSmall.Images.Count > 0;

			// Tools on the Quick Access Toolbar are treated like tab nodes: they get a small image
			// only and no sizing section.
			bool isHeader = (this.nodeType == RibbonItemTreeNodeType.ToolNode && 
				((ToolNode) node).Tool.Owner is QuickAccessToolbar);

			// There are three layouts. Tab nodes and Quick Access Toolbar tools use the no-tab
			// panel without the large selector. Other nodes with any images use the tab control.
			// Nodes with no images use the no-tab panel with both selectors but no list.
			if ( this.nodeType == RibbonItemTreeNodeType.RibbonTabNode || isHeader)
			{
				// no image larger
				this.ultraTabControl1.Visible = false;
				this.tlpEntireDialog.RowStyles[3] = new RowStyle( SizeType.Absolute , 0F );
				this.largeImageSelectorNoTab.Visible = false;
				this.tlbNoTab.RowStyles[0] = new RowStyle( SizeType.Absolute , 0F );
				// resize
				this.Height -= this.largeImageSelectorNoTab.Height;
				
				if ( hasImagesSmall )
				{
					this.lvNoTab.View = UltraListViewStyle.Thumbnails;
					this.lvNoTab.ViewSettingsThumbnails.ImageSize = this.manager.ImageSizeSmall;
					this.lvNoTab.ViewSettingsThumbnails.TextAreaAlignment = TextAreaAlignment.Bottom;
					this.lvNoTab.ViewSettingsThumbnails.Spacing = new Size( 1 , 1 );
					this.lvNoTab.ViewSettingsThumbnails.Alignment = ItemAlignment.Left;
					bool foundTheImage = false;
					// Adds one thumbnail per small image, keyed by its image list key. The first
					// item whose key matches the stored key is selected, and its image replaces
					// currentSmall. When the stored value was an Image, the key is null, nothing
					// is selected and the selector shows that Image instead.
					for ( int i = 0; i < imageListSmall.Images.Count ; i++ )
					{
						UltraListViewItem key = 
							new UltraListViewItem( imageListSmall.Images.Keys[i] ) { Key = imageListSmall.Images.Keys[i] };
						key.Appearance.Image = imageListSmall.Images[i];
						this.lvNoTab.Items.Add( key );
						if ( !foundTheImage && key.Key == currentSmallKey )
						{
							key.Control.SelectedItems.Add( key , true );
							currentSmall = imageListSmall.Images[currentSmallKey];
							foundTheImage = true;
						}
					}

					this.smallImageSelectorNoTab.SetImage( currentSmall , currentSmallKey );
				}
				else
				{
					// With no small images, the list row collapses to zero height and the form
					// shrinks by the list's height, leaving only the small selector.
					this.lvNoTab.Visible = false;
					this.tlbNoTab.RowStyles[2] = new RowStyle( SizeType.Absolute , 0F );
					// resize
					this.Height -= this.lvNoTab.Height;
					this.smallImageSelectorNoTab.SetImage( currentSmall , currentSmallKey );
				}
				this.isUsingTabControl = false;
			}

			else if ( hasImagesSmall || hasImagesLarge )
			{
				// no image larger
				this.tlbNoTab.Visible = false;
				this.tlpEntireDialog.RowStyles[4] = new RowStyle( SizeType.Absolute , 0F );
				if ( hasImagesLarge )
				{
					this.lvLarge.View = UltraListViewStyle.Thumbnails;
					this.lvLarge.ViewSettingsThumbnails.ImageSize = this.manager.ImageSizeLarge;
					this.lvLarge.ViewSettingsThumbnails.TextAreaAlignment = TextAreaAlignment.Bottom;
					this.lvLarge.ViewSettingsThumbnails.Spacing = new Size( 1 , 1 );
					this.lvLarge.ViewSettingsThumbnails.Alignment = ItemAlignment.Left;
					bool foundTheImage = false;
					// Builds the large thumbnails in the same way as the small ones. Only the
					// first item matching the stored large key is selected.
					for ( int i = 0; i < imageListLarge.Images.Count; i++ )
					{
						UltraListViewItem key = 
							new UltraListViewItem( imageListLarge.Images.Keys[i] ) { Key = imageListLarge.Images.Keys[i] };
						key.Appearance.Image = imageListLarge.Images[i];
						this.lvLarge.Items.Add( key );
						if ( !foundTheImage && key.Key == currentLargeKey )
						{
							key.Control.SelectedItems.Add( key , true );
							currentLarge = imageListLarge.Images[currentLargeKey];
							foundTheImage = true;
						}
					}
					this.imageSelectorOnLargeTab.SetImage( currentLarge , currentLargeKey );
				}
				else
				{

					
					// With no large images, the large list is disabled and shows a single centered
					// placeholder item keyed "NoImagesAvailable". Because the list is disabled,
					// that item cannot be selected and SelectedLargeImage falls back to the
					// selector's image.
					this.lvLarge.View = UltraListViewStyle.List;
					this.lvLarge.Enabled = false;
					this.lvLarge.ItemSettings.Appearance.TextHAlign = HAlign.Center;
					this.lvLarge.ViewSettingsList.ImageSize = System.Drawing.Size.Empty;
					this.lvLarge.ViewSettingsList.MultiColumn = false;
					this.lvLarge.Items.Add( "NoImagesAvailable" , Shared.SR.GetString( "ModifyDialog_ListViewLarge_NoImagesAvailable" ) );
				}

				if ( hasImagesSmall )
				{
					this.lvSmall.View = UltraListViewStyle.Thumbnails;
					this.lvSmall.ViewSettingsThumbnails.ImageSize = this.manager.ImageSizeSmall;
					this.lvSmall.ViewSettingsThumbnails.TextAreaAlignment = TextAreaAlignment.Bottom;
					this.lvSmall.ViewSettingsThumbnails.Spacing = new Size( 1 , 1 );
					this.lvSmall.ViewSettingsThumbnails.Alignment = ItemAlignment.Left;
					bool foundTheImage = false;
					for ( int i = 0 ; i < imageListSmall.Images.Count ; i++ )
					{
						UltraListViewItem key = 
							new UltraListViewItem( imageListSmall.Images.Keys[i] ) { Key = imageListSmall.Images.Keys[i] };
						key.Appearance.Image = imageListSmall.Images[i];
						this.lvSmall.Items.Add( key );
						if ( !foundTheImage && key.Key == currentSmallKey )
						{
							key.Control.SelectedItems.Add( key , true );
							currentSmall = imageListSmall.Images[currentSmallKey];
							foundTheImage = true;
						}
					}

					this.imageSelectorOnSmallTab.SetImage( currentSmall , currentSmallKey );
				}
				else
				{
					this.lvSmall.View = UltraListViewStyle.List;
					this.lvSmall.Enabled = false;
					this.lvSmall.ItemSettings.Appearance.TextHAlign = HAlign.Center;
					this.lvSmall.ViewSettingsList.ImageSize = System.Drawing.Size.Empty;
					this.lvSmall.ViewSettingsList.MultiColumn = false;
					this.lvSmall.Items.Add( "NoImagesAvailable" , Shared.SR.GetString( "ModifyDialog_ListViewSmall_NoImagesAvailable" ) );
				}

				// The tabbed layout never uses lvNoTab, so its handler must not be hooked.
				this.isUsingNoTabListView = false;

			}

			
			else
			{
				// no image control larger
				this.ultraTabControl1.Visible = false;
				this.tlpEntireDialog.RowStyles[3] = new RowStyle( SizeType.Absolute , 0F );
				// no images
				this.lvNoTab.Visible = false;
				this.tlbNoTab.RowStyles[2] = new RowStyle( SizeType.Absolute , 0F );
				// resize
				this.Height -= this.lvNoTab.Height + 30;
				// Empty keys are passed because there is no list whose items could match a key.
				this.smallImageSelectorNoTab.SetImage( currentSmall , string.Empty );
				this.largeImageSelectorNoTab.SetImage( currentLarge , string.Empty );
				this.isUsingTabControl = false;
				this.isUsingNoTabListView = false;
			}

			// Trims the sizing section per node type. Tabs lose the whole section (rows 5 and 6)
			// and the form shrinks accordingly. Groups lose the minimum-size row. Tools lose the
			// CanCollapse row, except Quick Access Toolbar tools, which lose the whole section.
			switch ( this.nodeType )
			{
				case RibbonItemTreeNodeType.RibbonTabNode :
					this.tlpEntireDialog.RowStyles[5] = new RowStyle( SizeType.Absolute , 0F );
					this.gbBehaviors.Visible = false;
					this.Height -= this.gbBehaviors.Height;
					this.tlpEntireDialog.RowStyles[6] = new RowStyle( SizeType.Absolute , 0F );
					this.Height -= this.tlpBehaviors.PreferredSize.Height;
					this.tlpBehaviors.Visible = false;
					break;

				case RibbonItemTreeNodeType.RibbonGroupNode :
					this.tlpBehaviors.RowStyles[1] = new RowStyle( SizeType.Absolute , 0F );
					this.lblMinSize.Visible = false;
					this.cmbMinSize.Visible = false;
					break;

				case RibbonItemTreeNodeType.ToolNode :
					if ( isHeader )
					{
						this.tlpEntireDialog.RowStyles[5] = new RowStyle( SizeType.Absolute , 0F );
						this.gbBehaviors.Visible = false;
						this.Height -= this.gbBehaviors.Height;
						this.tlpEntireDialog.RowStyles[6] = new RowStyle( SizeType.Absolute , 0F );
						this.tlpBehaviors.Visible = false;
						this.Height -= this.tlpBehaviors.PreferredSize.Height;
					}
					else
					{
						this.tlpBehaviors.RowStyles[2] = new RowStyle( SizeType.Absolute , 0F );
						this.lblCanCollapse.Visible = false;
						this.cmbCanCollapse.Visible = false;
					}
					break;

			}

			// Each group box shrinks to its header height, so it acts as a bold section title
			// above the table rows that hold the actual controls.
			this.ResizeGroupBoxHeader( this.gbCaption );
			this.ResizeGroupBoxHeader( this.gbAddIcon );
			this.ResizeGroupBoxHeader( this.gbBehaviors );

			// One draw filter instance is shared by all three header group boxes.
			InternalDialogGroupboxHeaderUIElementDrawfilter drawFilter = new InternalDialogGroupboxHeaderUIElementDrawfilter();
			
			gbBehaviors.DrawFilter=gbAddIcon.DrawFilter=gbCaption.DrawFilter 
				= drawFilter;

			// The initial call is needed because the path label text was set after the designer
			// layout, and SizeChanged fires only on later resizes.
			this.AdjustCaptionTableLayoutPanel();



			// This is kept last so that none of the values set above count as user edits.
			this.HookupEventHandlers();
		}
		#endregion Initialize

		#region InitializeStrings
		/// <summary>
		/// Localizes the form, header, label, tab and button texts for the node type.
		/// formTypeString stays null for unknown node types and is passed to the format strings as
		/// null.
		/// </summary>
		private void InitializeStrings()
		{
			
			// Form type
			string formTypeString = null;

			switch ( this.nodeType )
			{
				case RibbonItemTreeNodeType.RibbonTabNode :
					formTypeString = Shared.SR.GetString( "ModifyDialog_RibbonTab" );
					break;

				case RibbonItemTreeNodeType.RibbonGroupNode :
					formTypeString = Shared.SR.GetString( "ModifyDialog_RibbonGroup" );

					// group
					this.lblCanCollapse.Text = Shared.SR.GetString( "ModifyDialog_Label_CanCollapse" );
					this.lblPreferredSize.Text = Shared.SR.GetString( "ModifyDialog_GroupLabel_PreferredSize" );

					// The tab captions include the manager's actual image sizes, so they need the
					// manager that Initialize set for group nodes. Tab nodes skip this because
					// their tab control is hidden.
					this.ultraTabControl1.Tabs["Small"].Text = 
						Shared.SR.GetString( "ModifyDialog_GroupCaptionTab_Text", this.manager.ImageSizeSmall.Width , this.manager.ImageSizeSmall.Height );

					this.ultraTabControl1.Tabs["Large"].Text = 
						Shared.SR.GetString( "ModifyDialog_GroupCollapsedTab_Text", this.manager.ImageSizeLarge.Width , this.manager.ImageSizeLarge.Height );
					
					break;

				case RibbonItemTreeNodeType.ToolNode :

					formTypeString = Shared.SR.GetString( "ModifyDialog_Tool" );

					this.lblPreferredSize.Text = Shared.SR.GetString( "ModifyDialog_ToolLabel_PreferredSize" );
					this.lblMinSize.Text = Shared.SR.GetString( "ModifyDialog_ToolLabel_MinimumSize" );

					this.ultraTabControl1.Tabs["Small"].Text = 
						Shared.SR.GetString( "ModifyDialog_ToolSmallTab_Text", this.manager.ImageSizeSmall.Width , this.manager.ImageSizeSmall.Height );

					this.ultraTabControl1.Tabs["Large"].Text =	
						Shared.SR.GetString( "ModifyDialog_ToolLargeTab_Text", this.manager.ImageSizeLarge.Width , this.manager.ImageSizeLarge.Height );
					
					break;

			}


			// form strings
			this.Text = Shared.SR.GetString( "ModifyDialog_DialogText" , formTypeString );
			this.gbCaption.Text = Shared.SR.GetString( "ModifyDialog_HeaderCaptionText" , formTypeString );
			this.gbAddIcon.Text = Shared.SR.GetString( "ModifyDialog_HeaderCustomImageText" );
			this.gbBehaviors.Text = Shared.SR.GetString( "ModifyDialog_HeaderSizingBehaviorsText" );

			

			// ok/cancel buttons
			this.btnOK.Text = Shared.SR.GetString( "Button_OK" );
			this.btnCancel.Text = Shared.SR.GetString( "Button_Cancel" );
			
		}
		#endregion InitializeStrings

		#region ResizeGroupBoxHeader
		/// <summary>
		/// Sets the group box height to its header element's height plus 3. If no header element is
		/// found, the height is left unchanged.
		/// </summary>
		private void ResizeGroupBoxHeader(
			UltraGroupBox groupBox)
		{

			GroupBoxHeaderUIElement groupBoxHeaderUIElement =
				groupBox.UIElement.GetDescendant( typeof( GroupBoxHeaderUIElement ) ) as GroupBoxHeaderUIElement;

			if ( groupBoxHeaderUIElement != null )
			{
				// Added an extra 3 pixels to the height to avoid clipping
				// when a backcolor is set on the group box.
				//
				groupBox.Height = groupBoxHeaderUIElement.Rect.Height + 3;
			}
			
		}
		#endregion ResizeGroupBoxHeader

		#endregion Methods

		#region EventHandlers

		/// <summary>
		/// Closes the form. Whether the result is OK depends on the DialogResult that the change
		/// handlers have set on this button.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void cmbCanCollapse_SelectionChanged(object sender, System.EventArgs e)
		{
			// Any edit in the dialog marks the OK button so that closing through it reports OK.
			// The other change handlers below do the same.
			this.btnOK.DialogResult = DialogResult.OK;
		}

		private void cmbMinSize_SelectionChanged(object sender, System.EventArgs e)
		{
			this.btnOK.DialogResult = DialogResult.OK;
		}

		private void cmbPreferredToolSize_SelectionChanged(object sender, System.EventArgs e)
		{
			this.btnOK.DialogResult = DialogResult.OK;
		}

		private void imageSelectorOnLargeTab_ImageChanged(object sender, System.EventArgs e)
		{
			// Choosing an image through the selector clears the list selection, so
			// SelectedLargeImage and SelectedLargeImageKey fall back to the selector's image and
			// report no key.
			this.lvLarge.SelectedItems.Clear();
			this.btnOK.DialogResult = DialogResult.OK;
		}

		private void imageSelectorOnSmallTab_ImageChanged(object sender, System.EventArgs e)
		{
			this.lvSmall.SelectedItems.Clear();
			this.btnOK.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// The no-tab layout has no large list, so there is no selection to clear.
		/// </summary>
		private void largeImageSelectorNoTab_ImageChanged(object sender, System.EventArgs e)
		{
			this.btnOK.DialogResult = DialogResult.OK;
		}

		private void lvLarge_ItemSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
		{
			// A new list selection pushes the matching manager image and its key into the selector
			// preview. When the selection becomes empty, the selector keeps its previous image.
			if (this.lvLarge.SelectedItems.Count > 0)
			{
				string key = this.lvLarge.SelectedItems.First.Key;
				this.imageSelectorOnLargeTab.SetImage( this.manager.ImageListLarge.Images[key] , key);
			}
			this.btnOK.DialogResult = DialogResult.OK;
		}

		private void lvNoTab_ItemSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
		{
			if (this.lvNoTab.SelectedItems.Count > 0)
			{
				string key = this.lvNoTab.SelectedItems.First.Key;
				this.smallImageSelectorNoTab.SetImage( this.manager.ImageListSmall.Images[key] , key);
			}
			this.btnOK.DialogResult = DialogResult.OK;
		}

		private void lvSmall_ItemSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
		{
			if (this.lvSmall.SelectedItems.Count > 0)
			{
				string key = this.lvSmall.SelectedItems.First.Key;
				this.imageSelectorOnSmallTab.SetImage( this.manager.ImageListSmall.Images[key] , key);
			}
			this.btnOK.DialogResult = DialogResult.OK;
		}

		private void smallImageSelectorNoTab_ImageChanged(object sender, System.EventArgs e)
		{
			// This clears the small list selection so the Selected* properties read the selector's
			// image rather than a stale list key.
			this.lvNoTab.SelectedItems.Clear();

			this.btnOK.DialogResult = DialogResult.OK;
		}

		private void tbCaption_TextChanged(object sender, System.EventArgs e)
		{
			this.btnOK.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// This is wired in InitializeComponent. It re-evaluates the caption row's trimming
		/// whenever the row is resized.
		/// </summary>
		private void tlpCaption_SizeChanged(object sender, System.EventArgs e)
		{
			this.AdjustCaptionTableLayoutPanel();			
		}
		#endregion EventHandlers

		#region Cleanup					
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here. Controls on the form are disposed by
			// the base Form.
			if( disposing && (this.components != null) )
				components.Dispose();

			base.Dispose( disposing );
		}
		#endregion Cleanup

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.imageSelectorOnSmallTab = new Infragistics.Win.SupportDialogs.RibbonCustomizationProvider.CustomImageSelector();
            this.lvSmall = new Infragistics.Win.UltraWinListView.UltraListView();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.imageSelectorOnLargeTab = new Infragistics.Win.SupportDialogs.RibbonCustomizationProvider.CustomImageSelector();
            this.lvLarge = new Infragistics.Win.UltraWinListView.UltraListView();
            this.gbBackground = new Infragistics.Win.Misc.UltraGroupBox();
            this.tlpEntireDialog = new System.Windows.Forms.TableLayoutPanel();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.gbBehaviors = new Infragistics.Win.Misc.UltraGroupBox();
            this.gbAddIcon = new Infragistics.Win.Misc.UltraGroupBox();
            this.gbCaption = new Infragistics.Win.Misc.UltraGroupBox();
            this.tlpCaption = new System.Windows.Forms.TableLayoutPanel();
            this.tbCaption = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.pnlCaptionPath = new System.Windows.Forms.Panel();
            this.lblParentPath = new Infragistics.Win.Misc.UltraLabel();
            this.pnlOKCancel = new System.Windows.Forms.Panel();
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.tlbNoTab = new System.Windows.Forms.TableLayoutPanel();
            this.smallImageSelectorNoTab = new Infragistics.Win.SupportDialogs.RibbonCustomizationProvider.CustomImageSelector();
            this.lvNoTab = new Infragistics.Win.UltraWinListView.UltraListView();
            this.largeImageSelectorNoTab = new Infragistics.Win.SupportDialogs.RibbonCustomizationProvider.CustomImageSelector();
            this.tlpBehaviors = new System.Windows.Forms.TableLayoutPanel();
            this.cmbPreferredToolSize = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblPreferredSize = new Infragistics.Win.Misc.UltraLabel();
            this.lblMinSize = new Infragistics.Win.Misc.UltraLabel();
            this.lblCanCollapse = new Infragistics.Win.Misc.UltraLabel();
            this.cmbMinSize = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cmbCanCollapse = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.inboxControlStyler1 = new Infragistics.Win.AppStyling.Runtime.InboxControlStyler(this.components);
            this.ultraFormManager1 = new Infragistics.Win.UltraWinForm.UltraFormManager(this.components);
            this._ModifyDialog_UltraFormManager_Dock_Area_Left = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._ModifyDialog_UltraFormManager_Dock_Area_Right = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._ModifyDialog_UltraFormManager_Dock_Area_Top = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._ModifyDialog_UltraFormManager_Dock_Area_Bottom = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvSmall)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbBackground)).BeginInit();
            this.gbBackground.SuspendLayout();
            this.tlpEntireDialog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbBehaviors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbAddIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbCaption)).BeginInit();
            this.tlpCaption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCaption)).BeginInit();
            this.pnlCaptionPath.SuspendLayout();
            this.pnlOKCancel.SuspendLayout();
            this.tlbNoTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvNoTab)).BeginInit();
            this.tlpBehaviors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPreferredToolSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMinSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCanCollapse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFormManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.imageSelectorOnSmallTab);
            this.ultraTabPageControl1.Controls.Add(this.lvSmall);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 22);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(375, 171);
            // 
            // imageSelectorOnSmallTab
            // 
            this.imageSelectorOnSmallTab.BackColor = System.Drawing.Color.Transparent;
            this.imageSelectorOnSmallTab.Dock = System.Windows.Forms.DockStyle.Top;
            this.imageSelectorOnSmallTab.Location = new System.Drawing.Point(0, 0);
            this.imageSelectorOnSmallTab.Name = "imageSelectorOnSmallTab";
            this.imageSelectorOnSmallTab.PreviewSize = new System.Drawing.Size(42, 42);
            this.imageSelectorOnSmallTab.Size = new System.Drawing.Size(375, 86);
            this.imageSelectorOnSmallTab.TabIndex = 5;
            // 
            // lvSmall
            // 
            this.lvSmall.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lvSmall.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lvSmall.ItemSettings.ActiveAppearance = appearance1;
            this.lvSmall.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.lvSmall.ItemSettings.HideSelection = false;
            this.lvSmall.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
            this.lvSmall.Location = new System.Drawing.Point(2, 92);
            this.lvSmall.Name = "lvSmall";
            this.lvSmall.ShowGroups = false;
            this.lvSmall.Size = new System.Drawing.Size(371, 76);
            this.lvSmall.TabIndex = 6;
            this.lvSmall.Text = "ultraListView1";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.imageSelectorOnLargeTab);
            this.ultraTabPageControl2.Controls.Add(this.lvLarge);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(375, 171);
            // 
            // imageSelectorOnLargeTab
            // 
            this.imageSelectorOnLargeTab.BackColor = System.Drawing.Color.Transparent;
            this.imageSelectorOnLargeTab.Dock = System.Windows.Forms.DockStyle.Top;
            this.imageSelectorOnLargeTab.Location = new System.Drawing.Point(0, 0);
            this.imageSelectorOnLargeTab.Name = "imageSelectorOnLargeTab";
            this.imageSelectorOnLargeTab.PreviewSize = new System.Drawing.Size(56, 56);
            this.imageSelectorOnLargeTab.Size = new System.Drawing.Size(375, 86);
            this.imageSelectorOnLargeTab.TabIndex = 7;
            // 
            // lvLarge
            // 
            this.lvLarge.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lvLarge.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lvLarge.ItemSettings.ActiveAppearance = appearance2;
            this.lvLarge.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.lvLarge.ItemSettings.HideSelection = false;
            this.lvLarge.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
            this.lvLarge.Location = new System.Drawing.Point(2, 92);
            this.lvLarge.Name = "lvLarge";
            this.lvLarge.ShowGroups = false;
            this.lvLarge.Size = new System.Drawing.Size(371, 76);
            this.lvLarge.TabIndex = 8;
            this.lvLarge.Text = "ultraListView1";
            // 
            // gbBackground
            // 
            this.gbBackground.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Default;
            this.gbBackground.Controls.Add(this.tlpEntireDialog);
            this.gbBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbBackground.Location = new System.Drawing.Point(8, 31);
            this.gbBackground.Name = "gbBackground";
            this.gbBackground.Size = new System.Drawing.Size(391, 543);
            this.gbBackground.TabIndex = 1;
            // 
            // tlpEntireDialog
            // 
            this.tlpEntireDialog.ColumnCount = 1;
            this.tlpEntireDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpEntireDialog.Controls.Add(this.ultraTabControl1, 0, 3);
            this.tlpEntireDialog.Controls.Add(this.gbBehaviors, 0, 5);
            this.tlpEntireDialog.Controls.Add(this.gbAddIcon, 0, 2);
            this.tlpEntireDialog.Controls.Add(this.gbCaption, 0, 0);
            this.tlpEntireDialog.Controls.Add(this.tlpCaption, 0, 1);
            this.tlpEntireDialog.Controls.Add(this.pnlOKCancel, 0, 7);
            this.tlpEntireDialog.Controls.Add(this.tlbNoTab, 0, 4);
            this.tlpEntireDialog.Controls.Add(this.tlpBehaviors, 0, 6);
            this.tlpEntireDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpEntireDialog.Location = new System.Drawing.Point(1, 0);
            this.tlpEntireDialog.Name = "tlpEntireDialog";
            this.tlpEntireDialog.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tlpEntireDialog.RowCount = 8;
            this.tlpEntireDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpEntireDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpEntireDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpEntireDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 66.66666F));
            this.tlpEntireDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpEntireDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpEntireDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpEntireDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpEntireDialog.Size = new System.Drawing.Size(389, 542);
            this.inboxControlStyler1.SetStyleSettings(this.tlpEntireDialog, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.tlpEntireDialog.TabIndex = 1;
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControl1.Location = new System.Drawing.Point(6, 90);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(377, 194);
            this.ultraTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2010Backstage;
            this.ultraTabControl1.TabIndex = 4;
            ultraTab1.Key = "Small";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Small Image (16x16)";
            ultraTab2.Key = "Large";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Large Image (32x32)";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(375, 171);
            // 
            // gbBehaviors
            // 
            this.gbBehaviors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            appearance3.FontData.BoldAsString = "True";
            this.gbBehaviors.Appearance = appearance3;
            this.gbBehaviors.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.ShadowText;
            this.gbBehaviors.Location = new System.Drawing.Point(6, 390);
            this.gbBehaviors.Name = "gbBehaviors";
            this.gbBehaviors.Size = new System.Drawing.Size(377, 20);
            this.gbBehaviors.TabIndex = 4;
            this.gbBehaviors.Text = "Sizing Behaviors";
            // 
            // gbAddIcon
            // 
            this.gbAddIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            appearance4.FontData.BoldAsString = "True";
            this.gbAddIcon.Appearance = appearance4;
            this.gbAddIcon.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.ShadowText;
            this.gbAddIcon.Location = new System.Drawing.Point(6, 64);
            this.gbAddIcon.Name = "gbAddIcon";
            this.gbAddIcon.Size = new System.Drawing.Size(377, 20);
            this.gbAddIcon.TabIndex = 3;
            this.gbAddIcon.Text = "Image";
            // 
            // gbCaption
            // 
            this.gbCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            appearance5.FontData.BoldAsString = "True";
            this.gbCaption.Appearance = appearance5;
            this.gbCaption.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.ShadowText;
            this.gbCaption.Location = new System.Drawing.Point(6, 5);
            this.gbCaption.Name = "gbCaption";
            this.gbCaption.Size = new System.Drawing.Size(377, 20);
            this.gbCaption.TabIndex = 1;
            this.gbCaption.Text = "Caption";
            // 
            // tlpCaption
            // 
            this.tlpCaption.AutoSize = true;
            this.tlpCaption.ColumnCount = 2;
            this.tlpCaption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCaption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCaption.Controls.Add(this.tbCaption, 1, 0);
            this.tlpCaption.Controls.Add(this.pnlCaptionPath, 0, 0);
            this.tlpCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpCaption.Location = new System.Drawing.Point(6, 31);
            this.tlpCaption.Name = "tlpCaption";
            this.tlpCaption.RowCount = 1;
            this.tlpCaption.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCaption.Size = new System.Drawing.Size(377, 27);
            this.inboxControlStyler1.SetStyleSettings(this.tlpCaption, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.tlpCaption.TabIndex = 2;
            this.tlpCaption.SizeChanged += new System.EventHandler(this.tlpCaption_SizeChanged);
            // 
            // tbCaption
            // 
            this.tbCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCaption.Location = new System.Drawing.Point(102, 3);
            this.tbCaption.MinimumSize = new System.Drawing.Size(75, 21);
            this.tbCaption.Name = "tbCaption";
            this.tbCaption.Size = new System.Drawing.Size(272, 21);
            this.tbCaption.TabIndex = 3;
            this.tbCaption.Text = "ultraTextEditor1";
            // 
            // pnlCaptionPath
            // 
            this.pnlCaptionPath.AutoSize = true;
            this.pnlCaptionPath.Controls.Add(this.lblParentPath);
            this.pnlCaptionPath.Location = new System.Drawing.Point(3, 3);
            this.pnlCaptionPath.Name = "pnlCaptionPath";
            this.pnlCaptionPath.Size = new System.Drawing.Size(93, 21);
            this.inboxControlStyler1.SetStyleSettings(this.pnlCaptionPath, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.pnlCaptionPath.TabIndex = 2;
            // 
            // lblParentPath
            // 
            appearance6.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.lblParentPath.Appearance = appearance6;
            this.lblParentPath.AutoSize = true;
            this.lblParentPath.Location = new System.Drawing.Point(16, 4);
            this.lblParentPath.Name = "lblParentPath";
            this.lblParentPath.Size = new System.Drawing.Size(74, 14);
            this.lblParentPath.TabIndex = 0;
            this.lblParentPath.Text = "TAB -> Group";
            // 
            // pnlOKCancel
            // 
            this.pnlOKCancel.Controls.Add(this.btnOK);
            this.pnlOKCancel.Controls.Add(this.btnCancel);
            this.pnlOKCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOKCancel.Location = new System.Drawing.Point(6, 503);
            this.pnlOKCancel.Name = "pnlOKCancel";
            this.pnlOKCancel.Size = new System.Drawing.Size(377, 34);
            this.inboxControlStyler1.SetStyleSettings(this.pnlOKCancel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.pnlOKCancel.TabIndex = 98;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(218, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 99;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(299, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 100;
            this.btnCancel.Text = "Cancel";
            // 
            // tlbNoTab
            // 
            this.tlbNoTab.ColumnCount = 1;
            this.tlbNoTab.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlbNoTab.Controls.Add(this.smallImageSelectorNoTab, 0, 1);
            this.tlbNoTab.Controls.Add(this.lvNoTab, 0, 2);
            this.tlbNoTab.Controls.Add(this.largeImageSelectorNoTab, 0, 0);
            this.tlbNoTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlbNoTab.Location = new System.Drawing.Point(6, 290);
            this.tlbNoTab.Name = "tlbNoTab";
            this.tlbNoTab.RowCount = 3;
            this.tlbNoTab.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlbNoTab.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlbNoTab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlbNoTab.Size = new System.Drawing.Size(377, 94);
            this.inboxControlStyler1.SetStyleSettings(this.tlbNoTab, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.tlbNoTab.TabIndex = 9;
            // 
            // smallImageSelectorNoTab
            // 
            this.smallImageSelectorNoTab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.smallImageSelectorNoTab.Location = new System.Drawing.Point(3, 95);
            this.smallImageSelectorNoTab.Name = "smallImageSelectorNoTab";
            this.smallImageSelectorNoTab.PreviewSize = new System.Drawing.Size(42, 42);
            this.smallImageSelectorNoTab.Size = new System.Drawing.Size(371, 86);
            this.smallImageSelectorNoTab.TabIndex = 11;
            // 
            // lvNoTab
            // 
            this.lvNoTab.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lvNoTab.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lvNoTab.ItemSettings.ActiveAppearance = appearance7;
            this.lvNoTab.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.lvNoTab.ItemSettings.HideSelection = false;
            this.lvNoTab.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
            this.lvNoTab.Location = new System.Drawing.Point(3, 187);
            this.lvNoTab.Name = "lvNoTab";
            this.lvNoTab.ShowGroups = false;
            this.lvNoTab.Size = new System.Drawing.Size(371, 1);
            this.lvNoTab.TabIndex = 12;
            this.lvNoTab.Text = "ultraListView1";
            // 
            // largeImageSelectorNoTab
            // 
            this.largeImageSelectorNoTab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.largeImageSelectorNoTab.Location = new System.Drawing.Point(3, 3);
            this.largeImageSelectorNoTab.Name = "largeImageSelectorNoTab";
            this.largeImageSelectorNoTab.PreviewSize = new System.Drawing.Size(56, 56);
            this.largeImageSelectorNoTab.Size = new System.Drawing.Size(371, 86);
            this.largeImageSelectorNoTab.TabIndex = 10;
            // 
            // tlpBehaviors
            // 
            this.tlpBehaviors.AutoSize = true;
            this.tlpBehaviors.ColumnCount = 2;
            this.tlpBehaviors.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBehaviors.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBehaviors.Controls.Add(this.cmbPreferredToolSize, 1, 0);
            this.tlpBehaviors.Controls.Add(this.lblPreferredSize, 0, 0);
            this.tlpBehaviors.Controls.Add(this.lblMinSize, 0, 1);
            this.tlpBehaviors.Controls.Add(this.lblCanCollapse, 0, 2);
            this.tlpBehaviors.Controls.Add(this.cmbMinSize, 1, 1);
            this.tlpBehaviors.Controls.Add(this.cmbCanCollapse, 1, 2);
            this.tlpBehaviors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBehaviors.Location = new System.Drawing.Point(6, 416);
            this.tlpBehaviors.Name = "tlpBehaviors";
            this.tlpBehaviors.RowCount = 3;
            this.tlpBehaviors.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBehaviors.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBehaviors.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBehaviors.Size = new System.Drawing.Size(377, 81);
            this.inboxControlStyler1.SetStyleSettings(this.tlpBehaviors, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.tlpBehaviors.TabIndex = 10;
            // 
            // cmbPreferredToolSize
            // 
            this.cmbPreferredToolSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbPreferredToolSize.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbPreferredToolSize.Location = new System.Drawing.Point(85, 3);
            this.cmbPreferredToolSize.Name = "cmbPreferredToolSize";
            this.cmbPreferredToolSize.Size = new System.Drawing.Size(289, 21);
            this.cmbPreferredToolSize.TabIndex = 13;
            // 
            // lblPreferredSize
            // 
            this.lblPreferredSize.AutoSize = true;
            this.lblPreferredSize.Location = new System.Drawing.Point(3, 3);
            this.lblPreferredSize.Name = "lblPreferredSize";
            this.lblPreferredSize.Size = new System.Drawing.Size(76, 14);
            this.lblPreferredSize.TabIndex = 15;
            this.lblPreferredSize.Text = "Preferred Size";
            // 
            // lblMinSize
            // 
            this.lblMinSize.AutoSize = true;
            this.lblMinSize.Location = new System.Drawing.Point(3, 30);
            this.lblMinSize.Name = "lblMinSize";
            this.lblMinSize.Size = new System.Drawing.Size(75, 14);
            this.lblMinSize.TabIndex = 16;
            this.lblMinSize.Text = "Minimum Size";
            // 
            // lblCanCollapse
            // 
            this.lblCanCollapse.AutoSize = true;
            this.lblCanCollapse.Location = new System.Drawing.Point(3, 57);
            this.lblCanCollapse.Name = "lblCanCollapse";
            this.lblCanCollapse.Size = new System.Drawing.Size(72, 14);
            this.lblCanCollapse.TabIndex = 17;
            this.lblCanCollapse.Text = "Can Collapse";
            // 
            // cmbMinSize
            // 
            this.cmbMinSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbMinSize.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbMinSize.Location = new System.Drawing.Point(85, 30);
            this.cmbMinSize.Name = "cmbMinSize";
            this.cmbMinSize.Size = new System.Drawing.Size(289, 21);
            this.cmbMinSize.TabIndex = 14;
            // 
            // cmbCanCollapse
            // 
            this.cmbCanCollapse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbCanCollapse.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbCanCollapse.Location = new System.Drawing.Point(85, 57);
            this.cmbCanCollapse.Name = "cmbCanCollapse";
            this.cmbCanCollapse.Size = new System.Drawing.Size(289, 21);
            this.cmbCanCollapse.TabIndex = 18;
            // 
            // inboxControlStyler1
            // 
            this.inboxControlStyler1.ApplyAppStyling = Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.Yes;
            // 
            // ultraFormManager1
            // 
            this.ultraFormManager1.Form = this;
            this._ModifyDialog_UltraFormManager_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ModifyDialog_UltraFormManager_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._ModifyDialog_UltraFormManager_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Left;
            this._ModifyDialog_UltraFormManager_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ModifyDialog_UltraFormManager_Dock_Area_Left.FormManager = this.ultraFormManager1;
            this._ModifyDialog_UltraFormManager_Dock_Area_Left.InitialResizeAreaExtent = 8;
            this._ModifyDialog_UltraFormManager_Dock_Area_Left.Location = new System.Drawing.Point(0, 31);
            this._ModifyDialog_UltraFormManager_Dock_Area_Left.Name = "_ModifyDialog_UltraFormManager_Dock_Area_Left";
            this._ModifyDialog_UltraFormManager_Dock_Area_Left.Size = new System.Drawing.Size(8, 543);
            // 
            // _ModifyDialog_UltraFormManager_Dock_Area_Right
            // 
            this._ModifyDialog_UltraFormManager_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ModifyDialog_UltraFormManager_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._ModifyDialog_UltraFormManager_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Right;
            this._ModifyDialog_UltraFormManager_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ModifyDialog_UltraFormManager_Dock_Area_Right.FormManager = this.ultraFormManager1;
            this._ModifyDialog_UltraFormManager_Dock_Area_Right.InitialResizeAreaExtent = 8;
            this._ModifyDialog_UltraFormManager_Dock_Area_Right.Location = new System.Drawing.Point(399, 31);
            this._ModifyDialog_UltraFormManager_Dock_Area_Right.Name = "_ModifyDialog_UltraFormManager_Dock_Area_Right";
            this._ModifyDialog_UltraFormManager_Dock_Area_Right.Size = new System.Drawing.Size(8, 543);
            // 
            // _ModifyDialog_UltraFormManager_Dock_Area_Top
            // 
            this._ModifyDialog_UltraFormManager_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ModifyDialog_UltraFormManager_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._ModifyDialog_UltraFormManager_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Top;
            this._ModifyDialog_UltraFormManager_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ModifyDialog_UltraFormManager_Dock_Area_Top.FormManager = this.ultraFormManager1;
            this._ModifyDialog_UltraFormManager_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._ModifyDialog_UltraFormManager_Dock_Area_Top.Name = "_ModifyDialog_UltraFormManager_Dock_Area_Top";
            this._ModifyDialog_UltraFormManager_Dock_Area_Top.Size = new System.Drawing.Size(407, 31);
            // 
            // _ModifyDialog_UltraFormManager_Dock_Area_Bottom
            // 
            this._ModifyDialog_UltraFormManager_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ModifyDialog_UltraFormManager_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._ModifyDialog_UltraFormManager_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Bottom;
            this._ModifyDialog_UltraFormManager_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ModifyDialog_UltraFormManager_Dock_Area_Bottom.FormManager = this.ultraFormManager1;
            this._ModifyDialog_UltraFormManager_Dock_Area_Bottom.InitialResizeAreaExtent = 8;
            this._ModifyDialog_UltraFormManager_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 574);
            this._ModifyDialog_UltraFormManager_Dock_Area_Bottom.Name = "_ModifyDialog_UltraFormManager_Dock_Area_Bottom";
            this._ModifyDialog_UltraFormManager_Dock_Area_Bottom.Size = new System.Drawing.Size(407, 8);
            // 
            // ModifyDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(407, 582);
            this.Controls.Add(this.gbBackground);
            this.Controls.Add(this._ModifyDialog_UltraFormManager_Dock_Area_Left);
            this.Controls.Add(this._ModifyDialog_UltraFormManager_Dock_Area_Right);
            this.Controls.Add(this._ModifyDialog_UltraFormManager_Dock_Area_Top);
            this.Controls.Add(this._ModifyDialog_UltraFormManager_Dock_Area_Bottom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(380, 38);
            this.Name = "ModifyDialog";
            this.ShowIcon = false;
            this.inboxControlStyler1.SetStyleSettings(this, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.Text = "Choose Image";
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lvSmall)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lvLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbBackground)).EndInit();
            this.gbBackground.ResumeLayout(false);
            this.tlpEntireDialog.ResumeLayout(false);
            this.tlpEntireDialog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbBehaviors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbAddIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbCaption)).EndInit();
            this.tlpCaption.ResumeLayout(false);
            this.tlpCaption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCaption)).EndInit();
            this.pnlCaptionPath.ResumeLayout(false);
            this.pnlCaptionPath.PerformLayout();
            this.pnlOKCancel.ResumeLayout(false);
            this.tlbNoTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lvNoTab)).EndInit();
            this.tlpBehaviors.ResumeLayout(false);
            this.tlpBehaviors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPreferredToolSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMinSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCanCollapse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFormManager1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion Windows Form Designer generated code
	}
}
