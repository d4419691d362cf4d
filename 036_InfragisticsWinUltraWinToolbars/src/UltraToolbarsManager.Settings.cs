using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The manager's own look: its base appearance, the settings of its toolbars and menus
	/// (appearances the tools and menus draw with), the style they draw in, the menus' shadows
	/// and the style library of its app styling.
	/// </summary>
	public partial class UltraToolbarsManager
	{
		private AppearanceHolder appearanceHolder;
		private ToolbarSettings toolbarSettings;
		private MenuSettings menuSettings;
		private DefaultableBoolean showMenuShadows = DefaultableBoolean.Default;
		private ToolbarStyle style = ToolbarStyle.Default;

		/// <summary>The base look of the dock areas, toolbars and menus (what the other appearances leave unset).</summary>
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.appearanceHolder, this );
				return this.appearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.appearanceHolder, this );
				this.appearanceHolder.Appearance = value;
				this.InvalidateControls();
			}
		}

		/// <summary>Whether an Appearance was set.</summary>
		[Browsable( false )]
		public bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>The manager's Appearance merged into the data, when one was set.</summary>
		internal void MergeAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.HasAppearance )
				this.appearanceHolder.Appearance.MergeData( ref appearance, ref requestedProps );
		}

		/// <summary>The settings every toolbar takes where its own Settings leave a value unset.</summary>
		public ToolbarSettings ToolbarSettings
		{
			get
			{
				if ( null == this.toolbarSettings )
					this.toolbarSettings = new ToolbarSettings( this.SubObjectPropChangeHandler );

				return this.toolbarSettings;
			}
		}

		/// <summary>The settings of the menus the manager drops down.</summary>
		public MenuSettings MenuSettings
		{
			get
			{
				if ( null == this.menuSettings )
					this.menuSettings = new MenuSettings( this.SubObjectPropChangeHandler );

				return this.menuSettings;
			}
		}

		/// <summary>Whether the menus cast a shadow (Default: they do).</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean ShowMenuShadows
		{
			get { return this.showMenuShadows; }
			set
			{
				Utilities.VerifyEnumIsValid( value, "ShowMenuShadows" );
				this.showMenuShadows = value;
			}
		}

		/// <summary>The style the toolbars and menus draw in.</summary>
		[DefaultValue( ToolbarStyle.Default )]
		public ToolbarStyle Style
		{
			get { return this.style; }
			set
			{
				if ( value == this.style )
					return;

				Utilities.VerifyEnumIsValid( value, "Style" );
				this.style = value;
				this.DirtyToolbars();
				this.InvalidateControls();
			}
		}

		/// <summary>The style drawn: Style, or Standard when it is Default.</summary>
		[Browsable( false )]
		public ToolbarStyle StyleResolved
		{
			get { return this.style == ToolbarStyle.Default ? ToolbarStyle.Standard : this.style; }
		}

		/// <summary>Whether the style draws its tools and menus flat (all but Standard and Office2000, which draw 3D edges).</summary>
		internal bool IsFlatStyle
		{
			get
			{
				ToolbarStyle resolved = this.StyleResolved;
				return resolved != ToolbarStyle.Standard && resolved != ToolbarStyle.Office2000;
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
					this.DirtyToolbars();
					this.InvalidateControls();
				}
			}
		}

		/// <summary>
		/// The appearance of a tool on a toolbar: the pressed (or hot-tracked) appearance of the
		/// toolbar's settings, then the manager's; an edit tool's edit appearance; then the
		/// manager's Appearance.
		/// </summary>
		internal void ResolveToolAppearance( UltraToolbar toolbar, ToolBase tool, bool pressed, bool hotTracked, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ToolbarSettings own = null != toolbar ? toolbar.Settings : null;
			if ( pressed )
			{
				if ( null != own )
					own.MergePressedAppearance( ref appearance, ref requestedProps );
				this.ToolbarSettings.MergePressedAppearance( ref appearance, ref requestedProps );
			}
			else if ( hotTracked )
			{
				if ( null != own )
					own.MergeHotTrackAppearance( ref appearance, ref requestedProps );
				this.ToolbarSettings.MergeHotTrackAppearance( ref appearance, ref requestedProps );
			}

			if ( tool is TextBoxTool || tool is ComboBoxTool || tool is MaskedEditTool )
			{
				if ( null != own )
					own.MergeEditAppearance( ref appearance, ref requestedProps );
				this.ToolbarSettings.MergeEditAppearance( ref appearance, ref requestedProps );
			}
		}

		/// <summary>
		/// Gives a menu about to drop down (and its sub-menus as they open) the manager's look: the menu
		/// appearance's colours, hot-tracked items and icon area in a flat style, the 3D system
		/// look in Standard and Office2000, and a shadow unless ShowMenuShadows is False.
		/// </summary>
		internal void InitializeMenu( ToolStripDropDown menu )
		{
			AppearanceData data = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;
			this.MenuSettings.MergeAppearance( ref data, ref flags );
			this.MergeAppearance( ref data, ref flags );

			menu.DropShadowEnabled = this.showMenuShadows != DefaultableBoolean.False;
			menu.Renderer = this.IsFlatStyle
				? (ToolStripRenderer)new MenuRenderer( this.MenuSettings )
				: new ToolStripSystemRenderer();
			if ( 0 == ( flags & AppearancePropFlags.BackColor ) && !data.BackColor.IsEmpty )
				menu.BackColor = data.BackColor;
			if ( 0 == ( flags & AppearancePropFlags.ForeColor ) && !data.ForeColor.IsEmpty )
				menu.ForeColor = data.ForeColor;

			foreach ( ToolStripItem item in menu.Items )
			{
				ToolStripMenuItem menuItem = item as ToolStripMenuItem;
				if ( null != menuItem && menuItem.HasDropDownItems )
					menuItem.DropDownOpening += this.OnSubMenuOpening;
			}
		}

		private void OnSubMenuOpening( object sender, EventArgs e )
		{
			ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
			menuItem.DropDownOpening -= this.OnSubMenuOpening;
			this.InitializeMenu( menuItem.DropDown );
		}

		/// <summary>Draws a flat-style menu with the menu settings' hot-track and icon area appearances.</summary>
		private class MenuRenderer : ToolStripProfessionalRenderer
		{
			private readonly MenuSettings settings;

			internal MenuRenderer( MenuSettings settings ) : base( new MenuColorTable( settings ) )
			{
				this.settings = settings;
			}

			protected override void OnRenderItemText( ToolStripItemTextRenderEventArgs e )
			{
				if ( e.Item.Selected && e.Item.Enabled )
				{
					Color foreColor = this.settings.GetColor( this.settings.HasHotTrackAppearance ? this.settings.HotTrackAppearance : null, AppearancePropFlags.ForeColor );
					if ( !foreColor.IsEmpty )
						e.TextColor = foreColor;
				}

				base.OnRenderItemText( e );
			}
		}

		/// <summary>The menu colours: the hot-track appearance for a selected item, the icon area appearance for the image margin.</summary>
		private class MenuColorTable : ProfessionalColorTable
		{
			private readonly MenuSettings settings;

			internal MenuColorTable( MenuSettings settings )
			{
				this.settings = settings;
			}

			private Color HotTrack( AppearancePropFlags prop, Color fallback )
			{
				Color color = this.settings.GetColor( this.settings.HasHotTrackAppearance ? this.settings.HotTrackAppearance : null, prop );
				return color.IsEmpty ? fallback : color;
			}

			private Color IconArea( AppearancePropFlags prop, Color fallback )
			{
				Color color = this.settings.GetColor( this.settings.HasIconAreaAppearance ? this.settings.IconAreaAppearance : null, prop );
				return color.IsEmpty ? fallback : color;
			}

			public override Color MenuItemSelected { get { return this.HotTrack( AppearancePropFlags.BackColor, base.MenuItemSelected ); } }
			public override Color MenuItemSelectedGradientBegin { get { return this.HotTrack( AppearancePropFlags.BackColor, base.MenuItemSelectedGradientBegin ); } }
			public override Color MenuItemSelectedGradientEnd { get { return this.HotTrack( AppearancePropFlags.BackColor, base.MenuItemSelectedGradientEnd ); } }
			public override Color MenuItemBorder { get { return this.HotTrack( AppearancePropFlags.BorderColor, base.MenuItemBorder ); } }
			public override Color ImageMarginGradientBegin { get { return this.IconArea( AppearancePropFlags.BackColor, base.ImageMarginGradientBegin ); } }
			public override Color ImageMarginGradientMiddle { get { return this.IconArea( AppearancePropFlags.BackColor, base.ImageMarginGradientMiddle ); } }
			public override Color ImageMarginGradientEnd { get { return this.IconArea( AppearancePropFlags.BackColor2, this.IconArea( AppearancePropFlags.BackColor, base.ImageMarginGradientEnd ) ); } }

			public override Color MenuBorder
			{
				get
				{
					Color color = this.settings.GetColor( this.settings.HasAppearance ? this.settings.Appearance : null, AppearancePropFlags.BorderColor );
					return color.IsEmpty ? base.MenuBorder : color;
				}
			}

			public override Color ToolStripDropDownBackground
			{
				get
				{
					Color color = this.settings.GetColor( this.settings.HasAppearance ? this.settings.Appearance : null, AppearancePropFlags.BackColor );
					return color.IsEmpty ? base.ToolStripDropDownBackground : color;
				}
			}
		}
	}

	/// <summary>The settings of the manager's menus: their appearance, a hot-tracked item's and the icon area's.</summary>
	public class MenuSettings
	{
		private readonly SubObjectPropChangeEventHandler changed;
		private AppearanceHolder appearance;
		private AppearanceHolder hotTrackAppearance;
		private AppearanceHolder iconAreaAppearance;

		internal MenuSettings( SubObjectPropChangeEventHandler changed )
		{
			this.changed = changed;
		}

		/// <summary>The look of the menus.</summary>
		public AppearanceBase Appearance
		{
			get { return ToolbarSettings.Holder( ref this.appearance, this.changed ).Appearance; }
			set { ToolbarSettings.Holder( ref this.appearance, this.changed ).Appearance = value; }
		}

		/// <summary>The look of the item under the mouse.</summary>
		public AppearanceBase HotTrackAppearance
		{
			get { return ToolbarSettings.Holder( ref this.hotTrackAppearance, this.changed ).Appearance; }
			set { ToolbarSettings.Holder( ref this.hotTrackAppearance, this.changed ).Appearance = value; }
		}

		/// <summary>The look of the area beside the items where their images show.</summary>
		public AppearanceBase IconAreaAppearance
		{
			get { return ToolbarSettings.Holder( ref this.iconAreaAppearance, this.changed ).Appearance; }
			set { ToolbarSettings.Holder( ref this.iconAreaAppearance, this.changed ).Appearance = value; }
		}

		internal bool HasAppearance { get { return null != this.appearance && this.appearance.HasAppearance; } }
		internal bool HasHotTrackAppearance { get { return null != this.hotTrackAppearance && this.hotTrackAppearance.HasAppearance; } }
		internal bool HasIconAreaAppearance { get { return null != this.iconAreaAppearance && this.iconAreaAppearance.HasAppearance; } }

		internal void MergeAppearance( ref AppearanceData data, ref AppearancePropFlags requestedProps )
		{
			if ( this.HasAppearance )
				this.appearance.Appearance.MergeData( ref data, ref requestedProps );
		}

		/// <summary>The colour the appearance sets for the property (BackColor, BackColor2, ForeColor or BorderColor), or Empty.</summary>
		internal Color GetColor( AppearanceBase source, AppearancePropFlags prop )
		{
			if ( null == source )
				return Color.Empty;

			AppearanceData data = new AppearanceData();
			AppearancePropFlags flags = prop;
			source.MergeData( ref data, ref flags );
			if ( 0 != ( flags & prop ) )
				return Color.Empty;

			switch ( prop )
			{
				case AppearancePropFlags.BackColor: return data.BackColor;
				case AppearancePropFlags.BackColor2: return data.BackColor2;
				case AppearancePropFlags.ForeColor: return data.ForeColor;
				case AppearancePropFlags.BorderColor: return data.BorderColor;
			}

			return Color.Empty;
		}
	}

	public partial class ToolbarSettings
	{
		private readonly SubObjectPropChangeEventHandler changed;
		private AppearanceHolder editAppearance;
		private AppearanceHolder hotTrackAppearance;
		private AppearanceHolder pressedAppearance;

		/// <summary>Settings of a toolbar, its own (their changes show when it is next drawn).</summary>
		public ToolbarSettings()
		{
		}

		/// <summary>The manager's settings: a change of an appearance redraws the toolbars.</summary>
		internal ToolbarSettings( SubObjectPropChangeEventHandler changed )
		{
			this.changed = changed;
		}

		/// <summary>The look of an edit tool (text box, combo, masked edit).</summary>
		public AppearanceBase EditAppearance
		{
			get { return Holder( ref this.editAppearance, this.changed ).Appearance; }
			set { this.SetAppearance( ref this.editAppearance, value ); }
		}

		/// <summary>The look of the tool under the mouse.</summary>
		public AppearanceBase HotTrackAppearance
		{
			get { return Holder( ref this.hotTrackAppearance, this.changed ).Appearance; }
			set { this.SetAppearance( ref this.hotTrackAppearance, value ); }
		}

		/// <summary>The look of a pressed (or checked) tool.</summary>
		public AppearanceBase PressedAppearance
		{
			get { return Holder( ref this.pressedAppearance, this.changed ).Appearance; }
			set { this.SetAppearance( ref this.pressedAppearance, value ); }
		}

		internal void MergeEditAppearance( ref AppearanceData data, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.editAppearance && this.editAppearance.HasAppearance )
				this.editAppearance.Appearance.MergeData( ref data, ref requestedProps );
		}

		internal void MergeHotTrackAppearance( ref AppearanceData data, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.hotTrackAppearance && this.hotTrackAppearance.HasAppearance )
				this.hotTrackAppearance.Appearance.MergeData( ref data, ref requestedProps );
		}

		internal void MergePressedAppearance( ref AppearanceData data, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.pressedAppearance && this.pressedAppearance.HasAppearance )
				this.pressedAppearance.Appearance.MergeData( ref data, ref requestedProps );
		}

		private void SetAppearance( ref AppearanceHolder holder, AppearanceBase value )
		{
			Holder( ref holder, this.changed ).Appearance = value;
			if ( null != this.changed )
				this.changed( null );
		}

		/// <summary>The holder, made on first use and hooked to the owner's change handler.</summary>
		internal static AppearanceHolder Holder( ref AppearanceHolder holder, SubObjectPropChangeEventHandler changed )
		{
			if ( null == holder )
			{
				holder = new AppearanceHolder();
				if ( null != changed )
					holder.SubObjectPropChanged += changed;
			}

			return holder;
		}
	}
}
