#region Using directives

using System;
using CultureInfo = System.Globalization.CultureInfo;
using Hashtable = System.Collections.Hashtable;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Text;

#endregion // Using directives

namespace Infragistics.Win.UltraActivityIndicator
{
    #region ActivityIndicatorManager Class

	///<summary>
	/// A singleton class that handles all of the ActivityIndicators animation processing.
	///</summary>
    public sealed class ActivityIndicatorManager
    {
        #region Nested type: ActivityIndicatorItem

		/// <summary>
		/// A helper class that the ActivityIndicatorManager uses to track the state of each registered IActivityIndicatorInfo.
        /// <para>Since the ActivityIndicatorManager is a singleton we need to keep track of the state of each of the IActivityIndicatorInfo's.
        /// For instance we need to know when each was last animated so we can determine if it is time to animate it again.</para>
		/// </summary>
		private class ActivityIndicatorItem
        {
			#region Member Variables

			private IActivityIndicatorInfo	activityIndicatorInfo;
            private double lastAnimateTimeInMilliseconds;
            #endregion  // Member Variables

			#region Constructor

			/// <summary>
			/// Constructor for the ActivityIndicatorItem class
			/// </summary>
			/// <param name="info">The ActivityIndicatorInfo to be tracked.</param>
			public ActivityIndicatorItem(IActivityIndicatorInfo info)
			{
				if (info == null)
					throw new ArgumentException("info");

				this.activityIndicatorInfo = info;

				// Force an initial animation
				this.Animate(false);
			}

			#endregion Constructor

			#region Properties

			/// <summary>
			/// Returns the associated ActivityIndicatorInfoBase
			/// </summary>
			/// <value>The associated ActivityIndicatorInfoBase</value>
            public IActivityIndicatorInfo ActivityIndicatorInfo { get { return this.activityIndicatorInfo; } }


            internal bool HasIntervalElapsed
            {
                get
                {
                    double currentTimeInMilliseconds = ActivityIndicatorItem.ConvertDateTimeToMilliseconds(DateTime.Now);
                    // Animation is due only once strictly more than AnimationSpeedResolved
                    // milliseconds have passed since the last Animate. With a speed of 50 and a
                    // last animation at 1000 ms, a tick at 1050 ms skips the item and one at 1051
                    // ms animates it.
                    return this.lastAnimateTimeInMilliseconds + this.activityIndicatorInfo.AnimationSpeedResolved < currentTimeInMilliseconds;
                }
            }

            #endregion // Properties

            internal void Animate(bool fireAnimate)
            {
                // Only fire Animate if specified.  This is done since we need to
                // prime the pump for new items.  This prevents new items added
                // from not showing up until the next tick event.
                if (fireAnimate)
                    this.activityIndicatorInfo.Animate();

                // The timestamp is taken even when the info's Animate is not fired. The
                // constructor relies on this so that a new item starts its interval from the
                // moment it was registered.
                this.lastAnimateTimeInMilliseconds = ActivityIndicatorItem.ConvertDateTimeToMilliseconds(DateTime.Now);
            }

            /// <summary>
            /// Converts the tick count since DateTime.MinValue into milliseconds. Only the
            /// difference between two readings matters, so the large absolute value is harmless.
            /// </summary>
            private static double ConvertDateTimeToMilliseconds(DateTime dateTime)
            {
                System.TimeSpan timeSpan = new TimeSpan(dateTime.Ticks);
                return timeSpan.TotalMilliseconds;
            }
		}
				
		#endregion Nested type: ActivityIndicatorItem

		#region Member Variables

        /// <summary>
        /// ThreadStatic gives every UI thread its own registry and timer, so a timer only animates
        /// indicators created on its own thread.
        /// </summary>
        [ThreadStatic]
        private static Dictionary<IActivityIndicatorInfo, ActivityIndicatorItem> indicatorList; 
        [ThreadStatic]
        private static Timer timer;

        // This should not be static - each thread has its own Dictionary<IActivityIndicatorInfo, ActivityIndicatorItem> and an EventHandler cannot
        // be attached to more than one thread.
        [ThreadStatic]
        private static EventHandler timerTickEventHandler;

        // Cannot store this in a static variable because an EventHandler cannot be attached to more than one thread.
        private static EventHandler TimerTickEventHandler
        {
            get
            {
                // This is created lazily per thread, so the same delegate instance is attached in
                // RecalculateIntervals and detached in UnRegister on that thread.
                if (timerTickEventHandler == null)
                    timerTickEventHandler = new EventHandler(OnTimerTick);
                return timerTickEventHandler;
            }
        }

        internal const int MINIMUMANIMATIONSPEED = 10;

        internal const int MAXIMUMANIMATIONSPEED = Int32.MaxValue;

        #endregion //Member Variables

		#region Methods

		#region IndicatorManager capabilities

		///<summary>
		/// Registers the IActivityIndicatorInfo with the IndicatorManager
		///</summary>
		///<param name="activityIndicator">The implementing Activity Indicator</param>
		public static void Register(IActivityIndicatorInfo activityIndicator)
		{
            // The dictionary is created on the first Register on each thread. Registering the same
            // info twice is ignored.
            if (ActivityIndicatorManager.indicatorList == null)
            {
                ActivityIndicatorManager.indicatorList = new Dictionary<IActivityIndicatorInfo, ActivityIndicatorItem>();
            }
            else
            {
                if (ActivityIndicatorManager.indicatorList.ContainsKey(activityIndicator))
                    return;
            }

            ActivityIndicatorManager.indicatorList.Add(activityIndicator, new ActivityIndicatorManager.ActivityIndicatorItem(activityIndicator));

            // Only an enabled indicator can change the set of speeds, so a disabled one skips the
            // recalculation.
            if (activityIndicator.EnabledResolved)
                ActivityIndicatorManager.RecalculateIntervals();
		}

		///<summary>
		/// Unregisters the IActivityIndicatorInfo with the IndicatorManager
		///</summary>
		///<param name="activityIndicator">The implementing Activity Indicator</param>
		public static void UnRegister(IActivityIndicatorInfo activityIndicator)
        {
            if (ActivityIndicatorManager.indicatorList == null)
                return;

            if (!ActivityIndicatorManager.indicatorList.ContainsKey(activityIndicator))
                return;

            ActivityIndicatorManager.indicatorList.Remove(activityIndicator);
            // A disabled indicator's removal cannot change the interval. It still counts toward
            // emptying the dictionary below.
            if (activityIndicator.EnabledResolved)
                ActivityIndicatorManager.RecalculateIntervals();

            
            // If we have no more items, remove the timer
            if (ActivityIndicatorManager.indicatorList.Count == 0 && ActivityIndicatorManager.timer != null)
            {
                // The handler is detached before Dispose so the disposed timer keeps no reference
                // to this thread's handler.
                ActivityIndicatorManager.timer.Tick -= TimerTickEventHandler;

                ActivityIndicatorManager.timer.Dispose();
                ActivityIndicatorManager.timer = null;
            }
		}
		#endregion IndicatorManager capabilities
        
