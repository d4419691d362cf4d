using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The base of the button elements: a pressed state that follows the left mouse button while
	/// it is over the element, button borders, and a click when the button is let go over it.
	/// </summary>
	public abstract partial class ButtonUIElementBase : UIElement
	{
		/// <summary>Whether the left button went down on this element (and is still down).</summary>
		protected bool leftButtonDown;
		private bool mouseOver;
		private UIElementButtonStyle buttonStyle = UIElementButtonStyle.Button;
		private bool isDefaultButton;

		/// <summary>Raised when the button is clicked.</summary>
		public event UIElementEventHandler ElementClick;

		/// <summary>Creates a button element.</summary>
		protected ButtonUIElementBase( UIElement parent )
			: base( parent )
		{
		}

		/// <summary>The style the button is drawn in.</summary>
		public virtual UIElementButtonStyle ButtonStyle
		{
			get { return this.buttonStyle; }
			set { this.buttonStyle = value; }
		}

		/// <summary>The kind of button.</summary>
		public virtual UIElementButtonType ButtonType
		{
			get { return UIElementButtonType.PushButton; }
		}

		/// <summary>The state of the button: pressed while the left button is down over it.</summary>
		public virtual UIElementButtonState ButtonState
		{
			get
			{
				UIElementButtonState state = UIElementButtonState.Normal;
				if ( this.mouseOver )
					state |= UIElementButtonState.MouseOver;
				if ( this.leftButtonDown )
					state |= UIElementButtonState.MouseDown;
				return state;
			}
			set
			{
				this.mouseOver = 0 != ( value & UIElementButtonState.MouseOver );
				this.leftButtonDown = 0 != ( value & UIElementButtonState.MouseDown );
			}
		}

		/// <summary>Whether the button is the dialog's default button (drawn with a focus rectangle).</summary>
		public bool IsDefaultButton
		{
			get { return this.isDefaultButton; }
			set { this.isDefaultButton = value; }
		}

		/// <summary>Whether the button enters its pressed state under the left mouse button.</summary>
		protected virtual bool IsButtonStyleMouseActive
		{
			get { return true; }
		}

		/// <summary>The rectangle inside the button's borders.</summary>
		public Rectangle RectInsideButtonBorders
		{
			get
			{
				Rectangle rect = this.Rect;
				rect.Inflate( -2, -2 );
				return rect;
			}
		}

		/// <summary>Called when the state of the button changes.</summary>
		protected virtual void InvalidateBtnStateArea()
		{
			this.Invalidate();
			this.OnButtonStateChange();
		}

		/// <summary>Raises <see cref="ElementClick"/>.</summary>
		protected virtual void FireClickEvent()
		{
			UIElementEventHandler handler = this.ElementClick;
			if ( handler != null )
				handler( this, new UIElementEventArgs( this ) );
		}

		/// <summary>Takes the left button down.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left || !this.IsButtonStyleMouseActive )
				return false;

			this.leftButtonDown = true;
			this.mouseOver = true;
			captureMouseForElement = this;
			this.InvalidateBtnStateArea();
			return true;
		}

		/// <summary>Lets the left button go: a click when it is over the button.</summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			if ( !this.leftButtonDown )
				return false;

			bool over = this.Rect.Contains( e.Location );
			if ( over )
				this.OnClick();

			this.leftButtonDown = false;
			this.InvalidateBtnStateArea();
			return true;
		}

		/// <summary>Follows the mouse in and out of the button while the left button is down.</summary>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			bool over = this.Rect.Contains( e.Location );
			if ( over != this.mouseOver )
			{
				this.mouseOver = over;
				this.InvalidateBtnStateArea();
			}
		}

		/// <summary>The mouse is over the button.</summary>
		protected override void OnMouseEnter()
		{
			this.mouseOver = true;
			this.InvalidateBtnStateArea();
		}

		/// <summary>The mouse has left the button.</summary>
		protected override void OnMouseLeave()
		{
			this.mouseOver = false;
			this.InvalidateBtnStateArea();
		}

		/// <summary>Draws the button's 3D borders, sunken while pressed.</summary>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			bool pressed = ( this.ButtonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver;
			ControlPaint.DrawBorder3D( drawParams.Graphics, this.Rect, pressed ? Border3DStyle.Sunken : Border3DStyle.Raised );
		}

		/// <summary>The accessible object of a button element.</summary>
		public class ButtonElementAccessibleObject
		{
			private readonly UIElementAccessibleObject accessibleObject;

			/// <summary>Creates the accessible object of the button with the given name.</summary>
			public ButtonElementAccessibleObject( ButtonUIElementBase element, string name )
			{
				this.accessibleObject = new UIElementAccessibleObject( element, AccessibleRole.PushButton, name );
			}

			/// <summary>The accessible object.</summary>
			public AccessibleObject AccessibleObject { get { return this.accessibleObject; } }
		}
	}

	/// <summary>
	/// The accessible object of an element: its role, name and bounds on the screen.
	/// </summary>
	public class UIElementAccessibleObject : AccessibleObject
	{
		private readonly UIElement element;
		private readonly AccessibleRole role;
		private readonly string name;
		private readonly string description;

		/// <summary>Creates the accessible object of the element with the given role.</summary>
		public UIElementAccessibleObject( UIElement element, AccessibleRole role )
			: this( element, role, null )
		{
		}

		/// <summary>Creates the accessible object of the element with the given role and name.</summary>
		public UIElementAccessibleObject( UIElement element, AccessibleRole role, string name )
		{
			this.element = element;
			this.role = role;
			this.name = name;
		}

		/// <summary>Creates the accessible object of the element with the given role, name and description.</summary>
		public UIElementAccessibleObject( UIElement element, AccessibleRole role, string name, string description )
			: this( element, role, name )
		{
			this.description = description;
		}

		/// <summary>The description.</summary>
		public override string Description { get { return this.description; } }

		/// <summary>The control whose thread the accessible object's calls run on.</summary>
		protected virtual Control GetMarshallingControl()
		{
			return this.element.Control;
		}

		/// <summary>The element.</summary>
		public UIElement UIElement { get { return this.element; } }

		/// <summary>The accessible object to hand to accessibility clients (this object).</summary>
		public AccessibleObject AccessibleObject { get { return this; } }

		/// <summary>The role.</summary>
		public override AccessibleRole Role { get { return this.role; } }

		/// <summary>The name.</summary>
		public override string Name { get { return this.name; } set { } }

		/// <summary>The element's rectangle on the screen.</summary>
		public override Rectangle Bounds
		{
			get
			{
				Control control = this.element.Control;
				return control != null ? control.RectangleToScreen( this.element.Rect ) : this.element.Rect;
			}
		}

		/// <summary>The accessible object of the element's parent.</summary>
		public override AccessibleObject Parent
		{
			get
			{
				UIElement parent = this.element.Parent;
				if ( parent != null )
					return parent.AccessibilityInstance;

				Control control = this.element.Control;
				return control != null ? control.AccessibilityObject : null;
			}
		}

		/// <summary>Moves to another element.</summary>
		public override AccessibleObject Navigate( AccessibleNavigation navdir )
		{
			return this.element.Navigate( navdir, null );
		}
	}
}

namespace Infragistics.Win
{
	/// <summary>The kinds of button element.</summary>
	public enum UIElementButtonType
	{
		PushButton = 0,
		StateButton,
		CheckBox,
		RadioButton,
		Toggle,
	}
}
