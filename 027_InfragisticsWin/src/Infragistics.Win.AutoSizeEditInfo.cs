namespace Infragistics.Win;

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Security;
using Infragistics.Win.Layout;
using Infragistics.Shared;
using System.Runtime.Versioning;

/// <summary>
/// Encapsulates information pertaining to an embedded controls Autosizing.
/// </summary>
internal class AutoSizeEditInfo
{
	#region Member Variables

	private bool							autoSize;
	private EmbeddableTextBox				control;
	private bool							processingAutoEdit;
	private System.Drawing.Size				startSize = System.Drawing.Size.Empty;
	private System.Drawing.Size				maxSize   = System.Drawing.Size.Empty;
	private bool							addExtraLineForPadding = true;
	private int								multiLineTextboxHeightPadding = -1;

	#endregion // Member Variables

	#region Constructor
	public AutoSizeEditInfo( EmbeddableTextBox control )
	{
		this.control = control;
	}
	#endregion // Constructor

    #region Properties

	public bool AutoSize
    {
        get
        {
			return this.autoSize;
        }
    }

	/// <summary>
	/// returns the initial size of the TextBox control.
	/// </summary>
	public System.Drawing.Size StartSize
    {
        get
        {
			return this.startSize;
        }
    }

	/// <summary>
	/// Returns the maximum size the control can be resized to. NOTE the control that this embeddable editor is
	/// oncan not exceed the bounds of the control that its attached to.
	/// </summary>
	public System.Drawing.Size MaxSize
    {
        get
        {
			return this.maxSize;
        }
    }

	/// <summary>
	/// Returns true if the MaxSize has a value that indicates that the control has a maximum size.
	/// </summary>
	public bool HasMaxSize
    {
        get
        {
			// Only an exact 0x0 size counts as "no maximum". A size with just one zero dimension
			// still counts as a maximum.
			return this.maxSize != System.Drawing.Size.Empty;

        }
    }

	/// <summary>
	/// Returns true if the StartSize has a value that indicates that the control has a specific starting size.
	/// </summary>
	public bool HasStartSize
    {
        get
        {
			return this.startSize != System.Drawing.Size.Empty;
        }
    }

	/// <summary>
	/// Returns or sets a flag that indicates that the control is currently processing an auto edit.
	/// </summary>
	public bool ProcessingAutoEdit
    {
        get
        {
			return this.processingAutoEdit;
        }
        set
        {
			this.processingAutoEdit = value;
        }
    }

	public bool AddExtraLineForPadding
    {
        get
        {
			return this.addExtraLineForPadding;
        }

    }

	public int MultiLineTextboxHeightPadding
    {
        get
        {
			return this.multiLineTextboxHeightPadding;
        }

    }

	#endregion // Properties

	#region Methods
	/// <summary>
	/// Returns early without enabling autosizing when the control has no owning element, so
	/// AutoSize stays false and the sizes keep their previous values.
	/// </summary>
	public void Initialize( System.Drawing.Size startSize, System.Drawing.Size maxSize )
	{
		if ( this.control.OwningElement == null )
			return;

		this.autoSize			= true;
		this.startSize			= startSize;
		this.maxSize			= maxSize;

		// Clamp only when both sizes are set, since an empty MaxSize means no limit. A start of
		// 300x40 with a max of 200x100 becomes 200x40.
		if ( this.HasStartSize && this.HasMaxSize )
		{
			this.startSize.Width    = Math.Min( this.StartSize.Width,  this.MaxSize.Width );
			this.startSize.Height   = Math.Min( this.StartSize.Height, this.MaxSize.Height );
		}

		if ( this.HasStartSize )
			this.control.SetBounds(this.control.Left, this.control.Top, this.StartSize.Width, this.StartSize.Height);
		
		
		// Only set the border style to fixed single if the control is larger
		// than the element it is covering up
		Rectangle ctlRect = this.control.OwningElement.Rect;

		// Space from the control's top-left corner to the owning element's bottom-right. A border
		// is added only when the start size overflows it in either direction.
		int    extrnalWidth  = ctlRect.Right  - this.control.Left;
		int    extrnalHeight = ctlRect.Bottom - this.control.Top;

		if ( this.StartSize.Width > extrnalWidth ||	this.StartSize.Height > extrnalHeight )
			this.control.SetBorderStyle( System.Windows.Forms.BorderStyle.FixedSingle );
	}

	public void Initialize( AutoSizeEditInfoParameters parameters )
	{
		// The padding values below are stored even when the call above returned early for lack of
		// an owning element.
		this.Initialize( parameters.startSize, parameters.maxSize );
		this.addExtraLineForPadding = parameters.addExtraLineForPadding;
		this.multiLineTextboxHeightPadding = parameters.multiLineTextboxHeightPadding;
	}

	public void Reset()
	{
		this.autoSize			= false;
		this.startSize			= System.Drawing.Size.Empty;
		this.maxSize			= System.Drawing.Size.Empty;
		this.processingAutoEdit = false;


		// The border is only reverted on a live control. The padding settings are left unchanged.
		if ( this.control != null && !this.control.IsDisposed && !this.control.Disposing )
			this.control.SetBorderStyle( System.Windows.Forms.BorderStyle.None );
		
	}
	#endregion // Methods

}
