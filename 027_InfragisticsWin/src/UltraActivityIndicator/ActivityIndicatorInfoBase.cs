using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;

namespace Infragistics.Win.UltraActivityIndicator
{
    /// <summary>
    /// Base class for Info classes.
    /// </summary>
    public abstract class ActivityIndicatorInfoBase : Infragistics.Shared.DisposableObject, IActivityIndicatorInfo, ISupportAppStyling
    {
        #region Private Members

        /// <summary>
        /// Default time between frames, in milliseconds. One tenth of it, 10, is the smallest speed
        /// the setter stores.
        /// </summary>
        internal const int DEFAULTANIMATIONSPEED = 100; // Measured in milliseconds

        private AppearanceBase appearance;
        private int animationSpeed = DEFAULTANIMATIONSPEED;
        private UIElementBorderStyle borderStyle;
        private ComponentRole componentRole;
        private RightToLeft rightToLeft = RightToLeft.Inherit;
        private bool enabled;
        private UIElement element;
        private DefaultableBoolean useOsThemes = DefaultableBoolean.Default;
		// cache the resolved value
		private Nullable<DefaultableBoolean> useOsThemesResolved;
        private ActivityIndicatorViewStyle viewStyle = ActivityIndicatorViewStyle.Default;

        #endregion //Private Members	

        #region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="ActivityIndicatorInfoBase"/>.
        /// </summary>
        /// <param name="element">An element providing communication access to the <see cref="UltraActivityIndicator"/> control.</param>
        public ActivityIndicatorInfoBase( UIElement element )
        {
            if (null == element)
                throw new ArgumentException("element");

            this.element = element;

            // Right-to-left is copied from the control once, at construction. Later changes on the
            // control are not tracked here.
            if (null != this.element.Control)
                this.rightToLeft = this.element.Control.RightToLeft;
        }

        #endregion // Constructor

        #region Base Class Overrides

            #region OnDispose

        /// <summary>
        /// Releases managed resources.
        /// </summary>
        protected override void OnDispose()
        {
            // Only the references are dropped; the appearance object and the role, which is the
            // control's own (see CreateRole), are not disposed here.
            this.appearance = null;
            this.componentRole = null;
        }

            #endregion // OnDispose
    
        #endregion // Base Class Overrides
    
        #region Methods

        #region ResetAnimation

        /// <summary>
        /// Resets the animation to the first frame.
        /// </summary>
        public virtual void ResetAnimation()
        {
            this.DirtyElement();
        }

        #endregion // ResetAnimation

            #region ResolveAppearance

        /// <summary>
        /// Resolves the appearance.
        /// </summary>
        /// <param name="appearance">Appearance data.</param>
        /// <param name="requestedProps">Requested appearance properties.</param>
        public virtual void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // NOTE: There is no need to retrieve the cached RoleState based on the current status like there is for the
            // UIElement when we resolve the appearance. This is because there are only 2 properties in the roles and
            // these properties do not change based on the state thus we can use the same RoleState for all property requests.
            RoleState roleState = RoleState.Normal;

            ComponentRole role = this.ComponentRole;
			ResolutionOrderInfo resolutionOrder = ComponentRole.GetResolutionOrderInfo(role);

			// Even if the control info should not be used, we should still attempt to resolve
			// from the role.
			UIRole uiRole = role.GetRole("ActivityIndicator");
			// The sources run in this order: style before, control appearance, style after, each
			// gated by the role's resolution order. The defaults below check HasPropertyBeenSet,
			// so a value set by any of these sources wins over them.
			if (resolutionOrder.UseStyleBefore && uiRole != null)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, roleState);

			if (resolutionOrder.UseControlInfo && this.Appearance != null)
				this.Appearance.MergeData(ref appearance, ref requestedProps);