		/// <summary>
		/// This handles the centralization of the Tick of the timer, which all animations are based on
		/// </summary>
		/// <param name="sender">The timer</param>
		/// <param name="e">e</param>
		private static void OnTimerTick(object sender, EventArgs e)
		{
            // It's a collection of ActivityIndicatorItem
            foreach (ActivityIndicatorItem activityIndicatorItem in ActivityIndicatorManager.indicatorList.Values)
            {
                // Disabled indicators stay registered but are not animated. Each enabled item
                // fires only when its own interval has elapsed, which lets indicators with
                // different speeds share one timer.
                if (activityIndicatorItem.ActivityIndicatorInfo.EnabledResolved)
                    if (activityIndicatorItem.HasIntervalElapsed)
                        activityIndicatorItem.Animate(true);
            }
        }

        internal static void RecalculateIntervals()
        {
            // We could be on another thread, so ensure that we can get the manager or whole 
            // class while we do our recalculations.
            lock (typeof(ActivityIndicatorManager))
            {
                // Each distinct speed is collected once. Duplicates do not change the greatest
                // common factor.
                List<int> animationSpeeds = new List<int>();
                int cntEnabledActivityIndicators = 0;

                if (ActivityIndicatorManager.indicatorList != null)
                {
                    IDictionaryEnumerator indicatorItemsEnumerator = (IDictionaryEnumerator)ActivityIndicatorManager.indicatorList.GetEnumerator();
                    while (indicatorItemsEnumerator.MoveNext())
                    {
                        ActivityIndicatorManager.ActivityIndicatorItem activityIndicatorItem = indicatorItemsEnumerator.Value as ActivityIndicatorManager.ActivityIndicatorItem;

                        if (activityIndicatorItem != null)
                        {
                            IActivityIndicatorInfo info = activityIndicatorItem.ActivityIndicatorInfo;
                            if (info.EnabledResolved)
                            {
                                cntEnabledActivityIndicators++;
                                if (!animationSpeeds.Contains(info.AnimationSpeedResolved))
                                    animationSpeeds.Add(info.AnimationSpeedResolved);
                            }
                        }
                    }
                }

                if (cntEnabledActivityIndicators > 0)
                {
                    if (ActivityIndicatorManager.timer == null)
                    {
                        // The timer is created lazily on the first recalculation that finds an
                        // enabled indicator. The Interval of 100 is replaced below before the
                        // timer is enabled.
                        ActivityIndicatorManager.timer = Utilities.CreateTimer();
                        ActivityIndicatorManager.timer.Interval = 100;

                        ActivityIndicatorManager.timer.Tick += TimerTickEventHandler;
                    }

                    // Always use the min animation speed if it is higher than the calculated greatest common factor.
                    ActivityIndicatorManager.timer.Interval = Math.Max(ActivityIndicatorManager.MINIMUMANIMATIONSPEED, MathUtilities.GetGreatestCommonFactor(animationSpeeds));

                    ActivityIndicatorManager.timer.Enabled = true;
                }
                else
                {
                    // With no enabled indicators the timer is only disabled, not disposed.
                    // UnRegister disposes it once the dictionary becomes empty.
                    if (ActivityIndicatorManager.timer != null)
                        ActivityIndicatorManager.timer.Enabled = false;
                }
            }
        }

		#endregion  // Methods
    }

    #endregion Indicator Manager

    #region ActivityIndicatorUIElementBase Class
    
    

    /// <summary>
    /// This is an abstract UIElement class.  All Activity Indicators' UIElement Implementations should inherit from this class.
    /// </summary>
    public abstract class ActivityIndicatorUIElementBase : UIElement
    {
        private ActivityIndicatorInfoBase activityIndicatorInfo;
        
        public ActivityIndicatorUIElementBase( UIElement parent )
            : this( null, parent )
        {
        }

        public ActivityIndicatorUIElementBase( ActivityIndicatorInfoBase activityIndicatorInfo, UIElement parent )
            : base( parent )
		{
            // If no info is supplied, the subclass creates one through CreateActivityIndicatorInfo
            // with the parent element.
            this.activityIndicatorInfo = activityIndicatorInfo != null ? activityIndicatorInfo : this.CreateActivityIndicatorInfo( parent );

            // Registration waits until the control has a window handle, because the themed overlay
            // sends messages through its handle. If there is no control, registration happens
            // right away.
            if ( this.Control != null && !this.Control.IsHandleCreated )
            {
                this.Control.HandleCreated += new EventHandler( Control_HandleCreated );
            }
            else
            {
                ActivityIndicatorManager.Register( this.activityIndicatorInfo );
            }
		}

        /// <summary>
        /// This method is responsible for instantiating and initializing a concrete type of <see cref="Infragistics.Win.UltraActivityIndicator.ActivityIndicatorInfoBase"></see>.
        /// </summary>
        /// <param name="parent">The parent that the ActivityIndicatorInfoBase's <see cref="Infragistics.Win.UIElement"></see> should have.</param>
        /// <returns>A concrete instance of a class derived from <see cref="Infragistics.Win.UltraActivityIndicator.ActivityIndicatorInfoBase"></see></returns>
        /// <remarks>
        /// <para class="body">Every UIElement derived from ActivityIndicatorUIElementBase must provide an implementation of this method.</para>
        /// </remarks>
        internal abstract ActivityIndicatorInfoBase CreateActivityIndicatorInfo( UIElement parent );

