using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// An embeddable editor that shows an integer between <see cref="MinValue"/> and <see cref="MaxValue"/>
	/// as the position of a thumb on a track. In edit mode the thumb is dragged, the track clicked or a key
	/// pressed to move it; each move sets the value and raises ValueChanged.
	/// </summary>
	public class TrackBarEditor : EmbeddableEditorBase
	{
		private int value;
		private int minValue;
		private int maxValue = 10;
		private int smallChange = 1;
		private int largeChange = 5;
		private TrackBarOrientation orientation = TrackBarOrientation.Horizontal;
		private TrackBarViewStyle viewStyle = TrackBarViewStyle.Default;
		private TrackBarActionSource lastActionSource = TrackBarActionSource.Keyboard;

		/// <summary>Creates a track bar editor with no default owner.</summary>
		public TrackBarEditor() : this( null )
		{
		}

		/// <summary>Creates a track bar editor whose owner, where none is given, is defaultOwner.</summary>
		public TrackBarEditor( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner )
		{
		}

		/// <summary>The least value.</summary>
		public int MinValue
		{
			get { return this.minValue; }
			set { this.minValue = value; }
		}

		/// <summary>The greatest value.</summary>
		public int MaxValue
		{
			get { return this.maxValue; }
			set { this.maxValue = value; }
		}

		/// <summary>The step of the arrow keys.</summary>
		public int SmallChange
		{
			get { return this.smallChange; }
			set { this.smallChange = value; }
		}

		/// <summary>The step of a click on the track and of Page Up and Page Down.</summary>
		public int LargeChange
		{
			get { return this.largeChange; }
			set { this.largeChange = value; }
		}

		/// <summary>The direction the thumb moves in.</summary>
		public TrackBarOrientation Orientation
		{
			get { return this.orientation; }
			set { this.orientation = value; }
		}

		/// <summary>The look of the track bar.</summary>
		public TrackBarViewStyle ViewStyle
		{
			get { return this.viewStyle; }
			set { this.viewStyle = value; }
		}

		/// <summary>The look drawn: Standard for Default.</summary>
		public TrackBarViewStyle ViewStyleResolved
		{
			get { return TrackBarViewStyle.Default == this.viewStyle ? TrackBarViewStyle.Standard : this.viewStyle; }
		}

		/// <summary>What moved the value last.</summary>
		public TrackBarActionSource LastActionSource
		{
			get { return this.lastActionSource; }
		}

		/// <summary>The value in edit mode; the value is kept between MinValue and MaxValue.</summary>
		public override object Value
		{
			get { return this.value; }
			set { this.SetEditorValueInternal( value ); }
		}

		/// <summary>
		/// Moves the value of the element being edited, raising ValueChanged when it changed; a value outside
		/// MinValue and MaxValue is taken to the nearer end.
		/// </summary>
		public void SetEditorValueWithEvents( int newValue, TrackBarActionSource source )
		{
			newValue = Math.Max( this.minValue, Math.Min( this.maxValue, newValue ) );
			this.lastActionSource = source;
			if ( newValue == this.value )
				return;

			this.value = newValue;
			if ( null != this.ElementBeingEdited )
				this.ElementBeingEdited.DirtyChildElements( true );
			this.RaiseValueChangedEvent();
		}

		/// <summary>Sets the value with no events (the owner's value was set).</summary>
		public override void SetEditorValueInternal( object newVal )
		{
			this.value = Math.Max( this.minValue, Math.Min( this.maxValue, Convert.ToInt32( newVal ) ) );
			if ( null != this.ElementBeingEdited )
				this.ElementBeingEdited.DirtyChildElements( true );
		}

		protected override object GetEditorValue()
		{
			return this.value;
		}

		/// <summary>The editor takes the owner's value on entering edit mode.</summary>
		protected override void OnAfterEnterEditMode()
		{
			EmbeddableUIElementBase element = this.ElementBeingEdited;
			this.value = this.GetOwnerValue( element.Owner, element.OwnerContext );
			base.OnAfterEnterEditMode();
		}

		/// <summary>The owner's value as an integer within the range (the least value when it has none).</summary>
		internal int GetOwnerValue( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			object ownerValue = null != owner ? owner.GetValue( ownerContext ) : null;
			int result = this.minValue;
			if ( null != ownerValue && DBNull.Value != ownerValue )
			{
				try
				{
					result = Convert.ToInt32( ownerValue );
				}
				catch ( FormatException )
				{
				}
				catch ( InvalidCastException )
				{
				}
			}
			return Math.Max( this.minValue, Math.Min( this.maxValue, result ) );
		}

		public override bool CanEditType( Type type )
		{
			return typeof( int ) == type || typeof( short ) == type || typeof( long ) == type || typeof( byte ) == type || typeof( decimal ) == type || typeof( double ) == type || typeof( float ) == type;
		}

		public override bool CanRenderType( Type type )
		{
			return this.CanEditType( type );
		}

		public override bool IsValid
		{
			get { return true; }
		}

		public override string CurrentEditText
		{
			get { return this.value.ToString(); }
		}

		public override bool CanFocus
		{
			get { return true; }
		}

		public override bool Focused
		{
			get
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;
				Control control = null != element && null != element.Owner ? element.Owner.GetControl( element.OwnerContext ) : null;
				return null != control && control.Focused;
			}
		}

		public override bool Focus()
		{
			EmbeddableUIElementBase element = this.ElementBeingEdited;
			Control control = null != element && null != element.Owner ? element.Owner.GetControl( element.OwnerContext ) : null;
			return null != control && control.Focus();
		}

		/// <summary>The arrow keys, Page Up, Page Down, Home and End move the thumb in edit mode.</summary>
		public override bool IsInputKey( Keys keyData )
		{
			if ( !this.IsInEditMode )
				return false;

			switch ( keyData )
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
				case Keys.PageUp:
				case Keys.PageDown:
				case Keys.Home:
				case Keys.End:
					return true;
			}
			return false;
		}

		/// <summary>Moves the thumb for a key (see IsInputKey); returns whether the key moved it.</summary>
		public bool PerformKey( Keys keyData )
		{
			if ( !this.IsInputKey( keyData ) )
				return false;

			int newValue = this.value;
			switch ( keyData )
			{
				case Keys.Left:
				case Keys.Up:
					newValue -= this.smallChange;
					break;
				case Keys.Right:
				case Keys.Down:
					newValue += this.smallChange;
					break;
				case Keys.PageUp:
					newValue -= this.largeChange;
					break;
				case Keys.PageDown:
					newValue += this.largeChange;
					break;
				case Keys.Home:
					newValue = this.minValue;
					break;
				case Keys.End:
					newValue = this.maxValue;
					break;
			}
			this.SetEditorValueWithEvents( newValue, TrackBarActionSource.Keyboard );
			return true;
		}

		public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
		{
			TrackBarEditor other = new TrackBarEditor( defaultOwner );
			other.InitializeFrom( this );
			return other;
		}

		protected override void InitializeFrom( EmbeddableEditorBase source )
		{
			base.InitializeFrom( source );
			TrackBarEditor other = source as TrackBarEditor;
			if ( null != other )
			{
				this.minValue = other.minValue;
				this.maxValue = other.maxValue;
				this.smallChange = other.smallChange;
				this.largeChange = other.largeChange;
				this.orientation = other.orientation;
				this.viewStyle = other.viewStyle;
			}
		}

		public override Type GetEmbeddableElementType()
		{
			return typeof( TrackBarEmbeddableUIElement );
		}

		public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement )
		{
			TrackBarEmbeddableUIElement element = previousElement as TrackBarEmbeddableUIElement;
			if ( null != element && ( element.Parent == parentElement || this.ElementBeingEdited == element ) )
			{
				element.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
				return element;
			}
			return new TrackBarEmbeddableUIElement( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
		}

		/// <summary>The thumb's size across the track plus a margin, and room for a short track along it.</summary>
		protected override Size GetSize( ref EditorSizeInfo sizeInfo )
		{
			Size thumb = TrackBarEmbeddableUIElement.GetThumbSize( this.orientation );
			return TrackBarOrientation.Horizontal == this.orientation
				? new Size( thumb.Width * 5, thumb.Height + 8 )
				: new Size( thumb.Width + 8, thumb.Height * 5 );
		}
	}
}
