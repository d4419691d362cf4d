namespace Infragistics.Win
{
	/// <summary>The element an embeddable editor shows an owner's value with.</summary>
	public abstract partial class EmbeddableUIElementBase : UIElement
	{
		private EmbeddableEditorOwnerBase owner;
		private EmbeddableEditorBase editor;
		private object ownerContext;
		private bool includeEditElements;
		private bool reserveSpaceForEditElements;
		private bool drawOuterBorders;
		private bool isToolTip;

		/// <summary>Raised when the mouse goes down on the element, before the editor acts on it.</summary>
		public event EmbeddableMouseDownEventHandler MouseDown;

		/// <summary>Creates the element under parentElement for the owner's context.</summary>
		protected EmbeddableUIElementBase( UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
			: base( parentElement )
		{
			this.Initialize( owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
		}

		/// <summary>Sets (again) what the element shows, so an element can be reused.</summary>
		public virtual void Initialize( EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
		{
			this.owner = owner;
			this.editor = editor;
			this.ownerContext = ownerContext;
			this.includeEditElements = includeEditElements;
			this.reserveSpaceForEditElements = reserveSpaceForEditElements;
			this.drawOuterBorders = drawOuterBorders;
			this.isToolTip = isToolTip;
			this.DirtyChildElements( false );
		}

		/// <summary>The owner whose value the element shows.</summary>
		public EmbeddableEditorOwnerBase Owner { get { return this.owner; } }

		/// <summary>The editor that made the element.</summary>
		public EmbeddableEditorBase Editor { get { return this.editor; } }

		/// <summary>The owner's context (cell, node ...) the element shows.</summary>
		public object OwnerContext { get { return this.ownerContext; } }

		/// <summary>Whether the edit-mode elements (buttons ...) are shown.</summary>
		public bool IncludeEditElements { get { return this.includeEditElements; } }

		/// <summary>Whether room is kept for the edit-mode elements while they are not shown.</summary>
		public bool ReserveSpaceForEditElements { get { return this.reserveSpaceForEditElements; } }

		/// <summary>Whether the element draws its outer borders.</summary>
		public bool DrawOuterBorders { get { return this.drawOuterBorders; } }

		/// <summary>Whether the element is shown in a tool tip.</summary>
		public bool IsToolTip { get { return this.isToolTip; } }

		/// <summary>Raises MouseDown; returns whether a handler ate the message.</summary>
		protected bool RaiseMouseDown( EmbeddableMouseDownEventArgs e )
		{
			if ( this.MouseDown != null )
				this.MouseDown( this, e );
			return e.EatMessage;
		}

		/// <summary>Whether this element is the one its editor is editing.</summary>
		public bool IsInEditMode
		{
			get { return this.editor != null && this.editor.ElementBeingEdited == this; }
		}
	}
}