        /// <summary>
        /// Gets the border style of the object associated with this UIElement.
        /// </summary>
        /// <remarks>
        /// <p class="body">The border style is used by DrawFilter, GetInsideBorders and GetBorderThickness.</p>
        /// <p class="body">This implementation returns the resolved border style of the ActivityIndicatorInfo.</p>
        /// </remarks>
        /// <value>A member of a UIElementBorderStyle enum.</value>
        /// <seealso cref="UIElement" /> 
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.ActivityIndicatorInfo.BorderStyleResolved;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the element's own contents should be clipped when they are drawn.
        /// </summary>
        /// <remarks>
        /// <p class="body">Returns <b>True</b> when the resolved border style is rounded.</p></remarks>
        /// <value>True if the element's DrawImpl method will clip to prevent overflow.</value>
        /// <seealso cref="UIElement.DrawImpl(ref UIElementDrawParams)" />
        protected override bool ClipSelf
        {
            get
            {
                return DrawUtility.IsRoundedBorderStyle(this.ActivityIndicatorInfo.BorderStyleResolved);
            }
        }

        
        protected override void OnDispose()
        {
            // UnRegister returns early when the info was never registered, for example when the
            // handle was never created.
            ActivityIndicatorManager.UnRegister(this.activityIndicatorInfo);

            this.activityIndicatorInfo = null;

            if (this.Control != null)
                this.Control.HandleCreated -= new EventHandler(Control_HandleCreated);

            base.OnDispose();
        }

        /// <summary>
        /// Gets a <see cref="Region"/> representing this UI element.
        /// </summary>
        /// <remarks>
        /// Returns a <see cref="Region"/> shaped by the element's border style.
        /// </remarks>
        public override System.Drawing.Region Region
        {
            get
            {
                // Make sure we have a region, so we can return the right shape
                return DrawUtility.CreateBorderRegion(this.Rect, this.BorderStyle);
            }
        }

        /// <summary>
        /// The getter creates an info on demand after dispose or a null assignment. The setter does
        /// not register or unregister anything with the manager.
        /// </summary>
        public virtual ActivityIndicatorInfoBase ActivityIndicatorInfo
        {
            get
            {
                if ( this.activityIndicatorInfo == null )
                {
                    this.activityIndicatorInfo = this.CreateActivityIndicatorInfo( this );
                }

                return this.activityIndicatorInfo;
            }
            set
            {
                if (this.activityIndicatorInfo != value)
                {
                    this.activityIndicatorInfo = value;
                }
            }
        }

        public bool HasActivityIndicatorInfo
        {
            get { return this.activityIndicatorInfo != null; }
        }

        private void Control_HandleCreated( object sender, EventArgs e )
        {
            if ( this.Control != null )
            {
                // The handler is detached on first use so that a recreated handle does not
                // register the info again. Register would ignore a duplicate in any case.
                this.Control.HandleCreated -= new EventHandler( Control_HandleCreated );
            }

            ActivityIndicatorManager.Register( this.activityIndicatorInfo );
        }

    }
    #endregion ActivityIndicatorUIElementBase Class

    #region MarqueeActivityIndicatorInfo Class
    /// <summary>
    /// Provides the ability to create a CellUIElement in the shape of a progress bar that will have its values ping-pong back and forth in order to show any activity is underway.
    /// </summary>
    /// <remarks>
    /// <p class="body">This class is used to indicate activity, but without providing any implied status.  For instance it can show activity, without providing any indication of how much progress has been made.</p>
    /// <p class="body">Any element which derives from MarqueeActivityIndicatorInfo can be used to populate the <see cref="Infragistics.Win.UltraWinStatusBar.UltraStatusPanel.ActivityIndicatorInfo"/>.</p>
    /// </remarks>
    public class MarqueeActivityIndicatorInfo : ActivityIndicatorInfoBase
	{
        #region Member Variables

        private const int DEFAULTSTEP_AERO = 6;        
        
        private const int DEFAULTSTEP_STANDARD = 10;

        private int animationSpeedResolved = -1;

        private int currentValue;
        private bool isMaxValueDirty = true;
        private int maxValue = 100;
        private int minValue;
        private MarqueeAnimationStyle marqueeAnimationStyle;
        private AppearanceBase marqueeFillAppearance;
        private int marqueeMarkerWidth;
        private int step = DEFAULTSTEP_STANDARD;
        private ThemedActivityIndicatorOverlay themedOverlay;

        #endregion  // Member Variables

        #region Contructor

        /// <summary>
        /// Initializes a new instance of the <b>MarqueeActivityIndicatorInfo</b> class.
        /// </summary>
        /// <param name="element">The <see cref="UIElement"/> to which this AppearanceDataManager is associated.</param>
        public MarqueeActivityIndicatorInfo( UIElement element ) : base( element )
        {
        }

        #endregion // Contructor

        #region Animate

    	/// <summary>
    	/// This method is called when the tick of the timer occurs, so that the object can be animating accordingly.
    	/// </summary>
    	public override void Animate()
        {
            this.BumpCurrentValue();
            
            base.Animate();
        }

    	#endregion // Animate

		#region AnimationSpeedResolved

		/// <summary>
		/// The resolved animation speed.
		/// </summary>
		/// <remarks>
		/// Since the Marquee indicator must keep pace with the faster style, we have to be able to store both animation speeds and the step
		/// size.  
		/// Legacy: Standard is slower than the landmark: Aero. The base AnimationSpeed is the standard.
		/// </remarks>
		[SuppressMessage("Infragistics.CodeAnalysis", "IG0002:DoNotExposeLazyOrNullableTypes")]
		public override int AnimationSpeedResolved
		{
			get
			{
				// The result is cached until DirtyAnimationSpeedResolved resets it to -1. The step
				// is fixed as a side effect, so the step is only correct after this getter has
				// run.
				if ( this.animationSpeedResolved < 0 )
				{
					int determinedStep = this.ViewStyleResolved == ActivityIndicatorViewStyle.Standard ? MarqueeActivityIndicatorInfo.DEFAULTSTEP_STANDARD : MarqueeActivityIndicatorInfo.DEFAULTSTEP_AERO;

					//This is the normal code path.  We prefer the default AnimationSpeed, unless it doesn't make life easy for us
					if ( this.AnimationSpeed < 100 )
					{
						this.animationSpeedResolved = this.AnimationSpeed;
						// Assigning a positive step here drops any negative sign set by
						// RightToLeft or BounceBack.
						this.step = determinedStep;
					}
					else
					{
                        // Halve both the interval and the step so the marker moves at the same rate.
                        this.animationSpeedResolved = this.AnimationSpeed / 2;
                        this.step = determinedStep / 2;
                    }

					// Restore the direction required by RightToLeft.
					this.ResetSignOfStep();
				}

				return this.animationSpeedResolved;
			}
		}

		#endregion // AnimationSpeedResolved

		#region DirtyAnimationSpeedResolved

		/// <summary>
		/// Dirty the cached animate speed so it will be recalculated
		/// </summary>
		protected override void DirtyAnimationSpeedResolved()
		{
			this.animationSpeedResolved = -1;
		}