			if (resolutionOrder.UseStyleAfter && uiRole != null)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, roleState);

            // Only Standard and Aero get built-in color defaults; any other resolved style gets
            // none.
            switch (this.ViewStyleResolved)
            {
                case ActivityIndicatorViewStyle.Standard:
                if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
                {
                    // Defaults only fill gaps. Clearing the flag from requestedProps marks the
                    // property as resolved, so later resolution does not set it again.
                    if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) == false)
                    {
                        appearance.BackColor = SystemColors.Control;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
                }
                    break;
                case ActivityIndicatorViewStyle.Aero:
                    if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                    {
                        // The Aero default is an opaque light gray back color (R=G=B=201) with the
                        // system active border color for the border.
                        appearance.BackColor = Color.FromArgb(255, 201, 201, 201);
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
                    if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                    {
                        appearance.BorderColor = SystemColors.ActiveBorder;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }

                    break;
            }

            // Handle text appearance properties.
            if ((requestedProps & AppearancePropFlags.TextHAlign) == AppearancePropFlags.TextHAlign && !appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
            {
                // The text defaults apply for every view style: centered horizontally and
                // vertically, trimmed with an ellipsis.
                appearance.TextHAlign = HAlign.Center;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }

            if ((requestedProps & AppearancePropFlags.TextVAlign) == AppearancePropFlags.TextVAlign && !appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
            {
                appearance.TextVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }

            if ((requestedProps & AppearancePropFlags.TextTrimming) == AppearancePropFlags.TextTrimming && !appearance.HasPropertyBeenSet(AppearancePropFlags.TextTrimming))
            {
                appearance.TextTrimming = TextTrimming.EllipsisCharacter;
                requestedProps &= ~AppearancePropFlags.TextTrimming;
            }
        }

            #endregion // ResolveAppearance

            #region Protected Methods

            #region CreateRole

        /// <summary>
        /// Returns the <see cref="ComponentRole"/> of the control that owns the element.
        /// </summary>
        /// <returns>A <see cref="ComponentRole"/> object, or null.</returns>
        protected ComponentRole CreateRole()
        {
			// Returns the control's own role instead of creating one. Returns null when the
			// element's control does not derive from UltraControlBase.
			if (null == this.element)
				return null;

			UltraControlBase control = this.element.Control as UltraControlBase;

			if (null == control)
				return null;

			return control.ComponentRole;
		}

            #endregion // CreateRole

            #region DirtyAnimationSpeedResolved

        /// <summary>
        /// Dirties the AnimationSpeedResolved and RightToLeftResolved properties.
        /// </summary>
        protected virtual void DirtyAnimationSpeedResolved()
        {
            // do nothing, derived classes will implement this
        }

            #endregion // DirtyAnimationSpeedResolved

            #endregion

            #region Internal Members

                #region DirtyElement

        /// <summary>
        /// Dirties the element to force it to redraw.
        /// </summary>
        internal void DirtyElement()
        {
            if (null != this.element)
                this.element.DirtyChildElements();
        }

                #endregion // DirtyElement

                #region OnAppStylingChanged

        /// <summary>
        /// Notification that the app styling has changed.
        /// </summary>
        internal void OnAppStylingChanged()
        {
            // The cached theme resolution and the role's cached properties are both stale once
            // styling changes. Intervals are recomputed because the enabled state depends on
            // whether themes are in use.
            this.useOsThemesResolved = null;
            this.ComponentRole.ClearCachedPropertyValues();
            ActivityIndicatorManager.RecalculateIntervals();
        }

                #endregion // OnAppStylingChanged
    
			#endregion

		#endregion // Methods

        #region Properties

            #region Public Properties

                #region AnimationSpeed

        /// <summary>
        /// Gets or sets the value indicating the speed of the animation measured in milliseconds. The lower the value, the faster the animation will appear.
        /// </summary>
        public int AnimationSpeed
        {
            get { return this.animationSpeed; }
            set
            {
                if (this.animationSpeed != value)
                {
                    // Negative values throw. Values below 10 (DEFAULTANIMATIONSPEED / 10) are
                    // raised to 10, so setting 0 or 5 stores 10, while 250 stores 250. The change
                    // check compares the raw value with the stored one, so setting 5 again still
                    // counts as a change.
                    if (value < 0 || value > Int32.MaxValue)
                        throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_187"));

                    // Limit the animation speed to a human-eye noticeable value.
                    this.animationSpeed = Math.Max(value, (DEFAULTANIMATIONSPEED / 10));

                    // Derived resolved values are dirtied before the intervals are recalculated,
                    // so the new intervals see the new speed.
                    this.DirtyAnimationSpeedResolved();

                    ActivityIndicatorManager.RecalculateIntervals();
                }
            }
        }

                #endregion // AnimationSpeed

                #region Appearance

        /// <summary>
        /// Gets or sets the <see cref="AppearanceBase"/> object for the associated <see cref="ActivityIndicatorInfoBase"/> object.
        /// </summary>
        /// <remarks>
        /// <para class="body">You can change the appearance using the <see cref="AppearanceBase"/> object.</para>
        /// </remarks>
        public AppearanceBase Appearance
        {
            get { return this.appearance; }
            set
            {
                this.appearance = value;
            }
        }

                #endregion // Appearance

                #region BorderStyle

        /// <summary>
        /// Gets or sets the border style of the control.
        /// </summary>
        public UIElementBorderStyle BorderStyle
        {
            get { return this.borderStyle; }
            set
            {
                this.borderStyle = value;
                // Clearing the cache makes BorderStyleResolved recompute from the new value.
                this.ComponentRole.ClearCachedPropertyValues();
            }
        }

        /// <summary>
        /// With themes in use this is always None, whatever the property holds. Otherwise the value
        /// is cached until the role's cache is cleared.
        /// </summary>
        internal virtual UIElementBorderStyle BorderStyleResolved
        {
            get
            {
                // If themes are used, we don't resolve to a border style.
                if (this.IsUsingThemes)
                    return UIElementBorderStyle.None;

                object value;
                if (!this.ComponentRole.GetCachedProperty(PropertyIds.BorderStyle, out value))
                {
                    UIRole role = this.ComponentRole.GetRole(UIRoleType.ActivityIndicator);

                    // Use InsetSoft when not using Aero because all our other controls (e.g. ThemedListBox, UltraGridColumnChooser, etc.) uses InsetSoft too.
                    // Use Rounded1 when using Aero because Aero vist styles uses rounded1 too.
                    UIElementBorderStyle defaultBorderStyle = this.ViewStyleResolved == ActivityIndicatorViewStyle.Aero ? UIElementBorderStyle.Rounded1 : UIElementBorderStyle.InsetSoft;
                    // Combines the role's border style with the control's own, treating Default as
                    // unset. The fallback is Rounded1 for Aero and InsetSoft otherwise, taken from
                    // ViewStyleResolved when the value is first cached.
                    value = this.ComponentRole.CachePropertyValue(role.BorderStyle, this.borderStyle, UIElementBorderStyle.Default, defaultBorderStyle, PropertyIds.BorderStyle);
                }

                return (UIElementBorderStyle)value;
            }
        }
                #endregion // BorderStyle
    
               #region Enabled

        /// <summary>
        /// Returns or sets a value that indicates whether the control is animated.
        /// </summary>
        public bool Enabled
        {
            get { return this.enabled; }
            set
            {
                // Intervals are recalculated only on an actual change.
                if (this.enabled != value)
                {
                    this.enabled = value;
                    ActivityIndicatorManager.RecalculateIntervals();
                }
                
            }
        }

		
		#endregion // Enabled

                #region RightToLeft

        /// <summary>
        /// Returns or sets whether the animation moves from right to left.
        /// </summary>
        public virtual RightToLeft RightToLeft
        {
            get { return this.rightToLeft; }
            set 
            {
                this.rightToLeft = value;
            }
        }

                #endregion // RightToLeft

                #region UseOSThemes

        /// <summary>
        /// Gets/sets a value indicating whether the ActivityIndicator uses OSTheme styling.
        /// </summary>
        public DefaultableBoolean UseOsThemes
        {
            get { return this.useOsThemes; }
            set 
            {
                if (value != this.useOsThemes)
                {

                    this.useOsThemes = value;
                    // Dropping the cached resolution makes UseOsThemesResolved recompute on its
                    // next read.
                    this.useOsThemesResolved = null;
                    this.ComponentRole.ClearCachedPropertyValues();
                    ActivityIndicatorManager.RecalculateIntervals();
                }
            }
        }

        /// <summary>
        /// Returns the value of <see cref="UseOsThemes"/>.
        /// If <see cref="UseOsThemes"/> is default then returns the value returned from Role.UseOsThemes.
        /// If that value is also default then it retuns false.
        /// </summary>
        public bool UseOsThemesResolved
        {
            get
            {
                // Resolved once and cached until UseOsThemes or the app styling changes. Without a
                // role it resolves with the default order and a Default role value, so an unset
                // property gives false.
                if (this.useOsThemesResolved == null)
                {
                    ComponentRole role = this.ComponentRole;

                    this.useOsThemesResolved = (DefaultableBoolean)StyleUtilities.CalculateResolvedValue(role != null ? role.ResolutionOrder : ResolutionOrder.Default, (DefaultableBoolean)(role != null ? (int)role.UseOsThemes : (int)DefaultableBoolean.Default), this.useOsThemes, DefaultableBoolean.Default, DefaultableBoolean.False); 
                }

                // Only a resolved True means themes are used; Default and False both give false.
                return this.useOsThemesResolved.Value == DefaultableBoolean.True ? true : false;
            }
        }

                #endregion // UseOSThemes

                #region ViewStyle

        /// <summary>
        /// Gets or sets the value that defines the theme to use while animating.
        /// </summary>
        /// <remarks>
        /// <para class="body">Setting this value to anything other than aero render style is disabled when <see cref="ActivityIndicatorInfoBase.UseOsThemes"/> is true and <see cref="XPThemes"/> are supported and are currently active.</para>
        /// </remarks>
        public ActivityIndicatorViewStyle ViewStyle
        {
            get { return this.viewStyle; }
            set
            {
                this.viewStyle = value;
                this.ComponentRole.ClearCachedPropertyValues();
            }
        }

        internal ActivityIndicatorViewStyle ViewStyleResolved
        {
            get
            {
                // This is not cached, so every read consults the role. Without a role the raw
                // property is returned, which may still be Default.
                ActivityIndicatorViewStyle defaultViewStyle = this.viewStyle;

                ComponentRole componentRole = this.ComponentRole;

                if (null != componentRole)
                {
                    ActivityIndicatorViewStyle defaultAppThemeViewStyle;
                    // When the property is Default at every level, Aero is chosen if an
                    // application theme is active and visual styles are rendered; otherwise
                    // Standard.
                    if (XPThemes.IsAppThemeActive && Application.RenderWithVisualStyles)
                        defaultAppThemeViewStyle = ActivityIndicatorViewStyle.Aero;
                    else
                        defaultAppThemeViewStyle = ActivityIndicatorViewStyle.Standard;

					object roleViewStyle = componentRole.GetProperty("ViewStyle");
					defaultViewStyle = (ActivityIndicatorViewStyle)StyleUtilities.CalculateResolvedValue(componentRole, roleViewStyle, defaultViewStyle, ActivityIndicatorViewStyle.Default, defaultAppThemeViewStyle);
                }

                return defaultViewStyle;
            }
        }

                #endregion // ViewStyle

            #endregion

			#region Internal Properties

                #region Element

        /// <summary>
        /// Gets the UIElement parent of this object.
        /// </summary>
        internal UIElement Element
        {
            get { return this.element; }
        }

                #endregion // Element

				#region IsUsingThemes

        /// <summary>
        /// Returns whether or not Xp themes are used.
        /// </summary>
        internal bool IsUsingThemes
        {
            get
            {
                // All three conditions must hold, so the preference alone does not turn on themed
                // drawing.
                return this.UseOsThemesResolved && XPThemes.ThemesSupported && Application.RenderWithVisualStyles;
            }
        }

				#endregion // IsUsingThemes


				#region RoleName
		/// <summary>
		/// Returns the name of the role as it appears in the style library.
		/// </summary>
		protected virtual string RoleName
		{
			get { return "UltraActivityIndicator"; }
		}
				#endregion //RoleName

            #endregion // Internal Properties

		#region EnabledResolved

		/// <summary>
		/// Returns a value indicating if this control is enabled/disabled/animated.
		/// </summary>
		public virtual bool EnabledResolved
		{
			// False whenever OS themes are in use, even when Enabled is true.
			get { return this.enabled && this.animationSpeed > 0 && this.IsUsingThemes == false; }
		}

		#endregion // EnabledResolved

		#region AnimationSpeedResolved
		/// <summary>
		/// Returns the resolved animation speed.
		/// </summary>
		public virtual int AnimationSpeedResolved
		{
			// The base implementation returns the stored speed, which is already clamped; derived
			// classes can resolve it further.
			get { return this.AnimationSpeed; }
		}
		#endregion //AnimationSpeedResolved

		#region Animate
		/// <summary>
		/// Causes the activity indicator to advance its animation.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note:</b> this method only animates the indicator one frame. If you want to iterate over multiple animation frames you'll need to periodically invoke this method at your desire interval (e.g. within a user defined Timer)</para>
		/// </remarks>
		public virtual void Animate()
		{
			// This only marks the child elements dirty so they are redrawn.
			this.DirtyElement();
		}
		#endregion //Animate

        #endregion // Properties

		#region ISupportAppStyling Members

		/// <summary>
		/// Gets the ComponentRole that represents the <see cref="ActivityIndicatorInfoBase"/>.
		/// </summary>
		public ComponentRole ComponentRole
		{
			get 
			{ 
				// Created on first access. While it is still null, each access tries again.
				if (null == this.componentRole)
					this.componentRole = this.CreateRole(); 

				return this.componentRole;
			}
		}

		#endregion //ISupportAppStyling Members
	}
}
