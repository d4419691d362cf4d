using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Settings of a pane.
	/// </summary>
	public class PaneSettings : SubObjectBase
	{
		private DefaultableBoolean showCaption = DefaultableBoolean.Default;
		private DefaultableBoolean allowClose = DefaultableBoolean.Default;
		private DefaultableBoolean allowDockLeft = DefaultableBoolean.Default;
		private DefaultableBoolean allowDockRight = DefaultableBoolean.Default;
		private DefaultableBoolean canDisplayAsMdiChild = DefaultableBoolean.Default;
		private AppearanceHolder appearance;
		private AppearanceHolder activeCaptionAppearance;
		private AppearanceHolder captionAppearance;
		private AppearanceHolder paneAppearance;
		private AppearanceHolder tabAppearance;

		/// <summary>Whether the pane shows its caption; by default it does.</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean ShowCaption
		{
			get { return this.showCaption; }
			set
			{
				if ( value == this.showCaption )
					return;

				this.showCaption = value;
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		/// <summary>Whether the pane's caption has a close button; by default it has.</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean AllowClose
		{
			get { return this.allowClose; }
			set
			{
				if ( value == this.allowClose )
					return;

				this.allowClose = value;
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		/// <summary>Whether the pane may be docked at the left of the host; by default it may.</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean AllowDockLeft
		{
			get { return this.allowDockLeft; }
			set { this.allowDockLeft = value; }
		}

		/// <summary>Whether the pane may be docked at the right of the host; by default it may.</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean AllowDockRight
		{
			get { return this.allowDockRight; }
			set { this.allowDockRight = value; }
		}

		/// <summary>Whether the pane may be shown as a child of an MDI host; panes here are only docked or floating.</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean CanDisplayAsMdiChild
		{
			get { return this.canDisplayAsMdiChild; }
			set { this.canDisplayAsMdiChild = value; }
		}

		/// <summary>The appearance of the pane's caption and tabs (their font and colours) under the more particular ones.</summary>
		public AppearanceBase Appearance
		{
			get { return GetAppearance( ref this.appearance ); }
			set { SetAppearance( ref this.appearance, value ); }
		}

		/// <summary>The appearance of the caption of the active pane.</summary>
		public AppearanceBase ActiveCaptionAppearance
		{
			get { return GetAppearance( ref this.activeCaptionAppearance ); }
			set { SetAppearance( ref this.activeCaptionAppearance, value ); }
		}

		/// <summary>The appearance of the pane's caption.</summary>
		public AppearanceBase CaptionAppearance
		{
			get { return GetAppearance( ref this.captionAppearance ); }
			set { SetAppearance( ref this.captionAppearance, value ); }
		}

		/// <summary>The appearance of the pane's window around its control.</summary>
		public AppearanceBase PaneAppearance
		{
			get { return GetAppearance( ref this.paneAppearance ); }
			set { SetAppearance( ref this.paneAppearance, value ); }
		}

		/// <summary>The appearance of the pane's tab.</summary>
		public AppearanceBase TabAppearance
		{
			get { return GetAppearance( ref this.tabAppearance ); }
			set { SetAppearance( ref this.tabAppearance, value ); }
		}

		/// <summary>Merges the caption appearances set here into the data: the active caption's first for the active pane.</summary>
		internal void MergeCaptionAppearance( bool active, ref AppearanceData data, ref AppearancePropFlags requestedProps )
		{
			if ( active && null != this.activeCaptionAppearance && this.activeCaptionAppearance.HasAppearance )
				this.activeCaptionAppearance.Appearance.MergeData( ref data, ref requestedProps );

			if ( null != this.captionAppearance && this.captionAppearance.HasAppearance )
				this.captionAppearance.Appearance.MergeData( ref data, ref requestedProps );

			if ( null != this.appearance && this.appearance.HasAppearance )
				this.appearance.Appearance.MergeData( ref data, ref requestedProps );
		}

		/// <summary>Merges the pane appearance set here into the data.</summary>
		internal void MergePaneAppearance( ref AppearanceData data, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.paneAppearance && this.paneAppearance.HasAppearance )
				this.paneAppearance.Appearance.MergeData( ref data, ref requestedProps );
		}

		private AppearanceBase GetAppearance( ref AppearanceHolder holder )
		{
			if ( null == holder )
				holder = new AppearanceHolder();

			return holder.Appearance;
		}

		private void SetAppearance( ref AppearanceHolder holder, AppearanceBase value )
		{
			if ( null == holder )
				holder = new AppearanceHolder();

			holder.Appearance = value;
			this.NotifyPropChange( PropertyIds.Appearance );
		}
	}
}
