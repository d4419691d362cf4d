using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The manager's settings that a form's designer code sets: the default settings of the panes
	/// and groups, the look of captions, buttons, splitters and unpinned tab areas, and the style
	/// library it is styled from.
	/// </summary>
	public partial class UltraDockManager
	{
		private PaneSettings defaultPaneSettings;
		private GroupSettings defaultGroupSettings;
		private bool animationEnabled = true;
		private UIElementButtonStyle captionButtonStyle = UIElementButtonStyle.Default;
		private CaptionStyle captionStyle = CaptionStyle.Default;
		private DragWindowStyle dragWindowStyle = DragWindowStyle.Default;
		private WindowStyle windowStyle = WindowStyle.Default;
		private bool showDisabledButtons = true;
		private AppearanceHolder splitterBarAppearance;
		private AppearanceHolder unpinnedTabAreaAppearance;

		/// <summary>The settings every pane takes where its own settings leave a value Default.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public PaneSettings DefaultPaneSettings
		{
			get
			{
				if ( null == this.defaultPaneSettings )
				{
					this.defaultPaneSettings = new PaneSettings();
					this.defaultPaneSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnDefaultSettingsChanged );
				}

				return this.defaultPaneSettings;
			}
		}

		/// <summary>The settings of every group of panes.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public GroupSettings DefaultGroupSettings
		{
			get
			{
				if ( null == this.defaultGroupSettings )
				{
					this.defaultGroupSettings = new GroupSettings();
					this.defaultGroupSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnDefaultSettingsChanged );
				}

				return this.defaultGroupSettings;
			}
		}

		internal bool HasDefaultPaneSettings
		{
			get { return null != this.defaultPaneSettings; }
		}

		/// <summary>Whether an unpinned pane slides out step by step (else it shows at once).</summary>
		[DefaultValue( true )]
		public bool AnimationEnabled
		{
			get { return this.animationEnabled; }
			set { this.animationEnabled = value; }
		}

		/// <summary>The button style of the captions' buttons.</summary>
		[DefaultValue( UIElementButtonStyle.Default )]
		public UIElementButtonStyle CaptionButtonStyle
		{
			get { return this.captionButtonStyle; }
			set
			{
				this.captionButtonStyle = value;
				this.OnDefaultSettingsChanged( null );
			}
		}

		/// <summary>How the captions are drawn.</summary>
		[DefaultValue( CaptionStyle.Default )]
		public CaptionStyle CaptionStyle
		{
			get { return this.captionStyle; }
			set
			{
				this.captionStyle = value;
				this.InvalidatePaneControls( true, false, true );
			}
		}

		/// <summary>How the outline of a dragged pane is shown.</summary>
		[DefaultValue( DragWindowStyle.Default )]
		public DragWindowStyle DragWindowStyle
		{
			get { return this.dragWindowStyle; }
			set { this.dragWindowStyle = value; }
		}

		/// <summary>The look of the manager's windows.</summary>
		[DefaultValue( WindowStyle.Default )]
		public WindowStyle WindowStyle
		{
			get { return this.windowStyle; }
			set
			{
				this.windowStyle = value;
				this.InvalidatePaneControls( true, false, true );
			}
		}

		/// <summary>Whether caption buttons that cannot be used now are shown (disabled) rather than left out.</summary>
		[DefaultValue( true )]
		public bool ShowDisabledButtons
		{
			get { return this.showDisabledButtons; }
			set
			{
				this.showDisabledButtons = value;
				this.OnDefaultSettingsChanged( null );
			}
		}

		/// <summary>The appearance of the splitter bars of the docked areas.</summary>
		public AppearanceBase SplitterBarAppearance
		{
			get
			{
				if ( null == this.splitterBarAppearance )
					this.splitterBarAppearance = new AppearanceHolder();

				return this.splitterBarAppearance.Appearance;
			}
			set
			{
				if ( null == this.splitterBarAppearance )
					this.splitterBarAppearance = new AppearanceHolder();

				this.splitterBarAppearance.Appearance = value;
				this.InvalidatePaneControls( true, false, true );
			}
		}

		/// <summary>The appearance of the unpinned tab areas.</summary>
		public AppearanceBase UnpinnedTabAreaAppearance
		{
			get
			{
				if ( null == this.unpinnedTabAreaAppearance )
					this.unpinnedTabAreaAppearance = new AppearanceHolder();

				return this.unpinnedTabAreaAppearance.Appearance;
			}
			set
			{
				if ( null == this.unpinnedTabAreaAppearance )
					this.unpinnedTabAreaAppearance = new AppearanceHolder();

				this.unpinnedTabAreaAppearance.Appearance = value;
				this.InvalidateUnpinnedTabAreas( true, true );
			}
		}

		/// <summary>The style library the manager's look comes from (the application's one when empty).</summary>
		[DefaultValue( "" )]
		public string StyleLibraryName
		{
			get { return null != this.ComponentRole ? this.ComponentRole.StyleLibraryName : string.Empty; }
			set
			{
				if ( null != this.ComponentRole && value != this.StyleLibraryName )
				{
					this.ComponentRole.StyleLibraryName = value;
					this.InvalidatePaneControls( true, false, true );
					this.InvalidateUnpinnedTabAreas( true, true );
				}
			}
		}

		/// <summary>The splitter bar appearance merged into the data, when one was set.</summary>
		internal void MergeSplitterBarAppearance( ref AppearanceData data, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.splitterBarAppearance && this.splitterBarAppearance.HasAppearance )
				this.splitterBarAppearance.Appearance.MergeData( ref data, ref requestedProps );
		}

		/// <summary>The unpinned tab area appearance merged into the data, when one was set.</summary>
		internal void MergeUnpinnedTabAreaAppearance( ref AppearanceData data, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.unpinnedTabAreaAppearance && this.unpinnedTabAreaAppearance.HasAppearance )
				this.unpinnedTabAreaAppearance.Appearance.MergeData( ref data, ref requestedProps );
		}

		/// <summary>A change of the default settings redraws the panes (their captions and buttons).</summary>
		private void OnDefaultSettingsChanged( PropChangeInfo propChange )
		{
			foreach ( DockableControlPane pane in this.controlPanes )
			{
				if ( null != pane.DockableWindow && pane.DockableWindow.HasControlUIElement )
					DirtyElements( pane.DockableWindow.ControlElement );
			}

			this.InvalidatePaneControls( true, false, true );
		}

		/// <summary>Marks the element and every element in it to be laid out again (the caption's buttons depend on the settings).</summary>
		internal static void DirtyElements( UIElement element )
		{
			element.DirtyChildElements( false );
			foreach ( UIElement child in element.ChildElements )
				DirtyElements( child );
		}
	}
}
