using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A track bar: a <see cref="TrackBarEditor"/> shows <see cref="Value"/> as the thumb's place between
	/// <see cref="MinValue"/> and <see cref="MaxValue"/>. Dragging the thumb, clicking the track or the
	/// arrow, Page, Home and End keys move it and raise <see cref="ValueChanged"/>; setting Value outside the
	/// range throws.
	/// </summary>
	[LicenseProvider( typeof( UltraLicenseProvider ) ), UltraLicense( "UltraTrackBar" )]
	[DefaultProperty( "Value" ), DefaultEvent( "ValueChanged" )]
	public class UltraTrackBar : UltraControlBase, IUltraLicensedComponent, IProvidesEmbeddableEditor, ISupportInitialize
	{
		private UltraLicense license;
		private TrackBarEditor editor;
		private TrackBarOwner owner;
		private TrackBarUIElement controlElement;
		private int value;

		/// <summary>Raised when the value changed.</summary>
		public event EventHandler ValueChanged;

		/// <summary>Creates a track bar from 0 to 10.</summary>
		public UltraTrackBar()
		{
			try
			{
				// A missing license file is tolerated, leaving the license null.
				this.license = LicenseManager.Validate( this.GetType(), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			this.owner = new TrackBarOwner( this );
			this.editor = new TrackBarEditor( this.owner );
			this.editor.ValueChanged += new EventHandler( this.OnEditorValueChanged );
			this.SetStyle( ControlStyles.Selectable, true );
			this.Size = new Size( 150, 30 );
		}

		UltraLicense IUltraLicensedComponent.License { get { return this.license; } }

		/// <summary>The control's main element.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new TrackBarUIElement( this );
				return this.controlElement;
			}
		}

		/// <summary>The control's editor.</summary>
		[Browsable( false )]
		public EmbeddableEditorBase Editor { get { return this.editor; } }

		/// <summary>The least value; a greater Value is kept, a smaller one is raised to it.</summary>
		public int MinValue
		{
			get { return this.editor.MinValue; }
			set
			{
				this.editor.MinValue = value;
				if ( this.editor.MaxValue < value )
					this.editor.MaxValue = value;
				this.KeepValueInRange();
			}
		}

		/// <summary>The greatest value; a smaller Value is kept, a greater one is lowered to it.</summary>
		public int MaxValue
		{
			get { return this.editor.MaxValue; }
			set
			{
				this.editor.MaxValue = value;
				if ( this.editor.MinValue > value )
					this.editor.MinValue = value;
				this.KeepValueInRange();
			}
		}

		/// <summary>The step of the arrow keys.</summary>
		public int SmallChange
		{
			get { return this.editor.SmallChange; }
			set { this.editor.SmallChange = value; }
		}

		/// <summary>The step of a click on the track and of Page Up and Page Down.</summary>
		public int LargeChange
		{
			get { return this.editor.LargeChange; }
			set { this.editor.LargeChange = value; }
		}

		/// <summary>The value: between MinValue and MaxValue, else ArgumentOutOfRangeException is thrown.</summary>
		public int Value
		{
			get { return this.value; }
			set
			{
				if ( value < this.MinValue || value > this.MaxValue )
					throw new ArgumentOutOfRangeException( "Value", value, "The value must be between MinValue (" + this.MinValue + ") and MaxValue (" + this.MaxValue + ")." );

				this.SetValue( value );
			}
		}

		/// <summary>The value as an object (for binding); an integer when set.</summary>
		[Browsable( false )]
		public object ValueObject
		{
			get { return this.value; }
			set { this.Value = Convert.ToInt32( value ); }
		}

		private void SetValue( int newValue )
		{
			if ( newValue == this.value )
				return;

			this.value = newValue;
			if ( this.editor.IsInEditMode && (int)this.editor.Value != newValue )
				this.editor.SetEditorValueInternal( newValue );
			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements();
			this.Invalidate();
			this.OnValueChanged( EventArgs.Empty );
		}

		private void KeepValueInRange()
		{
			this.SetValue( Math.Max( this.MinValue, Math.Min( this.MaxValue, this.value ) ) );
			if ( null != this.controlElement )
				this.controlElement.DirtyChildElements();
		}

		private void OnEditorValueChanged( object sender, EventArgs e )
		{
			this.SetValue( (int)this.editor.Value );
		}

		/// <summary>Raises <see cref="ValueChanged"/>.</summary>
		protected virtual void OnValueChanged( EventArgs e )
		{
			EventHandler handler = this.ValueChanged;
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>Once created, the editor's element is laid out so it takes the keys at once.</summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			this.ControlUIElement.VerifyChildElements( false );
		}

		/// <summary>The keys that move the thumb are input keys.</summary>
		protected override bool IsInputKey( Keys keyData )
		{
			return this.editor.IsInputKey( keyData ) || base.IsInputKey( keyData );
		}

		/// <summary>A key that moves the thumb goes to the editor.</summary>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );
			if ( !e.Handled && this.editor.PerformKey( e.KeyData ) )
				e.Handled = true;
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		/// <summary>The owner the track bar gives its editor: the control's value and control.</summary>
		internal class TrackBarOwner : EmbeddableEditorOwnerBase
		{
			private UltraTrackBar trackBar;

			internal TrackBarOwner( UltraTrackBar trackBar )
			{
				this.trackBar = trackBar;
			}

			public override object GetValue( object ownerContext )
			{
				return this.trackBar.Value;
			}

			public override Type GetDataType( object ownerContext )
			{
				return typeof( int );
			}

			public override Control GetControl( object ownerContext )
			{
				return this.trackBar;
			}

			public override bool DesignMode
			{
				get { return this.trackBar.DesignMode; }
			}

			public override EmbeddableEditorBase GetEditor( object ownerContext )
			{
				return this.trackBar.editor;
			}
		}

		/// <summary>The root element of a track bar: the editor's element, kept in edit mode.</summary>
		internal class TrackBarUIElement : ControlUIElementBase
		{
			private EmbeddableUIElementBase embeddableElement;

			internal TrackBarUIElement( UltraTrackBar trackBar )
				: base( trackBar, trackBar )
			{
			}

			private UltraTrackBar TrackBar { get { return (UltraTrackBar)this.Control; } }

			protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
			{
				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && appearance.BackColor.IsEmpty )
				{
					appearance.BackColor = this.Control.BackColor;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}
			}

			protected override void PositionChildElements()
			{
				UltraTrackBar trackBar = this.TrackBar;
				this.embeddableElement = trackBar.editor.GetEmbeddableElement( this, trackBar.owner, trackBar, false, false, false, false, this.embeddableElement );
				this.embeddableElement.Rect = this.RectInsideBorders;
				this.ChildElements.Clear();
				this.ChildElements.Add( this.embeddableElement );

				if ( trackBar.editor.ElementBeingEdited != this.embeddableElement && !trackBar.DesignMode )
					trackBar.editor.EnterEditMode( this.embeddableElement );
			}
		}
	}
}
