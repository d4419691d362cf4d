using System;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// A <see cref="ButtonUIElementBase"/> derived class that positions a
	/// <see cref="TextUIElement"/> as a child element.
	/// </summary>
	public abstract class ButtonWithTextUIElementBase : ButtonUIElementBase
	{
		#region Private Vars
		
		/// <summary>
		/// The textual part of this button
		/// </summary>
		protected TextUIElement textElement;
		#endregion Private Vars

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="ButtonWithTextUIElementBase"/>.
		/// </summary>
		/// <param name="parent">The parent element</param>
		protected ButtonWithTextUIElementBase(UIElement parent)
			: base(parent) { }
		#endregion Constructor

		#region Base Class Overrides

		#region InitAppearance
		/// <summary>
		/// Initializes an appearance structure to be used by <see cref="DrawButton"/> when
		/// resolving appearance properties.
		/// </summary>
		/// <param name="appearance">The appearance to initialize by setting property values and request props</param>
		/// <param name="requestedProps">The properties that are being request to be resolved by the time this method returns. Generally properties are removed from the flags as they are set on appearances in order to optimize resolution</param>
		protected override void InitAppearance(ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps)
		{
			#region TextHAlign

			// Centre the text horizontally by default, but only when the caller asked for
			// TextHAlign and nothing earlier set it; clearing the flag stops the base class from
			// resolving it again.
			if (0 != (requestedProps & AppearancePropFlags.TextHAlign) &&
				false == appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps &=
					~AppearancePropFlags.TextHAlign;
			}

			#endregion TextHAlign
			#region TextVAlign

			// Same rule as above for vertical alignment: Middle is only a fallback for a
			// requested, still unset property.
			if ((requestedProps & AppearancePropFlags.TextVAlign) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			#endregion TextVAlign
			
			// The base call runs last so the button defaults above take priority over whatever the
			// base class would fill in for the same flags.
			base.InitAppearance(ref appearance, ref requestedProps);
		} 
		#endregion InitAppearance

		#region PositionChildElements
		/// <summary>
		/// Allows derived classes to position any child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The child list is rebuilt from scratch on each layout, so a text element removed by
			// setting Text to null drops out here.
			if (this.childElementsCollection != null)
				this.childElementsCollection.Clear();

			if (this.textElement == null)
				return;

			this.ChildElements.Add(this.textElement);

			// The text rect comes from the derived TextRect, which for ButtonUIElement shifts with
			// the pressed state.
			this.textElement.Rect = this.TextRect;
		} 
		#endregion PositionChildElements

		#region OnClick
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal protected override void OnClick()
		{
			// Click is raised only if the left button went down on this element, so a release
			// after a press elsewhere does not fire it.
			if (!leftButtonDown)
				return;

			this.FireClickEvent();
		}
		#endregion OnClick
		#endregion Base Class Overrides

		#region Properties

		#region Text
		/// <summary>
		/// Gets or sets the text of this button.
		/// </summary>
		public string Text
		{
			// Returns null when no text element exists, which is also the state after Text is set
			// to null.
			get
			{
				if (null != this.textElement)
					return this.textElement.Text;

				return null;
			}
			set
			{
				// A null value discards the text element entirely; an empty string keeps or
				// creates one with empty text.
				if (value == null)
				{
					this.textElement = null;
				}
				else if (this.textElement == null)
				{
					this.textElement = new TextUIElement(this, value);
				}
				else
				{
					this.textElement.Text = value;
				}

				// Marking the children dirty makes the next layout add or remove the text element
				// and recompute its rect.
				this.childElementsCollectionDirty = true;

				// Skip invalidation while the parent is drawing, since that paint pass already
				// covers this element.
				if (!this.Parent.IsDrawing)
					this.Invalidate(false);
			}
		} 
		#endregion Text

		#region Vertical
		/// <summary>
		/// Indicates whether the text element of this button is drawn vertically
		/// from bottom to top or from top to bottom.
		/// </summary>
		public bool Vertical
		{
			// Without a text element the button always reports false, and the setter below ignores
			// the value.
			get
			{
				return this.textElement != null && this.textElement.Vertical;
			}
			set
			{
				// Vertical is stored on the text element, so setting it before Text has no effect.
				if (this.textElement == null)
					return;

				this.textElement.Vertical = value;
				this.childElementsCollectionDirty = true;

				if (!this.Parent.IsDrawing)
					this.Invalidate(false);
			}
		}
		#endregion Vertical

		#region TextHAlign
		/// <summary>
		/// Gets or sets the horizontal alignment of the text within the text element rectangle.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Member of <b>HAlign</b> enumeration - specifies the horizontal alignment of
		/// the text within the text element.If the Vertical property is True, this
		/// property aligns the text vertically within the text element.
		/// </p>
		/// <p class="body">
		/// The <b>TextHAlign</b> property is similar to the Anchors property in Visual
		/// Basic.
		/// </p>
		/// </remarks>
		/// <seealso cref="Text"/>
		/// <seealso cref="Vertical"/>
		/// <seealso cref="TextVAlign"/>
		public HAlign TextHAlign
		{
			get
			{
				if (null != this.textElement)
					return this.textElement.TextHAlign;

				return HAlign.Default;
			}
			set
			{
				// With no text element the value is silently dropped; an equal value returns
				// early, before validation.
				if (null == this.textElement ||
					this.textElement.TextHAlign == value)
					return;

				// Rejects numeric casts that are not named HAlign members; the check runs only
				// when the value actually changes.
				if (!Enum.IsDefined(typeof(HAlign), value))
					throw new ArgumentException();

				this.textElement.TextHAlign = value;
				this.childElementsCollectionDirty = true;

				if (!this.Parent.IsDrawing)
					this.Invalidate();
			}
		}
		#endregion TextHAlign

		#region TextVAlign
		/// <summary>
		/// Gets or sets the v alignment of the text within the text element rectangle.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Member of <b>VAlign</b> enumeration - specifies the vertical alignment of
		/// the text within the text element.If the Vertical property is True, this
		/// property aligns the text horizontally within the text element.
		/// </p>
		/// <p class="body">
		/// The <b>TextVAlign</b> property is similar to the Anchors property in Visual
		/// Basic.
		/// </p>
		/// </remarks>
		/// <seealso cref="Text"/>
		/// <seealso cref="Vertical"/>
		/// <seealso cref="TextHAlign"/>
		public VAlign TextVAlign
		{
			get
			{
				if (null != this.textElement)
					return this.textElement.TextVAlign;

				return VAlign.Default;
			}
			set
			{
				if (null == this.textElement ||
					this.textElement.TextVAlign == value)
					return;

				// Rejects numeric casts that are not named VAlign members; the check runs only
				// when the value actually changes.
				if (!Enum.IsDefined(typeof(VAlign), value))
					throw new ArgumentException();

				this.textElement.TextVAlign = value;
				this.childElementsCollectionDirty = true;

				if (!this.Parent.IsDrawing)
					this.Invalidate();
			}
		}
		#endregion TextVAlign

		#region TextRect

		/// <summary>
		/// Returns the rectangle that the text should be drawn within
		/// </summary>
		public abstract Rectangle TextRect { get; }

		#endregion TextRect
		#endregion Properties
	}
}