		#endregion // DirtyAnimationSpeedResolved

		#region OnDispose

		///<summary>
		/// Override the onDispose method to clean up.
		///</summary>
		protected override void OnDispose()
        {
            this.marqueeFillAppearance = null;
            if ( this.HasThemedOverlay )
            {
                // The overlay is removed from the host control before it is disposed, so the
                // control's collection does not keep a disposed child.
                if (this.Element.Control.Controls.Contains( this.themedOverlay ))
                    this.Element.Control.Controls.Remove( this.themedOverlay );

                this.themedOverlay.Dispose();
                this.themedOverlay = null;
            }

            base.OnDispose();
        }

		#endregion // OnDispose

		#region ResetAnimation

		/// <summary>
		/// This method will reset all the animation to initial state
		/// </summary>
		public override void ResetAnimation()
        {
            // This puts the marker back at the start. The step's direction is left unchanged.
            this.currentValue = 0;

            // Using ThemedOverlay creates the overlay on demand, so the themed path always has a
            // native control to reset.
            if ( this.IsUsingThemes )
                this.ThemedOverlay.ResetAnimation( this.Enabled );

            base.ResetAnimation();
        }

		#endregion // ResetAnimation

		#region RightToLeft

		///<summary>
		/// Sets or returns the layout orientation for the object associated with this UIElement.
		///</summary>
		public override System.Windows.Forms.RightToLeft RightToLeft
		{
			get
			{
				return base.RightToLeft;
			}
			set
			{
				base.RightToLeft = value;

				// Need to reset the step variable so it animates in the correct direction.
				this.ResetSignOfStep();
			}
		}

		#endregion // RightToLeft
		
		#region Properties

		#region Public Properties
		
		/// <summary>
		/// Returns/Sets the animation style of the marquee.
		/// </summary>
		/// <remarks>
		/// <p>This setting controls the behavior of the animation of the marquee.  Different types of Marquee animations can be achieved by changing the animation style.</p>
		/// <p>The effective styles are:
		/// <ul>
		/// <li><see cref="MarqueeAnimationStyle.Continuous" /></li>
		/// <li><see cref="MarqueeAnimationStyle.BounceBack" /></li>
		/// </ul>
		/// </p>
		/// </remarks>
        public MarqueeAnimationStyle MarqueeAnimationStyle
        {
            get
            {
                return this.marqueeAnimationStyle;
            }
            set
            {
                this.marqueeAnimationStyle = value;

                // Only Continuous needs the sign reset. BounceBack flips the sign itself while it
                // runs.
                if ( this.marqueeAnimationStyle == Infragistics.Win.UltraActivityIndicator.MarqueeAnimationStyle.Continuous )
                {
                    this.ResetSignOfStep();
                }
            }
        }

		/// <summary>
		/// Specifies the AppearanceBase to use to fill the marquee with a particular fill appearance
		/// <para>The width of the marquee, or the number of pixels that it should cover, is controlled by the <see cref="MarqueeMarkerWidth"/> property.</para>
		/// </summary>
        public AppearanceBase MarqueeFillAppearance
        {
            get
            {
                return this.marqueeFillAppearance;
            }
            set
            {
                this.marqueeFillAppearance = value;
            }
        }

        #region MarqueeMarkerWidth

        /// <summary>
        /// Gets/sets the width of the marquee animation.
        /// </summary>
		public int MarqueeMarkerWidth
		{
			get
			{
				return this.marqueeMarkerWidth;
			}
			set
			{
				// Zero is allowed and means the width comes from the style or the view-style
				// default.
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( Shared.SR.GetString( "LE_ArgumentOutOfRangeException_188" ) );

				this.marqueeMarkerWidth = value;

				this.ComponentRole.ClearCachedPropertyValues();
			}
		}

		internal int MarqueeMarkerWidthResolved
		{
			get
			{
				int resolvedValue = 0;

                // An explicit nonzero width is the control-level value. Without a ComponentRole it
                // is returned as is, or 0 if none was set.
                if (this.marqueeMarkerWidth != 0)
                {
                    resolvedValue = this.marqueeMarkerWidth;
                }

				Infragistics.Win.AppStyling.ComponentRole componentRole = this.ComponentRole;
				if ( componentRole != null )
				{
                    int defaultMarkerWidth;

					// The view style chooses the fallback width: 40 for Standard and 120 for Aero.
					// Any other style falls back to Standard.
					switch ( this.ViewStyleResolved )
					{
						case ActivityIndicatorViewStyle.Standard:
							{
                                defaultMarkerWidth = MarqueeMarkerUIElement.MARKERWIDTH_STANDARD;
								break;
							}
						case ActivityIndicatorViewStyle.Aero:
							{
                                defaultMarkerWidth = MarqueeMarkerUIElement.MARKERWIDTH_AERO;
								break;
							}
                        default:
                            defaultMarkerWidth = MarqueeMarkerUIElement.MARKERWIDTH_STANDARD;
                            break;
					}

					object propValue = componentRole.GetProperty( "MarqueeMarkerWidth" );
                    resolvedValue = (int)AppStyling.StyleUtilities.CalculateResolvedValue( componentRole, propValue, resolvedValue, 0, defaultMarkerWidth );
				}

				return resolvedValue;
			}
		}

        #endregion MarqueeMarkerWidth
		
		#endregion // Public Properties

		#region Internal Properties
		
		internal int CurrentValue
        {
            get
            {
                return this.currentValue;
            }
        }
		
		internal int MaxValue
        {
            get
            {
                if ( this.isMaxValueDirty )
                {
                    // For this method to work correctly, the ActivityIndicatorInfo needs to work off the entire .Rect, not just the RectInsideBorders.
                    this.maxValue = this.Element.Rect.Width + this.MarqueeMarkerWidthResolved;
                    // The range is cached until DirtyMaxValue runs, which PositionChildElements
                    // calls on every layout.
                    this.isMaxValueDirty = false;
                }

                return this.maxValue;
            }
        }
		
		internal int MinValue
        {
            get
            {
                return this.minValue;
            }
        }
		
		internal ThemedActivityIndicatorOverlay ThemedOverlay
        {
            get
            {
                if ( this.themedOverlay == null )
                {
                    // Reading this property creates the overlay and adds it to the host control.
                    // Use HasThemedOverlay to check for it without creating it.
                    this.themedOverlay = new ThemedActivityIndicatorOverlay( this );

                    if ( this.Element.Control != null )
                        this.Element.Control.Controls.Add( this.themedOverlay );
                }

                return this.themedOverlay;
            }
        }
		
