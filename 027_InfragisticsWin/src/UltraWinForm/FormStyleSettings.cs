using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Microsoft.Win32;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// The style settings of an <see cref="UltraFormManager"/>: the style and display style of
	/// the form, the appearances of its caption area, border and caption buttons, and the metrics
	/// of the caption area the top dock area draws.
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class FormStyleSettings : SubObjectBase
	{
		#region Nested types

		/// <summary>The metrics a change makes stale.</summary>
		[Flags]
		internal enum UltraFormMetricsFlags
		{
			CaptionAreaHeight = 1,
			Form = 2,
			UserPreferenceChanged = 4,
			All = CaptionAreaHeight | Form | UserPreferenceChanged,
		}

		/// <summary>
		/// The sizes of the caption area: from the system caption height and the menu font,
		/// measured again after they are dirtied.
		/// </summary>
		internal class UltraFormMetrics
		{
			internal static readonly Size ApplicationMenuButtonSize = new Size( 38, 38 );

			private readonly FormStyleSettings owner;
			private int captionAreaHeight = -1;

			internal UltraFormMetrics( FormStyleSettings owner )
			{
				this.owner = owner;
				SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler( this.OnUserPreferenceChanged );
			}

			// The caption size and fonts may have changed.
			private void OnUserPreferenceChanged( object sender, UserPreferenceChangedEventArgs e )
			{
				this.Dirty( UltraFormMetricsFlags.UserPreferenceChanged );
			}

			internal void UnhookUserPreferenceChanged()
			{
				SystemEvents.UserPreferenceChanged -= new UserPreferenceChangedEventHandler( this.OnUserPreferenceChanged );
			}

			internal void Dirty( UltraFormMetricsFlags flags )
			{
				this.captionAreaHeight = -1;
			}

			internal int CaptionAreaHeight
			{
				get
				{
					if ( this.captionAreaHeight < 0 )
					{
						UltraFormManager manager = this.owner.manager;
						Font font = null != manager ? manager.MenuFont : SystemFonts.CaptionFont;
						int textHeight = null != font ? font.Height : SystemInformation.CaptionHeight;
						this.captionAreaHeight = Math.Max( SystemInformation.CaptionHeight, Math.Max( textHeight, CaptionButtonSize.Height ) + 8 );
					}

					return this.captionAreaHeight;
				}
			}

			// The caption area is the whole form area of the top dock area.
			internal int UltraFormAreaAreaHeight
			{
				get { return this.CaptionAreaHeight; }
			}

			internal static Size CaptionButtonSize
			{
				get { return new Size( Math.Max( 16, SystemInformation.CaptionButtonSize.Width ), Math.Max( 14, SystemInformation.CaptionButtonSize.Height - 4 ) ); }
			}

			// Room for the icon and the caption buttons.
			internal int MinimumCaptionAreaWidth
			{
				get { return SystemInformation.SmallIconSize.Width + 3 * CaptionButtonSize.Width + 16; }
			}
		}

		/// <summary>What an accessible object of the form area stands for.</summary>
		internal enum UltraFormAccessibleObjectContext
		{
			CaptionArea,
			CaptionButton,
		}

		/// <summary>The accessible object of the form area (caption and borders).</summary>
		internal class UltraFormAreaAccessibleObject
		{
			private readonly AccessibleObject accessibleObject;

			internal UltraFormAreaAccessibleObject( FormStyleSettings settings )
			{
				this.accessibleObject = new NamedAccessibleObject( settings, "FormArea", AccessibleRole.Grouping );
			}

			internal AccessibleObject AccessibleObject { get { return this.accessibleObject; } }
		}

		/// <summary>The accessible object of the caption area.</summary>
		internal class UltraFormCaptionAreaAccessibleObject
		{
			private readonly AccessibleObject accessibleObject;

			internal UltraFormCaptionAreaAccessibleObject( FormStyleSettings settings )
			{
				this.accessibleObject = new NamedAccessibleObject( settings, null, AccessibleRole.TitleBar );
			}

			internal AccessibleObject AccessibleObject { get { return this.accessibleObject; } }
		}

		/// <summary>The accessible object of a caption button.</summary>
		internal class UltraFormCaptionButtonAccessibleObject
		{
			private readonly AccessibleObject accessibleObject;

			internal UltraFormCaptionButtonAccessibleObject( FormStyleSettings settings, int buttonId )
			{
				this.accessibleObject = new NamedAccessibleObject( settings, ( (SystemButtonId)buttonId ).ToString(), AccessibleRole.PushButton );
			}

			internal AccessibleObject AccessibleObject { get { return this.accessibleObject; } }
		}

		// An accessible object with a name (the form's caption when none is given) and a role.
		private class NamedAccessibleObject : AccessibleObject
		{
			private readonly FormStyleSettings settings;
			private readonly string name;
			private readonly AccessibleRole role;

			internal NamedAccessibleObject( FormStyleSettings settings, string name, AccessibleRole role )
			{
				this.settings = settings;
				this.name = name;
				this.role = role;
			}

			public override string Name
			{
				get
				{
					if ( null != this.name )
						return this.name;

					Form form = null != this.settings.manager ? this.settings.manager.Form : null;
					return null != form ? form.Text : string.Empty;
				}
				set { }
			}

			public override AccessibleRole Role
			{
				get { return this.role; }
			}
		}

		#endregion // Nested types

		#region Members

		private UltraFormManager manager;
		private UltraFormStyle style = UltraFormStyle.Default;
		private FormDisplayStyle formDisplayStyle = FormDisplayStyle.Default;
		private AppearanceHolder captionAreaAppearance;
		private AppearanceHolder captionAreaActiveAppearance;
		private AppearanceHolder formBorderAppearance;
		private AppearanceHolder maximizedMdiChildFormCaptionAreaAppearance;
		private CaptionButtonsAppearances captionButtonsAppearances;
		private CaptionButtonsAppearances defaultCaptionButtonsAppearances;
		private CaptionButtonsAppearances maximizedMdiChildFormCaptionButtonsAppearances;
		private UltraFormMetrics metrics;
		private bool styleResolvedCached;
		private UltraFormStyle styleResolved;

		#endregion // Members

		#region Constructor

		/// <summary>Creates the settings of the given manager.</summary>
		public FormStyleSettings( UltraFormManager manager )
		{
			this.manager = manager;
		}

		internal void Initialize( UltraFormManager manager )
		{
			this.manager = manager;
			this.DirtyAllMetrics();
		}

		#endregion // Constructor

		#region Style

		/// <summary>The visual style the caption and borders are drawn in.</summary>
		[DefaultValue( UltraFormStyle.Default )]
		public UltraFormStyle Style
		{
			get { return this.style; }
			set
			{
				if ( value == this.style )
					return;

				Utilities.VerifyEnumIsValid( value, "Style" );
				this.style = value;
				this.ResetCachedResolvedStyle();
				this.NotifyPropChange( FormStyleSettingsPropertyIds.Style );
			}
		}

		// Default is the Office 2007 look.
		internal UltraFormStyle StyleResolved
		{
			get
			{
				if ( !this.styleResolvedCached )
				{
					this.styleResolved = this.style == UltraFormStyle.Default ? UltraFormStyle.Office2007 : this.style;
					this.styleResolvedCached = true;
				}

				return this.styleResolved;
			}
		}

		internal void ResetCachedResolvedStyle()
		{
			this.styleResolvedCached = false;
		}

		#endregion // Style

		#region FormDisplayStyle

		/// <summary>The style of caption and border: the system's own, or rounded and drawn by the manager.</summary>
		[DefaultValue( FormDisplayStyle.Default )]
		public FormDisplayStyle FormDisplayStyle
		{
			get { return this.formDisplayStyle; }
			set
			{
				if ( value == this.formDisplayStyle )
					return;

				Utilities.VerifyEnumIsValid( value, "FormDisplayStyle" );
				this.formDisplayStyle = value;
				this.DirtyAllMetrics();
				this.NotifyPropChange( FormStyleSettingsPropertyIds.FormDisplayStyle );

				if ( null != this.manager )
					this.manager.SynchronizeFormBorderStyle( false );
			}
		}

		// Default is a rounded sizable frame; a hidden manager or one forced to the standard style
		// leaves the form's own frame.
		internal FormDisplayStyle FormDisplayStyleResolved
		{
			get
			{
				if ( null == this.manager || this.manager.forceStandardDisplayStyle || !this.manager.Visible )
					return FormDisplayStyle.Standard;

				return this.formDisplayStyle == FormDisplayStyle.Default ? FormDisplayStyle.RoundedSizable : this.formDisplayStyle;
			}
		}

		#endregion // FormDisplayStyle

		#region Appearances

		/// <summary>The appearance of the caption area.</summary>
		public AppearanceBase CaptionAreaAppearance
		{
			get { return this.GetAppearance( ref this.captionAreaAppearance, FormStyleSettingsPropertyIds.CaptionAreaAppearance ); }
			set { this.SetAppearance( ref this.captionAreaAppearance, value, FormStyleSettingsPropertyIds.CaptionAreaAppearance ); }
		}

		internal bool HasCaptionAreaAppearance { get { return HasAppearance( this.captionAreaAppearance ); } }

		/// <summary>The appearance of the caption area while the form is active.</summary>
		public AppearanceBase CaptionAreaActiveAppearance
		{
			get { return this.GetAppearance( ref this.captionAreaActiveAppearance, FormStyleSettingsPropertyIds.CaptionAreaActiveAppearance ); }
			set { this.SetAppearance( ref this.captionAreaActiveAppearance, value, FormStyleSettingsPropertyIds.CaptionAreaActiveAppearance ); }
		}

		internal bool HasCaptionAreaActiveAppearance { get { return HasAppearance( this.captionAreaActiveAppearance ); } }

		/// <summary>The appearance of the form's border.</summary>
		public AppearanceBase FormBorderAppearance
		{
			get { return this.GetAppearance( ref this.formBorderAppearance, FormStyleSettingsPropertyIds.FormBorderAppearance ); }
			set { this.SetAppearance( ref this.formBorderAppearance, value, FormStyleSettingsPropertyIds.FormBorderAppearance ); }
		}

		internal bool HasFormBorderAppearance { get { return HasAppearance( this.formBorderAppearance ); } }

		/// <summary>The appearance of the caption area of a maximized MDI child merged into this form.</summary>
		public AppearanceBase MaximizedMdiChildFormCaptionAreaAppearance
		{
			get { return this.GetAppearance( ref this.maximizedMdiChildFormCaptionAreaAppearance, FormStyleSettingsPropertyIds.CaptionAreaAppearance ); }
			set { this.SetAppearance( ref this.maximizedMdiChildFormCaptionAreaAppearance, value, FormStyleSettingsPropertyIds.CaptionAreaAppearance ); }
		}

		internal bool HasMaximizedMdiChildFormCaptionAreaAppearance { get { return HasAppearance( this.maximizedMdiChildFormCaptionAreaAppearance ); } }

		/// <summary>The appearances of the caption buttons.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public CaptionButtonsAppearances CaptionButtonsAppearances
		{
			get { return this.GetButtons( ref this.captionButtonsAppearances ); }
		}

		internal bool HasCaptionButtonsAppearances { get { return null != this.captionButtonsAppearances; } }

		/// <summary>The appearances all caption buttons start from.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public CaptionButtonsAppearances DefaultCaptionButtonsAppearances
		{
			get { return this.GetButtons( ref this.defaultCaptionButtonsAppearances ); }
		}

		internal bool HasDefaultCaptionButtonsAppearances { get { return null != this.defaultCaptionButtonsAppearances; } }

		/// <summary>The appearances of the caption buttons of a maximized MDI child.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public CaptionButtonsAppearances MaximizedMdiChildFormCaptionButtonsAppearances
		{
			get { return this.GetButtons( ref this.maximizedMdiChildFormCaptionButtonsAppearances ); }
		}

		internal bool HasMaximizedMdiChildFormCaptionButtonsAppearances { get { return null != this.maximizedMdiChildFormCaptionButtonsAppearances; } }

		private static bool HasAppearance( AppearanceHolder holder )
		{
			return null != holder && holder.HasAppearance;
		}

		private AppearanceBase GetAppearance( ref AppearanceHolder holder, FormStyleSettingsPropertyIds propId )
		{
			if ( null == holder )
				holder = this.CreateHolder( propId );

			return holder.Appearance;
		}

		private void SetAppearance( ref AppearanceHolder holder, AppearanceBase value, FormStyleSettingsPropertyIds propId )
		{
			if ( null == holder )
				holder = this.CreateHolder( propId );

			holder.Appearance = value;
			this.NotifyPropChange( propId );
		}

		private AppearanceHolder CreateHolder( FormStyleSettingsPropertyIds propId )
		{
			AppearanceHolder holder = new AppearanceHolder();
			holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			return holder;
		}

		private CaptionButtonsAppearances GetButtons( ref CaptionButtonsAppearances buttons )
		{
			if ( null == buttons )
			{
				buttons = new CaptionButtonsAppearances();
				buttons.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			return buttons;
		}

		/// <summary>A change of an appearance is passed on as a change of the settings.</summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.DirtyUltraFormCaptionAreaElement();
			this.NotifyPropChange( FormStyleSettingsPropertyIds.CaptionAreaAppearance, propChange );
		}

		#endregion // Appearances

		#region Glass

		// Glass needs desktop composition.
		internal bool IsGlassSupportedResolved
		{
			get { return NativeWindowMethods.IsDWMCompositionEnabled; }
		}

		// The caption is drawn on glass only for a ribbon caption where glass is supported.
		internal bool HasGlassArea
		{
			get { return this.IsGlassSupportedResolved && FormManagerUtilities.ShouldFormManagerRenderCustomGlassArea( this.FormDisplayStyleResolved ); }
		}

		#endregion // Glass

		#region Metrics and caption area

		internal UltraFormMetrics Metrics
		{
			get
			{
				if ( null == this.metrics )
					this.metrics = new UltraFormMetrics( this );

				return this.metrics;
			}
		}

		// The dock area that shows the caption.
		internal UltraFormDockArea CaptionContainer
		{
			get { return null != this.manager ? this.manager.GetValidDockArea( DockedPosition.Top ) : null; }
		}

		internal AccessibleObject AccessibilityObject
		{
			get { return new UltraFormCaptionAreaAccessibleObject( this ).AccessibleObject; }
		}

		internal void DirtyAllMetrics()
		{
			this.Metrics.Dirty( UltraFormMetricsFlags.All );
		}

		internal void DirtyCaptionArea()
		{
			this.Metrics.Dirty( UltraFormMetricsFlags.CaptionAreaHeight );
		}

		// The caption area is redrawn with the new text, state or appearance.
		internal void DirtyUltraFormCaptionAreaElement()
		{
			UltraFormDockArea container = this.CaptionContainer;
			if ( null == container )
				return;

			UIElement element = ( (IUltraControlElement)container ).MainUIElement;
			if ( null != element )
				element.DirtyChildElements( true );
		}

		internal void OnCaptionContainerResized()
		{
			this.DirtyUltraFormCaptionAreaElement();
		}

		internal void OnFormCaptionChanged()
		{
			this.DirtyUltraFormCaptionAreaElement();
		}

		internal void OnFormWindowStateChanged()
		{
			this.DirtyAllMetrics();
			this.DirtyUltraFormCaptionAreaElement();
		}

		internal void OnMdiChildMaximizedStateChanged()
		{
			this.DirtyUltraFormCaptionAreaElement();
		}

		// A maximized MDI child's caption is merged into this form's caption area.
		internal void MergeMdiChild()
		{
			this.DirtyAllMetrics();
			this.DirtyUltraFormCaptionAreaElement();
		}

		internal void ProcessManagerPropertyChange( PropChangeInfo changeInfo )
		{
			if ( changeInfo.PropId is UltraControlPropIds || changeInfo.PropId is UltraFormManagerPropertyIds )
				this.ResetCachedResolvedStyle();
		}

		#endregion // Metrics and caption area

		#region Serialization

		internal new bool ShouldSerialize()
		{
			return this.style != UltraFormStyle.Default
				|| this.formDisplayStyle != FormDisplayStyle.Default
				|| this.HasCaptionAreaAppearance
				|| this.HasCaptionAreaActiveAppearance
				|| this.HasFormBorderAppearance
				|| this.HasMaximizedMdiChildFormCaptionAreaAppearance
				|| this.HasCaptionButtonsAppearances;
		}

		#endregion // Serialization
	}

	/// <summary>
	/// Holds one appearance of the settings and tells its owner when it changes.
	/// </summary>
	internal class AppearanceHolder : SubObjectBase
	{
		private AppearanceBase appearance;

		internal bool HasAppearance { get { return null != this.appearance; } }

		internal AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearance )
					this.Appearance = new Appearance();

				return this.appearance;
			}
			set
			{
				if ( value == this.appearance )
					return;

				if ( null != this.appearance )
					this.appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.appearance = value;

				if ( null != this.appearance )
					this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( UltraFormManagerPropertyIds.Appearances, propChange );
		}
	}

	/// <summary>
	/// The appearances of a caption button: normal, under the mouse and pressed.
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class CaptionButtonAppearances : SubObjectBase
	{
		private readonly AppearanceHolder appearance = new AppearanceHolder();
		private readonly AppearanceHolder hotTrackAppearance = new AppearanceHolder();
		private readonly AppearanceHolder pressedAppearance = new AppearanceHolder();

		internal CaptionButtonAppearances()
		{
			this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.hotTrackAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.pressedAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		/// <summary>The appearance of the button.</summary>
		public AppearanceBase Appearance
		{
			get { return this.appearance.Appearance; }
			set { this.appearance.Appearance = value; this.NotifyPropChange( UltraFormManagerPropertyIds.Appearances ); }
		}

		/// <summary>The appearance of the button under the mouse.</summary>
		public AppearanceBase HotTrackAppearance
		{
			get { return this.hotTrackAppearance.Appearance; }
			set { this.hotTrackAppearance.Appearance = value; this.NotifyPropChange( UltraFormManagerPropertyIds.Appearances ); }
		}

		/// <summary>The appearance of the pressed button.</summary>
		public AppearanceBase PressedAppearance
		{
			get { return this.pressedAppearance.Appearance; }
			set { this.pressedAppearance.Appearance = value; this.NotifyPropChange( UltraFormManagerPropertyIds.Appearances ); }
		}

		// Merges the appearance of the phase: hot tracked, pressed, or the plain one.
		internal void Resolve( UltraFormManager.AppearanceResolutionPhase phase, ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps )
		{
			AppearanceHolder holder;
			switch ( phase )
			{
				case UltraFormManager.AppearanceResolutionPhase.HotTrack:
					holder = this.hotTrackAppearance;
					break;
				case UltraFormManager.AppearanceResolutionPhase.Pressed:
					holder = this.pressedAppearance;
					break;
				case UltraFormManager.AppearanceResolutionPhase.Tool:
					holder = this.appearance;
					break;
				default:
					return;
			}

			if ( holder.HasAppearance )
				holder.Appearance.MergeData( ref appearanceData, ref requestedProps );
		}

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( UltraFormManagerPropertyIds.Appearances, propChange );
		}
	}

	/// <summary>
	/// The appearances of the caption buttons of a form.
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class CaptionButtonsAppearances : SubObjectBase
	{
		private CaptionButtonAppearances closeButtonAppearances;

		internal CaptionButtonsAppearances()
		{
		}

		/// <summary>The appearances of the close button.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public CaptionButtonAppearances CloseButtonAppearances
		{
			get
			{
				if ( null == this.closeButtonAppearances )
				{
					this.closeButtonAppearances = new CaptionButtonAppearances();
					this.closeButtonAppearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.closeButtonAppearances;
			}
		}

		// Only the close button has appearances of its own here.
		internal void ResolveCaptionButtonAppearance( SystemButtonId buttonId, UltraFormManager.AppearanceResolutionPhase phase, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( buttonId == SystemButtonId.Close && null != this.closeButtonAppearances )
				this.closeButtonAppearances.Resolve( phase, ref appearance, ref requestedProps );
		}

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( UltraFormManagerPropertyIds.Appearances, propChange );
		}
	}
}
