using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// The splitter bar's element: dragging it with the left button resizes the splitter owner's
	/// target through a <see cref="SplitDragManager"/>.
	/// </summary>
	public class UltraSplitterUIElement : UIElement
	{
		#region Nested types : drag infos

		/// <summary>Tells the splitter's owner that a drag began.</summary>
		public class UltraSplitterUIElementDragStartInfo
		{
			private Orientation orientation;

			/// <summary>Initializes the info with the splitter's orientation.</summary>
			public UltraSplitterUIElementDragStartInfo( Orientation orientation )
			{
				this.orientation = orientation;
			}

			/// <summary>The splitter's orientation.</summary>
			public Orientation Orientation { get { return this.orientation; } }
		}

		/// <summary>Tells the splitter's owner that a drag was cancelled.</summary>
		public class UltraSplitterUIElementDragCancelledInfo
		{
			private Orientation orientation;

			/// <summary>Initializes the info with the splitter's orientation.</summary>
			public UltraSplitterUIElementDragCancelledInfo( Orientation orientation )
			{
				this.orientation = orientation;
			}

			/// <summary>The splitter's orientation.</summary>
			public Orientation Orientation { get { return this.orientation; } }
		}

		/// <summary>
		/// Tells the splitter's owner where a drag has moved; the owner may change
		/// <see cref="NewTargetExtent"/>, which the drag then takes.
		/// </summary>
		public class UltraSplitterUIElementDraggingInfo
		{
			private Orientation orientation;
			private Point location;
			private int originalTargetExtent;
			private int newTargetExtent;
			private int minExtent;
			private int maxExtent;

			/// <summary>Initializes the info.</summary>
			public UltraSplitterUIElementDraggingInfo( Orientation orientation, Point location, int originalTargetExtent, int newTargetExtent, int minExtent, int maxExtent )
			{
				this.orientation = orientation;
				this.location = location;
				this.originalTargetExtent = originalTargetExtent;
				this.newTargetExtent = newTargetExtent;
				this.minExtent = minExtent;
				this.maxExtent = maxExtent;
			}

			/// <summary>The splitter's orientation.</summary>
			public Orientation Orientation { get { return this.orientation; } }
			/// <summary>The mouse position in control coordinates.</summary>
			public Point Location { get { return this.location; } }
			/// <summary>The target's extent before the drag.</summary>
			public int OriginalTargetExtent { get { return this.originalTargetExtent; } }
			/// <summary>The target's extent the drag proposes.</summary>
			public int NewTargetExtent { get { return this.newTargetExtent; } set { this.newTargetExtent = value; } }
			/// <summary>The smallest extent allowed.</summary>
			public int MinExtent { get { return this.minExtent; } }
			/// <summary>The largest extent allowed.</summary>
			public int MaxExtent { get { return this.maxExtent; } }
		}

		/// <summary>Tells the splitter's owner that a drag ended and the new extent was set.</summary>
		public class UltraSplitterUIElementDragCompletedInfo
		{
			private Orientation orientation;
			private Point location;
			private int originalTargetExtent;
			private int minExtent;
			private int maxExtent;

			/// <summary>Initializes the info.</summary>
			public UltraSplitterUIElementDragCompletedInfo( Orientation orientation, Point location, int originalTargetExtent, int minExtent, int maxExtent )
			{
				this.orientation = orientation;
				this.location = location;
				this.originalTargetExtent = originalTargetExtent;
				this.minExtent = minExtent;
				this.maxExtent = maxExtent;
			}

			/// <summary>The splitter's orientation.</summary>
			public Orientation Orientation { get { return this.orientation; } }
			/// <summary>The mouse position in control coordinates.</summary>
			public Point Location { get { return this.location; } }
			/// <summary>The target's extent before the drag.</summary>
			public int OriginalTargetExtent { get { return this.originalTargetExtent; } }
			/// <summary>The smallest extent allowed.</summary>
			public int MinExtent { get { return this.minExtent; } }
			/// <summary>The largest extent allowed.</summary>
			public int MaxExtent { get { return this.maxExtent; } }
		}

		#endregion Nested types : drag infos

		private ISplitterOwner splitterOwner;
		private SplitDragManager splitDragManager;

		/// <summary>Initializes the element for the given splitter owner.</summary>
		public UltraSplitterUIElement( UIElement parent, ISplitterOwner splitterOwner ) : base( parent )
		{
			this.splitterOwner = splitterOwner;
		}

		/// <summary>The owner of the splitter.</summary>
		public ISplitterOwner SplitterOwner { get { return this.splitterOwner; } }

		/// <summary>True when the splitter is docked left or right, so it is dragged sideways.</summary>
		public bool IsVertical
		{
			get
			{
				DockStyle dock = this.splitterOwner.SplitterDock;
				return dock == DockStyle.Left || dock == DockStyle.Right;
			}
		}

		/// <summary>Starts a drag on a left button press and takes the mouse capture.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;

			if ( null == this.splitDragManager )
				this.splitDragManager = new SplitDragManager( this );

			if ( !this.splitDragManager.DragStart( e.Location ) )
				return false;

			captureMouseForElement = this;
			return true;
		}

		/// <summary>Moves the drag preview while dragging.</summary>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			if ( null != this.splitDragManager && this.splitDragManager.IsDragging )
				this.splitDragManager.DragMove( e.Location );
		}

		/// <summary>Ends the drag, which sets the target's new extent.</summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			if ( null == this.splitDragManager || !this.splitDragManager.IsDragging )
				return false;

			this.splitDragManager.DragEnd( e.Location );
			return true;
		}

		/// <summary>Releases the drag's resources.</summary>
		protected override void OnDispose()
		{
			if ( null != this.splitDragManager )
			{
				this.splitDragManager.Dispose();
				this.splitDragManager = null;
			}

			base.OnDispose();
		}
	}
}