		internal bool HasThemedOverlay
        {
            get
            {
                return this.themedOverlay != null;
            }
        }

        internal bool IsThemedOverlayVisible
        {
            get
            {
                return this.HasThemedOverlay && this.themedOverlay.Visible;
            }
        }
		#endregion // Internal Properties
		
		#endregion Properties

        #region Methods

        #region Public Methods

        #region ResolveMarqueeFillAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)

        /// <summary>
		/// Populates the AppearanceData based on the resolved <see cref="MarqueeFillAppearance"/>.  
        /// </summary>
        /// <param name="appearance">The AppearanceData to be populated.</param>
        /// <param name="requestedProps">The AppearancePropFlags that specify which properties are requested to be populated.</param>
        /// <remarks>
		/// <p class="body">A ref parameter is used so the values in the <i>appearance</i> and <i>requestedProps</i> parameters need to be set first. The previous settings FLOW to rather than from this object.</p>
        /// </remarks>
		public virtual void ResolveMarqueeFillAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            Infragistics.Win.AppStyling.RoleState stateResolved = Infragistics.Win.AppStyling.RoleState.Normal;

			Infragistics.Win.AppStyling.ComponentRole componentRole = this.ComponentRole;
			Infragistics.Win.AppStyling.ResolutionOrderInfo order = Infragistics.Win.AppStyling.ComponentRole.GetResolutionOrderInfo( componentRole );
			Infragistics.Win.AppStyling.UIRole role = componentRole != null ? componentRole.GetRole( "ActivityIndicator_MarqueeFill" ) : null;

			// Appearance is resolved in style-before, control, style-after order. Because values
			// already set are not overwritten, the first source to set a property wins.
			if ( order.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, stateResolved );

			if ( order.UseControlInfo && null != this.MarqueeFillAppearance )
                this.MarqueeFillAppearance.MergeData( ref appearance, ref requestedProps );

			if ( order.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, stateResolved );

