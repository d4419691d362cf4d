/*
 * Drives the show and auto-close animation of one desktop alert window. The constructor records
 * the window's full size and a screen-checked location, then hooks mouse enter and leave. For
 * gradual sequences, Start precomputes frames (bounds, opacity, draw offset) and a 10 ms sequence
 * timer applies one frame per tick. When a gradual show ends, the auto-close timer starts, and its
 * tick hands off to the window info's before-close helper. When a gradual close ends on an
 * unpinned window, StopImmediate calls the after-close helper. Mouse enter cancels both timers and
 * shows the window fully opaque, and mouse leave restores the configured opacity and restarts the
 * auto-close countdown.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Text;

using Infragistics.Win;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
	/// <summary>
	/// Class used to manage the animation for a specific UltraDesktopAlertWindow.
	/// </summary>
	internal class DesktopAlertWindowAnimationManager
	{
		#region Variables

		/// <summary>
		/// Interval of the sequence timer in milliseconds, so each frame is applied about 10 ms
		/// after the previous one, as timer precision allows.
		/// </summary>
		private static readonly int FRAME_RATE						= 10;
		/// <summary>
		/// Number of frames for each AnimationSpeed, chosen by FrameCount; at 10 ms per tick a
		/// medium animation of 25 frames runs for roughly a quarter second.
		/// </summary>
		private static readonly int FRAME_COUNT_SLOW				= 50;
		private static readonly int FRAME_COUNT_MEDIUM				= 25;
		private static readonly int FRAME_COUNT_FAST				= 12;

		/// <summary>
		/// Fallback show direction, used when AutoSelect resolves to Default.
		/// </summary>
		private static readonly AnimationScrollDirection
			defaultAnimationScrollDirectionShow						= AnimationScrollDirection.BottomToTop;

		/// <summary>
		/// Fallback auto-close direction, used when AutoSelect resolves to Default.
		/// </summary>
		private static readonly AnimationScrollDirection
			defaultAnimationScrollDirectionAutoClose				= AnimationScrollDirection.TopToBottom;

		private UltraDesktopAlert							desktopAlert;
		private UltraDesktopAlertWindowInfo					windowInfo;

		private Timer										sequenceTimer;
		private Timer										autoCloseTimer;

		/// <summary>
		/// The window's final, fully shown bounds; every animation frame is derived from fullSize
		/// and fullLocation.
		/// </summary>
		private System.Drawing.Size							fullSize			= Size.Empty;
		private System.Drawing.Point						fullLocation		= Point.Empty;

		/// <summary>
		/// 1-based number of the next frame OnSequenceTimerTick will apply; Start resets it to 1.
		/// </summary>
		private int											currentFrame;
		private AnimationSequence							animationSequence;

		/// <summary>
		/// Set only while Dispose runs, so a nested call to Dispose returns at once.
		/// </summary>
		private bool										isDisposing;

		/// <summary>
		/// Created lazily by the Frames property and refilled by CalculateAnimationFrameInfo for
		/// each gradual sequence.
		/// </summary>
		private AnimationFrameCollection					frames;

		/// <summary>
		/// Bitmap owned by this manager; replaced by CreateWindowImage and freed by Dispose.
		/// </summary>
		private Bitmap										windowImage;

		private bool										isDisposed;

		#endregion	// Variables

		#region Constructor

		/// <summary>
		/// Throws if the window info has no owning alert. fullSize must be set before Location,
		/// because the Location setter clamps against it.
		/// </summary>
		internal DesktopAlertWindowAnimationManager( UltraDesktopAlertWindowInfo windowInfo )
		{
			this.windowInfo						= windowInfo;
			this.desktopAlert					= windowInfo.DesktopAlert;

			if ( this.desktopAlert == null )
			{
				throw new Exception(
					"The specified UltraDesktopAlertWindowInfo instance is not " +
					"associated with an UltraDesktopAlert." );
			}

			this.fullSize						= windowInfo.WindowSize;
			Point location						= windowInfo.ScreenLocation;

			// When windows are tiled, VerifyNoOverlap may move the location. If no free spot
			// exists the window info is closed, but construction still finishes and hooks the
			// mouse events.
			if ( windowInfo.DesktopAlertPropertyCache.TileMultipleWindows )
			{
				bool isLocationAvailable		= DesktopAlertWindowLocationManager.VerifyNoOverlap(
													ref location,
													fullSize,
													this.windowInfo,
													desktopAlert.WindowInfoManager.WindowInfoList,
													true );

				if ( false == isLocationAvailable )
					windowInfo.Close();
			}

			this.Location						= location;

			this.HookEvents( true );
		}

		#endregion	// Constructor

		#region Properties

			#region Public

		/// <summary>
		/// FadeAndScroll counts as both a fade and a scroll, so FadeOnShow and ScrollOnShow can
		/// both be true.
		/// </summary>
		public bool FadeOnShow
		{
			get
			{
				AnimationStyle animationStyle	= this.desktopAlert.AnimationStyleShowResolved;
				return ( animationStyle == AnimationStyle.Fade ||
						animationStyle == AnimationStyle.FadeAndScroll );
			}
		}

		public bool FadeOnClose
		{
			get
			{
				AnimationStyle animationStyle	= this.desktopAlert.AnimationStyleAutoCloseResolved;
				return ( animationStyle == AnimationStyle.Fade ||
						animationStyle == AnimationStyle.FadeAndScroll );
			}
		}

		public bool ScrollOnShow
		{
			get
			{
				AnimationStyle animationStyle	= this.desktopAlert.AnimationStyleShowResolved;
				return ( animationStyle == AnimationStyle.Scroll ||
						animationStyle == AnimationStyle.FadeAndScroll );
			}
		}

		public bool ScrollOnClose
		{
			get
			{
				AnimationStyle animationStyle	= this.desktopAlert.AnimationStyleAutoCloseResolved;
				return ( animationStyle == AnimationStyle.Scroll ||
						animationStyle == AnimationStyle.FadeAndScroll );
			}
		}

		/// <summary>
		/// Any speed other than the three handled here throws, so AnimationSpeedResolved must
		/// resolve to Slow, Medium or Fast before frames are built.
		/// </summary>
		public int FrameCount
		{
			get
			{
				switch ( this.desktopAlert.AnimationSpeedResolved )
				{
					case AnimationSpeed.Slow:
						return FRAME_COUNT_SLOW;
					case AnimationSpeed.Medium:
						return FRAME_COUNT_MEDIUM;	
					case AnimationSpeed.Fast:
						return FRAME_COUNT_FAST;
                    default:
                        throw new InvalidOperationException();
				}
			}
		}

		public int CurrentFrame
		{
			get
			{
				return this.currentFrame;
			}
		}

		#endregion	// Public

		#region Private

		/// <summary>
		/// Sized with the FrameCount at first use. CalculateAnimationFrameInfo resets it with the
		/// current count, so a later speed change is still honoured.
		/// </summary>
		private AnimationFrameCollection Frames
		{
			get
			{
				if ( this.frames == null )
					this.frames = new AnimationFrameCollection( this.FrameCount );

				return this.frames;
			}
		}

		/// <summary>
		/// Returns 0 when the window does not auto-close. A negative configured delay also becomes
		/// 0, and InitializeAutoCloseTimer reports 0 as unable to start.
		/// </summary>
		private int AutoCloseTimerInterval
		{
			get
			{
				UltraDesktopAlert				desktopAlert			= this.windowInfo.DesktopAlert;

				if ( this.windowInfo.AutoCloseResolved == false )
					return 0;

				int								autoCloseDelay			= this.windowInfo.DesktopAlertPropertyCache.AutoCloseDelayResolved;

				return Math.Max( autoCloseDelay, 0 );
			}
		}

		/// <summary>
		/// Falls back to fully opaque (1) when the window or its form does not exist.
		/// </summary>
		private float CurrentOpacity
		{
			get
			{
				UltraDesktopAlertWindow			uda						= this.windowInfo.UltraDesktopAlertWindow;
				DesktopAlertWindowFormBase		form					= ( uda != null ) ? uda.Form : null;

				return ( form != null ) ? (float)form.Opacity : 1f;
			}
		}

		#endregion	// Private

		#region Properties - internal

		/// <summary>
		/// Only the two gradual sequences count as animating; ImmediateShow, ImmediateClose and
		/// None do not.
		/// </summary>
		public bool IsAnimating
		{
			get
			{
				return ( this.animationSequence == AnimationSequence.GradualShow ||
							this.animationSequence == AnimationSequence.GradualClose );
			}
		}

		/// <summary>
		/// Gets the offset from the window's ScreenLocation property of the animation at the
		/// current frame. If CurrentFrame is not valid, will return Point.Empty. The client
		/// is responsible for calling WindowSize.Offset() if a valid window origin is needed.
		/// </summary>
		public Point WindowOriginOffset
		{
			get
			{
				if ( false == this.IsAnimating )
					return Point.Empty;

				AnimationFrameCollection		frames		= this.Frames;

				// Frames are numbered 1 to FrameCount. OnSequenceTimerTick advances currentFrame
				// right after applying a frame, so this reads the slot that will be applied on the
				// next tick.
				if ( ( this.currentFrame > 0 ) &&
					 ( this.currentFrame <= frames.FrameCount ) )
				{
					return frames[this.currentFrame].Offset;
				}

				return Point.Empty;
			}
		}

		public Bitmap WindowImage
		{
			get
			{
				return this.windowImage;
			}
		}

		/// <summary>
		/// An explicit show direction wins. For AutoSelect, a Manual screen position derives the
		/// direction from the full bounds and any other position derives it from the position
		/// itself, and Default then falls back to BottomToTop.
		/// </summary>
		public AnimationScrollDirection AnimationScrollDirectionShowResolved
		{
			get
			{
				AnimationScrollDirection		animationScrollDirectionShow					= this.desktopAlert.AnimationScrollDirectionShowResolved;

				if ( animationScrollDirectionShow != AnimationScrollDirection.AutoSelect )
					return animationScrollDirectionShow;

				ScreenPosition					screenPosition									= this.windowInfo.ScreenPosition;
				AnimationScrollDirection		autoSelectedAnimationScrollDirectionShow		= AnimationScrollDirection.Default;

				if ( screenPosition == ScreenPosition.Manual )
				{
					Rectangle					bounds											= new Rectangle( this.fullLocation, this.fullSize );
					autoSelectedAnimationScrollDirectionShow									= DesktopAlertWindowLocationManager
																									.AnimationScrollDirectionFromBounds( bounds, true );
				}
				else
				{
					autoSelectedAnimationScrollDirectionShow									= DesktopAlertWindowLocationManager
																									.AnimationScrollDirectionFromScreenPosition( screenPosition, true );
				}

				return ( autoSelectedAnimationScrollDirectionShow == AnimationScrollDirection.Default ) ?
						defaultAnimationScrollDirectionShow : autoSelectedAnimationScrollDirectionShow;
			}
		}

		/// <summary>
		/// Unlike the show direction, AutoSelect here always works from the full bounds, and
		/// Default falls back to TopToBottom.
		/// </summary>
		public AnimationScrollDirection AnimationScrollDirectionAutoCloseResolved
		{
			get
			{
				AnimationScrollDirection		animationScrollDirectionAutoClose						= this.desktopAlert.AnimationScrollDirectionAutoCloseResolved;

				if ( animationScrollDirectionAutoClose != AnimationScrollDirection.AutoSelect )
					return animationScrollDirectionAutoClose;

				Rectangle						bounds													= new Rectangle( this.fullLocation, this.fullSize );
				AnimationScrollDirection		autoSelectedAnimationScrollDirectionAutoClose			= DesktopAlertWindowLocationManager
																										.AnimationScrollDirectionFromBounds( bounds, false );

				return ( autoSelectedAnimationScrollDirectionAutoClose == AnimationScrollDirection.Default ) ?
						defaultAnimationScrollDirectionAutoClose : autoSelectedAnimationScrollDirectionAutoClose;
			}
		}

		#endregion	// Properties - internal

		#region Properties - internal

		public bool IsDisposed
		{
			get
			{
				return this.isDisposed;
			}
		}

		#endregion	// Properties - internal

		#endregion	// Properties

		#region Methods

		/// <summary>
		/// Starting creates the timer only once and sets its interval only then. Stopping unhooks,
		/// disposes and clears it, so the next start builds a fresh timer.
		/// </summary>
		private void InitializeSequenceTimer( bool start )
		{
			if ( start )
			{
				if ( this.sequenceTimer == null )
				{
					this.sequenceTimer				= Infragistics.Win.Utilities.CreateTimer();
					this.sequenceTimer.Tick			+= new EventHandler( this.OnSequenceTimerTick );
					this.sequenceTimer.Interval		= DesktopAlertWindowAnimationManager.FRAME_RATE;
				}

				this.sequenceTimer.Start();
			}
			else if ( this.sequenceTimer != null )
			{
				this.sequenceTimer.Tick				-= new EventHandler( this.OnSequenceTimerTick );
				this.sequenceTimer.Stop();
				this.sequenceTimer.Dispose();
				this.sequenceTimer					= null;
			}
		}

		/// <summary>
		/// Each tick applies frame currentFrame and advances it. The tick after the last frame is
		/// applied ends the sequence, so N frames take N + 1 ticks.
		/// </summary>
		private void OnSequenceTimerTick( object sender, EventArgs e )
		{
			int										frameCount		= this.FrameCount;

			if( this.currentFrame > frameCount )
			{
				switch( this.animationSequence )
				{
					// Ending a gradual show sets the sequence to None so IsAnimating turns false.
					// It dirties child elements so they lay out again at full size, then begins
					// the auto-close countdown.
					case AnimationSequence.GradualShow:
						this.animationSequence						= AnimationSequence.None;
						UltraDesktopAlertWindow			udaw		= this.windowInfo.UltraDesktopAlertWindow;
						UltraDesktopAlertWindowUIElement mainElement = udaw?.UIElement;
						mainElement?.DirtyChildElements(false);
						this.InitializeAutoCloseTimer( true );
						break;

					// A pinned window stays open after a gradual close finishes; only the sequence
					// is cleared.
					case AnimationSequence.GradualClose:
						if ( false == this.windowInfo.Pinned )
						{
							this.StopImmediate();
						}
						else
						{
							this.animationSequence						= AnimationSequence.None;
						}
						break;
				}
			}
			else
			{
				this.ProcessAnimationFrame( this.currentFrame );
				this.currentFrame++;
			}
		}

		/// <summary>
		/// Returns false only when a start is asked for and the interval is 0. An existing timer
		/// keeps its original interval and is stopped and started again, which restarts the
		/// countdown.
		/// </summary>
		internal bool InitializeAutoCloseTimer( bool start )
		{
			if ( start )
			{
				int								autoCloseTimerInterval		= this.AutoCloseTimerInterval;

				if ( autoCloseTimerInterval == 0 )
					return false;

				if ( this.autoCloseTimer == null )
				{
					this.autoCloseTimer						= Infragistics.Win.Utilities.CreateTimer();
					this.autoCloseTimer.Tick				+= new EventHandler( this.OnAutoCloseTimerTick );
					this.autoCloseTimer.Interval			= autoCloseTimerInterval;
				}
				else
				{
					this.autoCloseTimer.Stop();
				}

				this.autoCloseTimer.Start();
			}
			else
			{
				if ( this.autoCloseTimer != null )
				{
					this.autoCloseTimer.Tick				-= new EventHandler( this.OnAutoCloseTimerTick );
					this.autoCloseTimer.Stop();
					this.autoCloseTimer.Dispose();
					this.autoCloseTimer						= null;
				}
			}

			return true;
		}

		private void OnAutoCloseTimerTick( object sender, EventArgs e )
		{
			// While a drop-down of the alert window is open the tick is ignored and the timer
			// keeps running, so the close is retried every interval.
			if ( DropDownManager.IsDroppedDown( this.windowInfo.DesktopAlertWindow ) )
				return;

			// The timer is torn down before the before-close helper runs, so it cannot fire again
			// during closing.
			this.InitializeAutoCloseTimer( false );

			UltraDesktopAlert				desktopAlert			= this.windowInfo.DesktopAlert;
			AnimationStyle					animationStyleClose		= this.windowInfo.DesktopAlertPropertyCache.AnimationStyleAutoCloseResolved;
			AnimationSequence				animationSequenceClose	= ( animationStyleClose == AnimationStyle.None )
																		? AnimationSequence.ImmediateClose
																		: AnimationSequence.GradualClose;

			this.windowInfo.BeforeCloseHelper( DesktopAlertCloseReason.AutoCloseTimerElapsed );
		}

		/// <summary>
		/// Rebuilds the bitmap from scratch: it sizes the window and main element to WindowSize and
		/// forces a fresh child layout (dirty, then verify) before drawing, so the image matches
		/// the current content.
		/// </summary>
		public void CreateWindowImage()
		{
			if ( this.windowImage != null )
			{
				this.windowImage.Dispose();
				this.windowImage			= null;
			}

			Size								size			= this.windowInfo.WindowSize;
			UltraDesktopAlertWindow				daw				= this.windowInfo.UltraDesktopAlertWindow;
			daw.Size											= size;

			UltraDesktopAlertWindowUIElement	mainElement		= daw.UIElement;
			mainElement.Rect								= new Rectangle( Point.Empty, size );
			mainElement.DirtyChildElements( false );
			mainElement.VerifyChildElements();

			this.windowImage									= new Bitmap( size.Width, size.Height );

			using ( Graphics graphics = Graphics.FromImage( this.windowImage ) )
			{
				mainElement.Draw( graphics, mainElement.Rect, true, AlphaBlendMode.Default );
			}
		}

		/// <summary>
		/// The finally block marks the manager disposed even if a step throws, and Start does
		/// nothing once isDisposed is set.
		/// </summary>
		public void Dispose()
		{
			if ( this.isDisposing )
				return;

			try
			{
				this.isDisposing						= true;

				this.InitializeAutoCloseTimer( false );
				this.InitializeSequenceTimer( false );

				this.HookEvents( false );

				if ( this.windowImage != null )
				{
					this.windowImage.Dispose();
					this.windowImage					= null;
				}
			}
			finally
			{
				this.isDisposing						= false;
				this.isDisposed							= true;
			}
		}

		public void Start( AnimationSequence animationSequence )
		{
			this.Start( animationSequence, false );
		}

		/// <summary>
		/// None and ImmediateClose are ignored here; closing without animation goes through
		/// StopImmediate instead. mouseEnter is true only when called from OnMouseEnter.
		/// </summary>
		public void Start( AnimationSequence animationSequence, bool mouseEnter )
		{
			if ( this.isDisposed )
				return;

			if ( ( animationSequence == AnimationSequence.None ) ||
				 ( animationSequence == AnimationSequence.ImmediateClose ) )
			{
				return;
			}

			UltraDesktopAlertWindow				daw				= this.windowInfo.UltraDesktopAlertWindow;
			DesktopAlertWindowFormBase			form			= daw != null ? daw.Form : null;

			this.animationSequence								= animationSequence;

			bool								immediateShow	= this.animationSequence == AnimationSequence.ImmediateShow;
			bool								gradualShow		= this.animationSequence == AnimationSequence.GradualShow;
			bool								gradualClose	= this.animationSequence == AnimationSequence.GradualClose;

			// An immediate show cancels any running animation and countdown before the window is
			// shown at full bounds.
			if ( immediateShow == true )
			{
				this.InitializeAutoCloseTimer( false );
				this.InitializeSequenceTimer( false );

				// During a focus event the control element can be null. In this case
				// we don't care about the dirty flag.
				//
				if ( daw != null )
				{
					daw.DirtyControlElement();
				}
			}

			if ( gradualShow || gradualClose )
			{
				this.CalculateAnimationFrameInfo( animationSequence );
			}

			// Every accepted sequence restarts at frame 1.
			this.currentFrame									= 1;

			AnimationFrameCollection			frames			= this.Frames;
			// Hovering shows the window fully opaque (1); otherwise it uses the configured
			// opacity.
			float								mouseOverOpacity =
													( mouseEnter ) ?
													1f :
													this.windowInfo.DesktopAlertPropertyCache.OpacityResolved;
			float								opacity			= ( immediateShow ) ?
																	mouseOverOpacity :
																	frames.InitialOpacity;

			// A gradual close starts from the full bounds but takes its opacity from the first
			// precomputed frame. A gradual show takes both bounds and opacity from that frame.
			Rectangle							bounds			= ( immediateShow || gradualClose ) ?
																	new Rectangle( this.fullLocation, this.fullSize ) : 
																	frames.InitialBounds;

			// The window is shown in its starting state before the first timer tick, so the first
			// visible state does not wait 10 ms.
			this.windowInfo.UltraDesktopAlertWindow.Show( bounds, opacity );
		
			if ( gradualShow || gradualClose )
				this.InitializeSequenceTimer( true );

			// While the pointer is over the window no countdown runs; OnMouseLeave starts it
			// again.
			if ( immediateShow && ( false == mouseEnter ) )
				this.InitializeAutoCloseTimer( true );
		}

		/// <summary>
		/// Setting ImmediateClose turns IsAnimating false, and both timers are stopped before the
		/// after-close helper runs, so no tick reaches a closed window.
		/// </summary>
		private void StopImmediate()
		{
			this.animationSequence							= AnimationSequence.ImmediateClose;

			this.InitializeSequenceTimer( false );
			this.InitializeAutoCloseTimer( false );
			this.windowInfo.AfterCloseHelper();
		}

		/// <summary>
		/// Restarts as a gradual close from the first frame, with frames recomputed inside Start.
		/// </summary>
		public void Stop()
		{
			this.currentFrame								= 0;
			this.animationSequence							= AnimationSequence.GradualClose;

			this.InitializeSequenceTimer( false );
			this.Start( this.animationSequence );
		}

		/// <summary>
		/// Builds frames in playing order. For a show, slot i holds frame number i; for a close,
		/// slot i holds frame frameCount − (i − 1), so a close replays the show geometry in
		/// reverse. Example with 12 frames: close slot 1 holds frame 12 (nearly full size) and slot
		/// 12 holds frame 1.
		/// </summary>
		private void CalculateAnimationFrameInfo( AnimationSequence animationSequence )
		{
			if ( animationSequence != AnimationSequence.GradualShow &&
					animationSequence != AnimationSequence.GradualClose )
			{
				return;
			}

			System.Drawing.Point				point			= System.Drawing.Point.Empty;
			Size								size			= Size.Empty;
			Rectangle							bounds			= Rectangle.Empty;
			AnimationFrameCollection			frames			= this.Frames;
			int									frameCount		= this.FrameCount;

			// Resetting with the current count clears old frames and sets the capacity Add checks
			// against.
			this.Frames.Reset( frameCount );

			// Get the info for each individual frame.
			//
			for ( int i = 1; i <= frameCount; i++ )
			{
				int								frameNumber		= ( animationSequence == AnimationSequence.GradualShow ) ? 
																	i : frameCount - ( i - 1 );

				AnimationFrame					animationFrame	= this.GetAnimationFrame( frameNumber, animationSequence );
				frames.Add( animationFrame );
			}
		}

		/// <summary>
		/// Gets the AnimationFrame that represents the specific graphics to display when transitioning from
		/// hide/collapsed to display/expaned (or vice versa).
		/// </summary>
		/// <param name="frameNumber">The number of the frame the animation frame is calculated from.</param>
		private AnimationFrame GetAnimationFrame( int frameNumber, AnimationSequence animationSequence )
		{
			Rectangle							bounds				= new Rectangle( fullLocation, this.fullSize );
			float								opacity				= (float)1.0;

			// If the animation sequence is immediate show or close, we want the full size,
			// so we can exit as soon as we set the frame and opacity.
			//
			if ( animationSequence == AnimationSequence.ImmediateShow ||
					animationSequence == AnimationSequence.ImmediateClose )
			{
				if ( animationSequence == AnimationSequence.ImmediateShow )
				{
					return new AnimationFrame( frameNumber, (float)1.0, bounds, System.Drawing.Point.Empty );
				}
				else
				{
					return new AnimationFrame( frameNumber, 0, new Rectangle( this.fullLocation, System.Drawing.Size.Empty ), System.Drawing.Point.Empty );
				}
			}

			// The show or auto-close style decides whether size, opacity or both change across
			// frames.
			bool								isShow				= animationSequence == AnimationSequence.GradualShow;
			bool								scrollAnimation		= isShow ? this.ScrollOnShow : this.ScrollOnClose;
			bool								fadeAnimation		= isShow ? this.FadeOnShow : this.FadeOnClose;

			AnimationScrollDirection			scrollDirection		= AnimationScrollDirection.Default;

			if ( scrollAnimation )
			{
				scrollDirection		= isShow
										? this.AnimationScrollDirectionShowResolved
										: this.AnimationScrollDirectionAutoCloseResolved;
			}

			bool								shrinkHeight		= false;
			bool								shrinkWidth			= false;
			bool								moveLocationX		= false;
			bool								moveLocationY		= false;

			// shrinkWidth and shrinkHeight mark the dimensions that grow with the frame number.
			// moveLocationX and moveLocationY anchor the growing rectangle to the right or bottom
			// edge of the full bounds, so it grows from that edge. Example: a BottomToTop show
			// grows the height while the top edge rises from the bottom.
			if ( scrollAnimation )
			{
				switch ( scrollDirection )
				{
					case AnimationScrollDirection.TopLeftToBottomRight:
						moveLocationY	= isShow ? false : true;
						moveLocationX	= isShow ? false : true;;
						shrinkHeight	= true;
						shrinkWidth		= true;
						break;
					case AnimationScrollDirection.TopRightToBottomLeft:
						moveLocationY	= isShow ? false : true;
						moveLocationX	= isShow ? true : false;;
						shrinkHeight	= true;
						shrinkWidth		= true;
						break;
					case AnimationScrollDirection.BottomLeftToTopRight:
						moveLocationY	= isShow ? true : false;
						moveLocationX	= isShow ? false : true;
						shrinkHeight	= true;
						shrinkWidth		= true;
						break;
					case AnimationScrollDirection.BottomRightToTopLeft:
						moveLocationY	= isShow ? true : false;
						moveLocationX	= isShow ? true : false;
						shrinkHeight	= true;
						shrinkWidth		= true;
						break;
					case AnimationScrollDirection.TopToBottom:
						moveLocationY	= isShow ? false : true;
						moveLocationX	= false;
						shrinkHeight	= true;
						shrinkWidth		= false;
						break;
					case AnimationScrollDirection.BottomToTop:
						moveLocationY	= isShow ? true : false;
						moveLocationX	= false;
						shrinkHeight	= true;
						shrinkWidth		= false;
						break;
					case AnimationScrollDirection.LeftToRight:
						moveLocationY	= false;
						moveLocationX	= isShow ? false : true;;
						shrinkHeight	= false;
						shrinkWidth		= true;
						break;
					case AnimationScrollDirection.RightToLeft:
						moveLocationY	= false;
						moveLocationX	= isShow ? true : false;;
						shrinkHeight	= false;
						shrinkWidth		= true;
						break;
				}
			}

			int									frameCount			= this.FrameCount;
			// Fraction of the way through the animation, for example frame 5 of 25 gives 0.2; used
			// for fading.
			float								progress			= (float)frameNumber / (float)frameCount;

			Rectangle							currentBounds		= new Rectangle( fullLocation, fullSize );
			// The step is rounded up so the last frame reaches the full size, and the total is
			// capped at it. Example: width 250 with 12 frames gives a step of 21, frame 5 gives
			// 105, and frame 12 gives 252, capped to 250.
			int									moveIncrementX		= (int)Math.Ceiling( (double)currentBounds.Width / (double)frameCount );
			int									movedTotalX			= Math.Min( moveIncrementX * frameNumber, currentBounds.Width );
			int									moveIncrementY		= (int)Math.Ceiling( (double)currentBounds.Height / (double)frameCount );
			int									movedTotalY			= Math.Min( moveIncrementY * frameNumber, currentBounds.Height );

			Size								currentSize			= currentBounds.Size;

			// The width ends as movedTotalX capped at the full width, for example 105 for frame 5
			// above.
			if ( shrinkWidth )
			{
				currentSize.Width	= movedTotalX;
				currentSize.Width	= Math.Max( 1, movedTotalX );
				currentSize.Width	= Math.Min( currentBounds.Width, movedTotalX );
			}

			// The height ends as movedTotalY, already capped at the full height, with a floor of
			// 1.
			if ( shrinkHeight )
			{
				currentSize.Height	= movedTotalY;
				currentSize.Height	= Math.Min( currentBounds.Height, movedTotalY );
				currentSize.Height	= Math.Max( 1, movedTotalY );
			}

			Point								currentLocation		= currentBounds.Location;

			// Keeps the right edge fixed. Example: full X of 100 and width 250 give Right = 350,
			// so a width of 105 puts X at 245.
			if ( moveLocationX )
				currentLocation.X	= currentBounds.Right - currentSize.Width;

			if ( moveLocationY )
				currentLocation.Y	= currentBounds.Bottom - currentSize.Height;

			bool								copyHappened		= currentBounds.Contains( currentLocation );

			currentBounds									= new Rectangle( currentLocation, currentSize );

			// With fading, opacity scales the alert's configured opacity by progress, for example
			// 0.8 × 0.2 = 0.16. Without fading, every frame uses the configured opacity.
			float								valueAfter			= this.desktopAlert.OpacityResolved;
			float								aggregateOpacity	= fadeAnimation ? valueAfter * progress : valueAfter;

			opacity											= Math.Min( aggregateOpacity, (float)1.0 );
			opacity											= Math.Max( aggregateOpacity, (float)0.0 );

			Point								curentOffset		= Point.Empty;
			// sizeRemaining is how much of the full size is still cut off. On the scrolled axes
			// the offset is minus that amount (250 − 105 = 145 gives −145), and it is exposed
			// through WindowOriginOffset.
			Size								sizeRemaining		= new Size( this.fullSize.Width - currentSize.Width, this.fullSize.Height - currentSize.Height );

			if ( scrollAnimation )
			{
				switch ( scrollDirection )
				{
					case AnimationScrollDirection.TopLeftToBottomRight:
						curentOffset	= isShow ?
											new Point( sizeRemaining.Width * -1, sizeRemaining.Height * -1 ) :
											Point.Empty;
						break;
					case AnimationScrollDirection.TopRightToBottomLeft:
						curentOffset	= isShow ?
											new Point( 0, sizeRemaining.Height * -1 ) :
											new Point( sizeRemaining.Width * -1, 0 );
						break;
					case AnimationScrollDirection.BottomLeftToTopRight:
						curentOffset	= isShow ? new Point( sizeRemaining.Width * -1, 0 ) : new Point( 0, sizeRemaining.Height * -1 );
						break;
					case AnimationScrollDirection.BottomRightToTopLeft:
						curentOffset	= isShow ? Point.Empty : new Point( sizeRemaining.Width * -1, sizeRemaining.Height * -1 );
						break;
					case AnimationScrollDirection.TopToBottom:
						curentOffset	= isShow ? new Point( 0, sizeRemaining.Height * -1 ) : Point.Empty;
						break;
					case AnimationScrollDirection.BottomToTop:
						curentOffset	= isShow ? Point.Empty : new Point( 0, sizeRemaining.Height * -1 );
						break;
					case AnimationScrollDirection.LeftToRight:
						curentOffset	= isShow ? new Point( sizeRemaining.Width * -1, 0 ) : Point.Empty;
						break;
					case AnimationScrollDirection.RightToLeft:
						curentOffset	= isShow ? Point.Empty : new Point( sizeRemaining.Width * -1, 0 );
						break;
				}
			}

			return new AnimationFrame( frameNumber, opacity, currentBounds, curentOffset );
		}

		/// <summary>
		/// Frames are looked up by 1-based slot, and a missing slot is skipped without error. Only
		/// opacity and bounds reach the window.
		/// </summary>
		private void ProcessAnimationFrame( int frameNumber )
		{
			AnimationFrame					animationFrame		= this.Frames[frameNumber];

			if ( animationFrame == null )
				return;

			float							opacity				= animationFrame.Opacity;
			Rectangle						bounds				= animationFrame.Bounds;
			Point							offset				= animationFrame.Offset;
			Rectangle						boundsWithOffset	= bounds;

			boundsWithOffset.Offset( offset );

			this.windowInfo.UltraDesktopAlertWindow.PerformAnimation( opacity, bounds );
		}

		/// <summary>
		/// Uses the window present at call time; the constructor hooks and Dispose unhooks, so both
		/// must see the same window.
		/// </summary>
		private void HookEvents( bool hook )
		{
			UltraDesktopAlertWindow			window				= this.windowInfo.UltraDesktopAlertWindow;

			if ( hook )
			{
				window.MouseEnter	+= this.OnMouseEnter;
				window.MouseLeave	+= this.OnMouseLeave;
			}
			else
			{
				window.MouseEnter	-= this.OnMouseEnter;
				window.MouseLeave	-= this.OnMouseLeave;
			}
		}

		/// <summary>
		/// The setter clamps the point with VerifyScreenLocation against fullSize, so the stored
		/// location may differ from the value assigned.
		/// </summary>
		internal Point Location
		{
			get
			{
				return this.fullLocation;
			}
			set
			{
				Point						v					= value;

				DesktopAlertWindowLocationManager.VerifyScreenLocation( ref v, this.fullSize );

				this.fullLocation							= v;
			}
		}

		/// <summary>
		/// Handles the MouseEnter event.
		/// </summary>
		/// <param name="sender">The source of the event, in this case the window.</param>
		/// <param name="e">An EventArgs that contains the event data.</param>
		private void OnMouseEnter( object sender, EventArgs e )
		{
			// The existing sequence timer is stopped first. Start, with mouseEnter set, stops the
			// auto-close timer and shows the window at full bounds with opacity 1.
			this.animationSequence							= AnimationSequence.ImmediateShow;
			this.InitializeSequenceTimer( false );
			this.Start( this.animationSequence, true );
		}

		/// <summary>
		/// Handles the MouseLeave event.
		/// </summary>
		/// <param name="sender">The source of the event, in this case the window.</param>
		/// <param name="e">An EventArgs that contains the event data.</param>
		private void OnMouseLeave( object sender, EventArgs e )
		{
			float							mouseOverOpacity	= this.windowInfo.DesktopAlertPropertyCache.OpacityResolved;

			// Restoring the configured opacity is needed only when it is below 1, since hovering
			// raised the window to 1.
			if ( mouseOverOpacity < 1f )
			{
				UltraDesktopAlertWindow			window				= this.windowInfo.UltraDesktopAlertWindow;
				Rectangle						bounds				= new Rectangle( -1, -1, -1, -1 );
				window.PerformAnimation( mouseOverOpacity, bounds );
			}

			bool							isStarted			= this.windowInfo.AutoCloseResolved;

			// The countdown restarts only for windows that auto-close; one that cannot start its
			// timer closes at once with the same reason the timer would give.
			if ( isStarted )
			{
				isStarted					= this.InitializeAutoCloseTimer( true );

				// If we couldn't start the timer, immediately close the alert window.
				//
				if ( false == isStarted )
				{
					UltraDesktopAlert				desktopAlert			= this.windowInfo.DesktopAlert;
					AnimationStyle					animationStyleClose		= this.windowInfo.DesktopAlertPropertyCache.AnimationStyleAutoCloseResolved;
					AnimationSequence				animationSequenceClose	= ( animationStyleClose == AnimationStyle.None )
																				? AnimationSequence.ImmediateClose
																				: AnimationSequence.GradualClose;

					this.windowInfo.BeforeCloseHelper( DesktopAlertCloseReason.AutoCloseTimerElapsed );
				}
			}
		}

		#endregion	// Methods

		#region AnimationFrame

		/// <summary>
		/// Immutable snapshot of one frame: its number, opacity, screen bounds and content offset.
		/// </summary>
		internal class AnimationFrame
		{
			private int frameNumber;
			private float opacity = 1;
			private Rectangle bounds = Rectangle.Empty;
			private Point offset = Point.Empty;
			internal AnimationFrame( int frameNumber, float opacity, Rectangle bounds, Point offset )
			{
				this.frameNumber		= frameNumber;
				this.opacity			= opacity;
				this.bounds				= bounds;
				this.offset				= offset;
			}

			internal int FrameNumber { get { return this.frameNumber; } }

			internal float Opacity
			{ get { return this.opacity; } }

			internal Rectangle Bounds { get { return this.bounds; } }

			internal Point Offset { get { return this.offset; } }
		}

		#endregion	// AnimationFrame

		#region AnimationFrameCollection

		/// <summary>
		/// Holds at most the frame count it was reset with; Add throws once more frames than that
		/// are added.
		/// </summary>
		internal class AnimationFrameCollection : System.Collections.CollectionBase
		{
			private int frameCount;

			#region Constructor

			internal AnimationFrameCollection( int frameCount )
			{
				this.Reset( frameCount );
			}

			#endregion	// Constructor

			#region Methods

			internal void Reset( int frameCount )
			{
				this.frameCount = frameCount;
				this.InnerList.Clear();
			}

			internal void Add( DesktopAlertWindowAnimationManager.AnimationFrame animationFrame )
			{
				this.InnerList.Add( animationFrame );

				if ( this.InnerList.Count > this.frameCount )
				{
					throw new Exception( "More elements were added to this collection " +
						"than the number of animation frames it was created for." );
				}
			}

			/// <summary>
			/// Returns null instead of throwing for numbers outside 1 to the stored count, so
			/// callers must check for null.
			/// </summary>
			internal DesktopAlertWindowAnimationManager.AnimationFrame this[int frameNumber]
			{
				get
				{
					// In our implementation, frames are numbered starting with 1.
					//
					int						index		= frameNumber - 1;

					if ( ( index < 0 ) || ( index >= this.InnerList.Count ) )
						return null;

					return this.InnerList[index] as DesktopAlertWindowAnimationManager.AnimationFrame;
				}
			}

			#endregion	// Methods

			#region Properties

			internal int FrameCount { get { return this.frameCount; } }

			internal DesktopAlertWindowAnimationManager.AnimationFrame First
			{
				get
				{
					return this[1] as DesktopAlertWindowAnimationManager.AnimationFrame;
				}
			}

			internal DesktopAlertWindowAnimationManager.AnimationFrame Last
			{
				get
				{
					// Null until all frameCount frames have been added.
					return this[this.frameCount] as DesktopAlertWindowAnimationManager.AnimationFrame;
				}
			}

			/// <summary>
			/// Bounds of the first slot in playing order, or Rectangle.Empty when no frames exist.
			/// </summary>
			internal Rectangle InitialBounds
			{
				get
				{
					DesktopAlertWindowAnimationManager.AnimationFrame	firstFrame				= this.First;

					return ( firstFrame != null ) ?
							firstFrame.Bounds : Rectangle.Empty;
				}
			}

			/// <summary>
			/// Opacity of the first slot in playing order, or 1 when no frames exist.
			/// </summary>
			internal float InitialOpacity
			{
				get
				{
					DesktopAlertWindowAnimationManager.AnimationFrame	firstFrame				= this.First;

					return ( firstFrame != null ) ? firstFrame.Opacity : (float)1.0;
				}
			}

			#endregion	// Properties

				#region CollectionBase overrides

			/// <summary>
			/// Do not use this method. This implementaion of a CollectionBase does not support this action.
			/// </summary>
			/// <exception cref="NotSupportedException">Unsupported</exception>
			new public void Clear()
			{
				// Hides the base member only when called through this type; internal code clears
				// through Reset instead. A CollectionBase reference still reaches the base Clear.
				throw new NotSupportedException();
			}

			/// <summary>
			/// Do not use this property. This implementaion of a CollectionBase does not support this action.
			/// </summary>
			/// <exception cref="NotSupportedException">Unsupported</exception>
			new public int Count
			{
				get
				{
					// Frame totals come from FrameCount; as with Clear, a CollectionBase reference
					// still reaches the base Count.
					throw new NotSupportedException();
				}
			}

				#endregion	// CollectionBase overrides

				#region Object overrides

			/// <summary>
			/// Returns a string representation of the collection.
			/// </summary>
			public override string ToString()
			{
				StringBuilder		sb				= new StringBuilder();

				// Lists every slot from 1 to frameCount and writes "Null" for slots not yet
				// filled; entries are appended with no separator.
				for ( int i = 1; i <= this.frameCount; i++ )
				{
					DesktopAlertWindowAnimationManager.AnimationFrame	frame	= this[i];

					if ( frame != null )
					{
						sb.Append( string.Format( "Frame {0}: Opacity = {1}, Location = {2}, Size = {3}",
							frame.FrameNumber, frame.Opacity, frame.Bounds.Location, frame.Bounds.Size ) );
					}
					else
					{
						sb.Append( string.Format( "Frame {0}: Null", i ) );
					}
				}

				return sb.ToString();
			}

				#endregion	// Object overrides
		}

		#endregion	// AnimationFrameCollection
	}
}
