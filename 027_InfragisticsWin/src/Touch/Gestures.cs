using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Touch
{
	/// <summary>A component that gives the controls of its container their touch metrics.</summary>
	public interface ITouchProvider
	{
		/// <summary>Whether the controls of the provider's container size themselves for touch.</summary>
		bool TouchMetricsEnabled { get; }
	}

	/// <summary>Implemented by the controls and components that size themselves for touch.</summary>
	public interface ISupportTouchMetrics
	{
		/// <summary>Called when a touch provider is registered or unregistered for the object.</summary>
		void OnTouchProviderRegistrationChanged( ITouchProvider touchProvider, int touchProviderListVersion );

		/// <summary>Called when the touch provider's state changes.</summary>
		void OnTouchProviderStateChange( bool invalidate );
	}

	/// <summary>An object that takes the gesture events of a control in place of its UltraControlBase.</summary>
	public interface IGestureConsumer
	{
		/// <summary>Raises the gesture event with the given id.</summary>
		void RaiseEvent( GestureEventIds eventId, EventArgs args );

		/// <summary>Whether the consumer takes gestures now.</summary>
		bool GesturesEnabled { get; }

		/// <summary>The scroll units a number of items comes to in the container.</summary>
		int ConvertItemsToScrollUnits( UIElement containerElement, Orientation orientation, int items );

		/// <summary>The scroll units a number of pixels comes to in the container.</summary>
		int ConvertPixelsToScrollUnits( UIElement containerElement, Orientation orientation, int pixels );

		/// <summary>What a gesture at the point (client coordinates) acts on.</summary>
		GestureInfo GetGestureInfo( Point clientPos );

		/// <summary>Starts a selection by dragging in the container; false when the consumer has none.</summary>
		bool StartDragSelection( UIElement containerElement, Keys modifierKeys, out System.Collections.Generic.IEnumerable<Infragistics.Shared.ISelectableItem> initialSelection, out Type selectableItemType );

		/// <summary>Whether press and hold is taken at the point.</summary>
		bool SupportsPressAndHold( Point clientPos );

		/// <summary>What a pan may do in the container at the point.</summary>
		SupportedPanningActions GetSupportedPanningActions( UIElement containerElement, Point clientPos );

		/// <summary>Performs the default action of a gesture; false when there is none.</summary>
		bool PerformDefaultAction( GestureEventArgs eventArgs );

		/// <summary>Called when a gesture starts.</summary>
		void StartGesture( Gesture gesture );
	}

	/// <summary>The gesture events of <see cref="UltraControlBase"/>.</summary>
	public enum GestureEventIds
	{
		GestureQueryStatus,
		GestureStarting,
		GestureCompleted,
		PanGesture,
		ZoomGesture,
		RotateGesture,
		PressAndTapGesture,
		TwoFingerTapGesture,
		PressAndHoldGesture,
		/// <summary>The query status event by its other name (a consumer asked which gestures it takes).</summary>
		AskForGestureStatus = GestureQueryStatus,
		/// <summary>The starting event by its other name (a gesture begins to be processed).</summary>
		GestureBeginProcessing = GestureStarting,
		/// <summary>The completed event by its other name (a gesture has finished).</summary>
		GestureFinished = GestureCompleted,
	}

	/// <summary>The gestures (the GID_ ids of WM_GESTURE).</summary>
	public enum Gesture
	{
		None = 0,
		Zoom = 3,
		Pan = 4,
		Rotate = 5,
		TwoFingerTap = 6,
		PressAndTap = 7,
		PressAndHold = 8,
	}

	/// <summary>The arguments of a gesture event.</summary>
	public class GestureEventArgs : HandledEventArgs
	{
		private readonly Control control;
		private readonly Point location;

		/// <summary>Creates the arguments of a gesture at the given client location of the control.</summary>
		public GestureEventArgs( Control control, Point location )
		{
			this.control = control;
			this.location = location;
		}

		/// <summary>The control the gesture is over.</summary>
		public Control Control { get { return this.control; } }

		/// <summary>The location of the gesture in client coordinates.</summary>
		public Point Location { get { return this.location; } }

		/// <summary>The gesture a WM_GESTURE message's info describes.</summary>
		internal static Gesture GestureFromGestureInfo( ref TouchSupport.GESTUREINFO info )
		{
			return (Gesture)info.dwID;
		}

		/// <summary>
		/// The arguments of the gesture in the info, located in the control's client coordinates
		/// (the info's screen location less the origin); null for a gesture with no event.
		/// </summary>
		internal static GestureEventArgs Create( Control control, ref TouchSupport.GESTUREINFO info, Point origin )
		{
			Point location = new Point( info.ptsLocation.x - origin.X, info.ptsLocation.y - origin.Y );

			switch ( GestureFromGestureInfo( ref info ) )
			{
				case Gesture.Zoom: return new ZoomGestureEventArgs( control, location );
				case Gesture.Pan: return new PanGestureEventArgs( control, location );
				case Gesture.Rotate: return new RotateGestureEventArgs( control, location );
				case Gesture.TwoFingerTap: return new TwoFingerTapGestureEventArgs( control, location );
				case Gesture.PressAndTap: return new PressAndTapGestureEventArgs( control, location );
				case Gesture.PressAndHold: return new PressAndHoldGestureEventArgs( control, location );
				default: return null;
			}
		}

		/// <summary>The event id of a gesture.</summary>
		public static GestureEventIds ToEventId( Gesture gesture )
		{
			switch ( gesture )
			{
				case Gesture.Zoom: return GestureEventIds.ZoomGesture;
				case Gesture.Pan: return GestureEventIds.PanGesture;
				case Gesture.Rotate: return GestureEventIds.RotateGesture;
				case Gesture.TwoFingerTap: return GestureEventIds.TwoFingerTapGesture;
				case Gesture.PressAndTap: return GestureEventIds.PressAndTapGesture;
				case Gesture.PressAndHold: return GestureEventIds.PressAndHoldGesture;
				default: return GestureEventIds.GestureQueryStatus;
			}
		}
	}

	public delegate void GestureQueryStatusHandler( object sender, GestureQueryStatusEventArgs e );
	public delegate void GestureStartingHandler( object sender, GestureStartingEventArgs e );
	public delegate void GestureCompletedHandler( object sender, GestureCompletedEventArgs e );
	public delegate void PanGestureHandler( object sender, PanGestureEventArgs e );
	public delegate void ZoomGestureHandler( object sender, ZoomGestureEventArgs e );
	public delegate void RotateGestureHandler( object sender, RotateGestureEventArgs e );
	public delegate void PressAndTapGestureHandler( object sender, PressAndTapGestureEventArgs e );
	public delegate void TwoFingerTapGestureHandler( object sender, TwoFingerTapGestureEventArgs e );
	public delegate void PressAndHoldGestureHandler( object sender, PressAndHoldGestureEventArgs e );

	/// <summary>Asks whether the control takes a gesture.</summary>
	public class GestureQueryStatusEventArgs : GestureEventArgs
	{
		private GestureModes mode = GestureModes.None;

		public GestureQueryStatusEventArgs( Control control, Point location ) : base( control, location ) { }

		/// <summary>The gestures the control takes at the location (none unless a handler sets them).</summary>
		public GestureModes Mode
		{
			get { return this.mode; }
			set { this.mode = value; }
		}
	}

	/// <summary>A gesture starts.</summary>
	public class GestureStartingEventArgs : GestureEventArgs
	{
		public GestureStartingEventArgs( Control control, Point location ) : base( control, location ) { }
	}

	/// <summary>A gesture has ended.</summary>
	public class GestureCompletedEventArgs : GestureEventArgs
	{
		public GestureCompletedEventArgs( Control control, Point location ) : base( control, location ) { }
	}

	/// <summary>A pan gesture.</summary>
	public class PanGestureEventArgs : GestureEventArgs
	{
		public PanGestureEventArgs( Control control, Point location ) : base( control, location ) { }
	}

	/// <summary>A zoom gesture.</summary>
	public class ZoomGestureEventArgs : GestureEventArgs
	{
		public ZoomGestureEventArgs( Control control, Point location ) : base( control, location ) { }
	}

	/// <summary>A rotate gesture.</summary>
	public class RotateGestureEventArgs : GestureEventArgs
	{
		public RotateGestureEventArgs( Control control, Point location ) : base( control, location ) { }
	}

	/// <summary>A press-and-tap gesture.</summary>
	public class PressAndTapGestureEventArgs : GestureEventArgs
	{
		public PressAndTapGestureEventArgs( Control control, Point location ) : base( control, location ) { }
	}

	/// <summary>A two-finger tap gesture.</summary>
	public class TwoFingerTapGestureEventArgs : GestureEventArgs
	{
		public TwoFingerTapGestureEventArgs( Control control, Point location ) : base( control, location ) { }
	}

	/// <summary>A press-and-hold gesture.</summary>
	public class PressAndHoldGestureEventArgs : GestureEventArgs
	{
		public PressAndHoldGestureEventArgs( Control control, Point location ) : base( control, location ) { }
	}

	/// <summary>
	/// Takes the gesture messages of a control. Without a touch digitizer (as
	/// <see cref="TouchSupport.IsTouchSupported"/> tells) there are no gesture messages, and no
	/// manager is made.
	/// </summary>
	internal class GestureManager : IDisposable
	{
		private Control control;

		private GestureManager( Control control )
		{
			this.control = control;
		}

		/// <summary>The manager of the control, or null where the machine has no touch input.</summary>
		internal static GestureManager Create( Control control )
		{
			bool multiInput, deviceReady;
			if ( control == null || !TouchSupport.IsTouchSupported( out multiInput, out deviceReady ) )
				return null;

			return new GestureManager( control );
		}

		/// <summary>What touch input the machine offers: gestures with a multi-input digitizer, flicks with a single-input one, else none.</summary>
		internal static TouchSupportLevel TouchSupportLevel
		{
			get
			{
				bool multiInput, deviceReady;
				if ( !TouchSupport.IsTouchSupported( out multiInput, out deviceReady ) )
					return TouchSupportLevel.None;

				return multiInput ? TouchSupportLevel.Gestures : TouchSupportLevel.Flicks;
			}
		}

		/// <summary>The UltraControlBase the control is, or lies in.</summary>
		internal static UltraControlBase GetUltraControl( Control control )
		{
			for ( Control c = control; c != null; c = c.Parent )
			{
				UltraControlBase ultraControl = c as UltraControlBase;
				if ( ultraControl != null )
					return ultraControl;
			}

			return null;
		}

		public void Dispose()
		{
			this.control = null;
		}
	}
}