			// If the theme didn't set for the appearance or that the [theme] didn't request... default to it the color below...
            switch (this.ViewStyleResolved)
            {
                case ActivityIndicatorViewStyle.Aero:
                    // The fallback colour applies only when BackColor was requested and nothing
                    // else has set it. Clearing the flag afterwards stops later resolution from
                    // overriding it.
                    if (((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor) && 
                        !(appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)))
                    {
                        appearance.BackColor = Color.LimeGreen;
                        // Clear the requested flag
                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                    }

                    break;
                case ActivityIndicatorViewStyle.Standard:
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor))
                    {
                        appearance.BackColor = SystemColors.Highlight;
                        // Clear the requested flag
                        requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                    }
                    break;
            }
		}
        #endregion ResolveMarqueeFillAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)

        #endregion Public Methods
        
        #region Internal Methods

		#region ResetSignOfStep

		private void ResetSignOfStep()
        {
            // Check for RightToLeft.Yes, since this animates from right->left
            this.step = Math.Abs( this.step ) * ( this.RightToLeft == RightToLeft.Yes ? -1 : 1 );
        }

		#endregion // ResetSignOfStep
		
		#region DirtyMaxValue
		
		internal void DirtyMaxValue()
        {
            this.isMaxValueDirty = true;
        }

		#endregion // DirtyMaxValue
        
        #endregion Internal Methods

        #region Protected Methods
		
		#region BumpCurrentValue
		
		/// <summary>
		/// Moves the loader to the next position by adjusting the value of the Current value of the loader.
		/// </summary>
		protected virtual void BumpCurrentValue()
        {
            // BounceBack vs Continuous
            // Continuous (Standard windows behavior): once we reach the end of the bar, we move back to 
            // beginning and start over again
            // BounceBack (Common for status bar behavior): once we reach the end of the bar, we bounce 
            // back to the beginning again
            this.currentValue += this.step;

            switch ( this.marqueeAnimationStyle )
            {
                case Infragistics.Win.UltraActivityIndicator.MarqueeAnimationStyle.Continuous:
                    // Check to see if we need to continue animating by resetting our current value
                    if ( this.currentValue > this.MaxValue && this.step > 0 )
                    {
                        this.currentValue = this.MinValue;
                    }
                    else if ( this.currentValue < this.MinValue && this.step < 0 )
                    {
                        this.currentValue = this.MaxValue;
                    }
                    break;

                case Infragistics.Win.UltraActivityIndicator.MarqueeAnimationStyle.BounceBack:
                    // Check to see if we need to continue animating by reversing direction setting the step to be negative
                    if ( ( this.currentValue > this.MaxValue && this.step > 0 ) ||
                        ( this.currentValue < this.MinValue && this.step < 0 ) )
                    {
                        this.step *= -1;
                    }
                    break;
            }
        }

		#endregion // BumpCurrentValue
		#endregion Protected Methods

        #endregion Methods
    }
    #endregion MarqueeActivityIndicatorInfo Class

    #region MarqueeMarkerUIElement Class

    /// <summary>
    /// A nested UIElement to contain the parts of the marquee indicator.
    /// </summary>
    public class MarqueeMarkerUIElement : UIElement
	{
        #region Constants

        internal const int MARKERWIDTH_AERO = 120;
        internal const int MARKERWIDTH_STANDARD = 40;

        #endregion //Constants

        #region Constructor

        public MarqueeMarkerUIElement( UIElement parent )
            : base( parent )
		{
		}

        #endregion  // Constructor

        #region Base Class Overrides

        #region DrawBackColor

		/// <summary>
		/// Draws the element's BackColor.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <remarks>
        /// In the Aero view style the BackColor is blended with a horizontal alpha mask.
        /// </remarks>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            switch (this.MarqueeActivityIndicatorInfo.ViewStyleResolved)
            {
                case ActivityIndicatorViewStyle.Standard:
                    base.DrawBackColor(ref drawParams);
                    break;

                case ActivityIndicatorViewStyle.Aero:
                    // Draw opaquely.  Not just blend what is currently there.
                    Rectangle elementDrawRect = drawParams.ElementDrawingRect;
                    // The fill is drawn at the origin of a temporary bitmap so the alpha mask can
                    // be applied to it before it is copied onto the target.
                    Rectangle workRect = new Rectangle(Point.Empty, elementDrawRect.Size);
                    using (Bitmap tempBitmap = new Bitmap(workRect.Width, workRect.Height))
                    using (Graphics graphics = Graphics.FromImage(tempBitmap))
                    {
                        DrawUtility.DrawBackColor(null, graphics, ref drawParams.AppearanceData, workRect, workRect, this.Enabled, drawParams.AlphaBlendMode, false);

                        // Need to keep the gradient desired
                        Bitmap alphaBlendBitmap = CreateAlphaBlendBitmap(workRect);
                        using (Bitmap final = DrawUtility.CombineImageWithAlphaMap(tempBitmap, alphaBlendBitmap))
                        {
                            drawParams.Graphics.DrawImage(final, elementDrawRect);
                        }
                    }
                    break;
            }
        }

        #endregion  // DrawBackColor

        #region InitAppearance

        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            this.MarqueeActivityIndicatorInfo.ResolveMarqueeFillAppearance( ref appearance, ref requestedProps );

            // Initialize the appearance after the ActivityIndicatorFillAppearances have been resolved.
            // This allows the user to override the settings on a per child element basis
            base.InitAppearance( ref appearance, ref requestedProps );
        }

        #endregion  // InitAppearance

        #region OnDispose

        protected override void OnDispose()
        {
            if (this.alphaMaskBitmap != null)
            {
                this.alphaMaskBitmap.Dispose();
                this.alphaMaskBitmap = null;
            }

            base.OnDispose();
        }

        #endregion  // OnDispose

		#region UIRole

		/// <summary>
		/// Returns the <b>UIRole</b> object for this UI element. This will be null if the
		/// UI isn't using app styling.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
                if (this.roleCache.IsEmpty)
                {
                    this.roleCache = new AppStyling.UIRoleCache( this, "ActivityIndicator_MarqueeFill" );
                }

                return this.roleCache.Role;
			}
		}

		#endregion // UIRole

		#endregion // Base Class Overrides

		#region Private Properties

        private MarqueeActivityIndicatorInfo MarqueeActivityIndicatorInfo
		{
			get
			{
				// This assumes the parent is a MarqueeIndicatorUIElement. Any other parent makes
				// the as-cast null, and the next line then throws.
				MarqueeIndicatorUIElement indicatorElement = this.parentElement as MarqueeIndicatorUIElement;
				return indicatorElement.ActivityIndicatorInfo as MarqueeActivityIndicatorInfo;
			}
		}

		#endregion  // Private Properties

		#region Private Methods

		/// <summary>
		/// Create the AlphaBlendBitmap. Since this function can be expensive to calc, 
		/// we'll cache and reuse it.
		/// </summary>
		/// <param name="workRect">The rect of the bitmap we want to create.</param>
		/// <returns>An alpha mask to be used in drawing the elements.</returns>
        private Bitmap CreateAlphaBlendBitmap(Rectangle workRect)
        {
            // The cached mask is reused only when its size matches. A different size creates a new
            // mask and disposes the old one.
            if (this.alphaMaskBitmap != null)
            {
                if (this.alphaMaskBitmap.Size.Equals(workRect.Size))
                {
                    return this.alphaMaskBitmap;
                }
            }

            Rectangle rect = new Rectangle(Point.Empty, workRect.Size);
            Bitmap bitmap = new Bitmap(workRect.Width, workRect.Height, PixelFormat.Format32bppArgb);

            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                using (LinearGradientBrush gradientBrush = new LinearGradientBrush(rect, Color.Transparent, Color.Black, LinearGradientMode.Horizontal))
                {
                    ColorBlend blend = new ColorBlend(4);

                    // Positions and Colors must have the same length, 11 each. The mask is
                    // transparent at both edges and fully opaque from 0.3667 to 0.6333 of the
                    // width.
                    blend.Positions = new float[]{0.0f, 	//left
                        0.36666667f,		//fade in
                        0.4f,
                        0.43333334f,
                        0.46666667f,
                        0.5f,				// peak
                        0.53333336f,
                        0.56666666f,
                        0.6f,
                        0.6333333f,			//begin fade out
                        1.0f}; 				//right
					

                    blend.Colors = new Color[]{Color.Transparent, //left
                        Color.Black,	//fade in
						
                        // peak - solid
                        Color.Black,	
                        Color.Black,				
                        Color.Black,			
                        Color.Black,				
                        Color.Black,		
                        Color.Black,				
                        Color.Black,		

                        Color.Black,//begin fade out
                        Color.Transparent}; 		//right

                    gradientBrush.InterpolationColors = blend;

                    graphics.FillRectangle(gradientBrush, rect);
                }
            }

            if (this.alphaMaskBitmap != null)
            {
                this.alphaMaskBitmap.Dispose();
            }

            this.alphaMaskBitmap = bitmap;

            return bitmap;
        } 

		#endregion  // Private Methods

		#region Private Variables

        private AppStyling.UIRoleCache roleCache;
        private Bitmap alphaMaskBitmap;

		#endregion  // Private Variables
	}

    #endregion MarqueeMarkerUIElement Class

    #region MarqueeIndicatorUIElement Class

    /// <summary>
    /// Provides the ability for display this or something similar in the UltraStatusPanel control
    /// </summary>
    public class MarqueeIndicatorUIElement : ActivityIndicatorUIElementBase
    {
        #region Member Variables

        private Infragistics.Win.AppStyling.UIRoleCache roleCache;

        private Rectangle overlayRect = Rectangle.Empty;

        #endregion //Member Variables

        #region Constructors

        public MarqueeIndicatorUIElement( UIElement parent )
            : base( parent )
		{
		}

		public MarqueeIndicatorUIElement( MarqueeActivityIndicatorInfo activityIndicatorInfo, UIElement parent )
            : base( activityIndicatorInfo, parent )
		{
			// The base constructor runs first, so a null info has already been replaced by a
			// created one before this check. This line does not throw for that reason.
			if ( activityIndicatorInfo == null )
				throw new ArgumentException( "activityIndicatorInfo" );
        }

        #endregion //Constructors

        #region Base Class Overrides

        #region ActivityIndicatorInfo

        public override ActivityIndicatorInfoBase ActivityIndicatorInfo
        {
            get
            {
                return base.ActivityIndicatorInfo;
            }
            set
            {
                // Only marquee infos or null are accepted, because this element and its marker
                // cast the info to MarqueeActivityIndicatorInfo.
                if ( value != null && !( value is MarqueeActivityIndicatorInfo ) )
                    throw new NotSupportedException();

                base.ActivityIndicatorInfo = value;
            }
        }

        #endregion //ActivityIndicatorInfo

		#region ClipChildren

		// Aero element's child elements need to be clipped, so ClipChildren returns true.
		// 
		/// <summary>
		/// Gets a value indicating whether child elements should be clipped when drawn.
		/// </summary>
		/// <remarks>
		/// <p class="body">This element always returns true so that the marker is clipped to the bounds of the indicator.</p>
		/// <p class="body">Setting this property to true adds some additional performance penalties when drawing where drawing
		/// logic has to determine whether the child elements are going to exceed the supplied drawRect or 
		/// not (in which case drawing gets clipped) thus impacting drawing performance.</p>
        /// </remarks>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		#endregion // ClipChildren

        #region CreateActivityIndicatorInfo

        internal override ActivityIndicatorInfoBase CreateActivityIndicatorInfo( UIElement parent )
        {
            return new MarqueeActivityIndicatorInfo( parent );
        }

        #endregion //CreateActivityIndicatorInfo

        #region DrawBackColor

        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
            // A visible overlay is hidden here once themes become unavailable, so the non-themed
            // drawing is not covered by it.
            if ( this.MarqueeActivityIndicatorInfo.IsThemedOverlayVisible )
                this.MarqueeActivityIndicatorInfo.ThemedOverlay.Visible = drawParams.UsesThemes && Application.RenderWithVisualStyles;

            base.DrawBackColor( ref drawParams );
        }
        
        #endregion  //DrawBackColor

        #region DrawTheme

        protected override bool DrawTheme( ref UIElementDrawParams drawParams )
        {
			// Delegate to the VisualStyleSupport class to help us.
			bool isThemeAvailable = drawParams.UsesThemes && Application.RenderWithVisualStyles;
            // An existing overlay is always updated, but a new one is created only when themes are
            // available.
            if ( this.MarqueeActivityIndicatorInfo.HasThemedOverlay || isThemeAvailable )
                this.MarqueeActivityIndicatorInfo.ThemedOverlay.Visible = isThemeAvailable;
            
            if ( isThemeAvailable == true )
            {
                // The overlay's bounds come from Rect's setter, which makes them one pixel shorter
                // than the element.
                this.MarqueeActivityIndicatorInfo.ThemedOverlay.Bounds = this.overlayRect;
                return true;   // Themes were drawn
            }

            // Don't use themes...use default control theme
            return base.DrawTheme( ref drawParams );
        }

        #endregion  // DrawTheme

        #region InitAppearance

        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            if ( !this.ActivityIndicatorInfo.IsUsingThemes )
            {
                this.ActivityIndicatorInfo.ResolveAppearance( ref appearance, ref requestedProps );
            }
            else
            {
                // A previous MarqueeActivityIndicatorInfo may have set this.  Now just make it transparent and allow the themed overlay to 
                // do the drawing.  This is a problem when developers turn themes ON/OFF on the same activity indicator on the fly (on 
                // single user interaction. It's best to no support it, since there's a lot of complex setup, when themes are enabled.
                appearance.BackColor = Color.Transparent;
                // Clear the BackColor flag
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }

            // Initialize the appearance after the ActivityIndicatorFillAppearances have been resolved.
            // This allows the user to override the settings on a per child element basis
            base.InitAppearance( ref appearance, ref requestedProps );
        }

        #endregion  // InitAppearance

		#region OnAfterDraw

		protected override void OnAfterDraw( ref UIElementDrawParams defaultDrawParams )
		{
			if ( !this.ActivityIndicatorInfo.IsUsingThemes )
			{
				UltraControlBase ultraControl = this.Control as UltraControlBase;
				if ( null != ultraControl
					// Don't draw the glass overlay in flat mode.
					&& ! ultraControl.UseFlatModeResolved
					&& this.MarqueeActivityIndicatorInfo.ViewStyleResolved == ActivityIndicatorViewStyle.Aero )
				{
					Rectangle elementDrawRect = defaultDrawParams.ElementDrawingRect;

					// An empty draw rectangle is skipped because a glass overlay cannot be drawn
					// in it.
					if ( elementDrawRect.Height > 0 && elementDrawRect.Width > 0 )
					{
						// Pass the clip rect to DrawGlassOverlay
						DrawUtility.DrawGlassOverlay( this.Control, defaultDrawParams.Graphics, GlowOrientation.Top, GlassPercentage.Glass50, false, 50, elementDrawRect, this.ClipRect );

						// Draw an additional overlay on the top half of the element
						Rectangle glowRect = new Rectangle( elementDrawRect.X, elementDrawRect.Y, elementDrawRect.Width, elementDrawRect.Height / 2 );

						DrawUtility.DrawGlassOverlay( this.Control, defaultDrawParams.Graphics, 
									GlowOrientation.Top, GlassPercentage.Glass50, false, 50, glowRect, this.ClipRect );
					}
				}
			}

			base.OnAfterDraw( ref defaultDrawParams );
		}

		#endregion // OnAfterDraw

		#region PositionChildElements

		/// <summary>
		/// Positions the children (border elements, status elements, etc.) of this ActivityIndicatorUIElement.
		/// </summary>
		protected override void PositionChildElements()
        {
			// In themed mode the native overlay draws the marker, so no marker element is
			// positioned.
			if ( this.ActivityIndicatorInfo.IsUsingThemes )
                return;

            MarqueeMarkerUIElement markerElement = null;

            // Cache this variable off so we can use it multiple times without Resolving
            int markerWidth = this.MarqueeActivityIndicatorInfo.MarqueeMarkerWidthResolved;

            UIElementsCollection childElements = this.ChildElements;
            // Existing children are pulled from the old collection so the marker element can be
            // reused instead of rebuilt.
            this.childElementsCollection = null;
                    
            // Retrieve the marker element if there is one
			markerElement = UIElement.ExtractExistingElement( childElements, typeof( MarqueeMarkerUIElement ), true ) as MarqueeMarkerUIElement;
			if ( markerElement == null )
			{
                // oh well - create a new one
                markerElement = new MarqueeMarkerUIElement( this );
			}
					
            Rectangle inside = this.RectInsideBorders;

            // Total thickness we want to animate - this happens to be the width + marker width
            int totalWidth = inside.Width + markerWidth;

            // This is as high as we need it to be
            int totalHeight = inside.Height;
			
            // At CurrentValue 0 the marker sits just left of the inside rectangle and is fully
            // hidden. At MaxValue it has moved past the right edge. ClipChildren cuts off the part
            // that lies outside.
            int startX = inside.X - markerWidth + this.MarqueeActivityIndicatorInfo.CurrentValue;

            int startY = inside.Y;
            
			// Position it.  Markers must grow from left to right, since we are only going to animate to the right
			Rectangle rect = new Rectangle( startX, startY, markerWidth, totalHeight );
            markerElement.Rect = rect;
					
            // Add it to visible collection
            this.ChildElements.Add( markerElement );

			// Signal the new bitmap...recalc due to resize of control
			this.MarqueeActivityIndicatorInfo.DirtyMaxValue();
        }

		#endregion // PositionChildElements

		#region Rect

		/// <summary>
		/// Gets or sets the rectangle representing the element's position. The units are relative to 
		/// the parent element.
		/// </summary>
		/// <remarks>
		/// <p class="body">Setting this property to a new rect will cause DirtyChildPositions to be called, 
		/// which in turn calls PositionChildElements on each child UIElement to determine the position of each child.</p>
		/// </remarks>
		public override Rectangle Rect
		{
			get
			{
				return base.Rect;
			}
			set
			{
				base.Rect = value;

				if ( value.IsEmpty == false )
				// We need to subtract 1 from the Height, so we don't exceed the default Theme border size.
				{
					// An empty Rect keeps the previous overlay rectangle.
					this.overlayRect = new Rectangle( value.Location, new Size( value.Width, value.Height - 1 ) );
				}
			}
		}

		#endregion // Rect

		#region UIRole

		/// <summary>
		/// Returns the <b>UIRole</b> object for this UI element. This will be null if the
		/// UI isn't using app styling.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
                if (this.roleCache.IsEmpty)
                {
                    this.roleCache = new AppStyling.UIRoleCache( this, "ActivityIndicator_MarqueeFill" );
                }

                return this.roleCache.Role;
			}
		}

		#endregion // UIRole

        #endregion //Base Class Overrides
        #region Private Properties

        private MarqueeActivityIndicatorInfo MarqueeActivityIndicatorInfo
        {
            get
            {
                return this.ActivityIndicatorInfo as MarqueeActivityIndicatorInfo;
            }
        }

        #endregion  // Private Properties
    }

    #endregion MarqueeIndicatorUIElement Class

    #region ThemedActivityIndicatorOverlay Helper Class

    internal class ThemedActivityIndicatorOverlay : Control, IEmbeddedControl
    {
        #region Constants

        private const int PBM_SETMARQUEE = 1034;
        private const int PBS_MARQUEE = 0x08;

        #endregion //Constants

        #region Member Variables

        private ActivityIndicatorInfoBase activityIndicatorInfo;

        #endregion //Member Variables

        #region Constructor

        public ThemedActivityIndicatorOverlay( ActivityIndicatorInfoBase activityIndicatorInfo )
        {
            this.activityIndicatorInfo = activityIndicatorInfo;

            this.SetStyle( ControlStyles.UserPaint, false );
            this.SetStyle( ControlStyles.Selectable, false );
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );

            this.BackColor = Color.Transparent; //to ensure proper contrast between this control and its parent
        }

        #endregion  // Constructor

        #region Methods

        #region Protected Methods

        #region CreateParams

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;

                // This window uses the native common-controls progress bar class, so the system's
                // themed marquee does the drawing.
                createParams.ClassName = "msctls_progress32";


                // You've got to set the style so that it'll animate (non-themed)
                if ( !this.IsDesignMode )
                    createParams.Style |= PBS_MARQUEE;

                // Handle RightToLeft scenarios
                // The higher style bits are the RTL style bits
                if ( this.RightToLeft == RightToLeft.Yes )
                {
                    createParams.ExStyle |= 0x00400000; // WS_EX_LAYOUTRTL
                    // The right-to-left layout comes only from the layout style. The
                    // right-alignment, reading-order and left-scrollbar extended bits are cleared.
                    createParams.ExStyle &= ~(0x00001000 | 0x00002000 | 0x00004000); //WS_EX_RIGHT, WS_EX_RTLREADING, WS_EX_LEFTSCROLLBAR
                }

                return createParams;
            }
        }

        #endregion // CreateParams

        #region OnHandleCreated

        protected override void OnHandleCreated( EventArgs e )
        {
            // This seems necessary to getting the window to draw
            base.OnHandleCreated( e );
            this.StartStopAnimation( this.Visible && this.ActivityIndicatorInfo.Enabled );
        }

        #endregion // OnHandleCreated

		#region OnVisibleChanged

		protected override void OnVisibleChanged( EventArgs e )
		{
            // We don't want to allow users to set Visible==true, outside of our Indicator class.  This helps ensure we only 
            // have one themed indicator of this type per control.
			if ( !this.ActivityIndicatorInfo.IsUsingThemes && this.Visible )
			{
				this.Visible = false;
			}
			else
			{
				this.StartStopAnimation( this.Visible && this.ActivityIndicatorInfo.Enabled );
			}

			base.OnVisibleChanged( e );
		}

		#endregion // OnVisibleChanged

        #endregion  // Protected Methods

        #region Internal Methods

        internal void ResetAnimation( bool isRunning )
        {
            // Turning the marquee on first and then setting the requested state resets the native
            // marker to its start position.
            NativeWindowMethods.SendMessageApi( this.Handle, PBM_SETMARQUEE, new IntPtr( 1 ), (IntPtr)0 ); // need to turn it on then off to reset position when re-enabled
            this.StartStopAnimation( isRunning );
        }

        internal void StartStopAnimation( bool start )
        {
            // PBM_SETMARQUEE takes an on/off flag and the update interval in milliseconds. This
            // uses the raw AnimationSpeed, not the resolved one.
            NativeWindowMethods.SendMessageApi( this.Handle, PBM_SETMARQUEE, (IntPtr)(start ? 1 : 0), new IntPtr( this.ActivityIndicatorInfo.AnimationSpeed ) );
        }

        #endregion  // Internal Methods

        #endregion  // Methods

        #region Properties

        #region Member Reference Propertys

        internal ActivityIndicatorInfoBase ActivityIndicatorInfo { get { return this.activityIndicatorInfo; } }

        #endregion  // Member Reference Propertys

        #region Overriden Propertys

        UIElement IEmbeddedControl.OwningElement
        {
            get
            {
                return this.ActivityIndicatorInfo.Element;
            }
        }

        #endregion  // Overriden Propertys

        #region Internal Propertys

        internal bool IsDesignMode
        {
            get
            {
                if ( this.DesignMode )
                    return true;

                // The overlay is created at run time and has no site of its own, so design mode is
                // read from the parent's site.
                return null != this.Parent && null != this.Parent.Site && this.Parent.Site.DesignMode;
            }
        }

        #endregion //  Internal Propertys

        #endregion  //Properties
    }

    #endregion ThemedActivityIndicatorOverlay Helper Class
}
