/*
 * UI elements for the buttons of an UltraNavigationBar, built as three layers that pass control
 * down through overrides. NavigationBarButtonUIElementBase raises a Click event, records the last
 * mouse button pressed, shows and hides tooltips on hover and leave, and provides a
 * child-positioning hook. It also builds an accessible object that moves between the bar's flat
 * list of accessible elements. LocationButtonUIElementBase ties a button to its parent
 * LocationUIElement and combines a LocationUIState from that parent and its location, which drives
 * appearance, border insets, border drawing and the IAccessibleEntity answers.
 * LocationDropDownButtonUIElement places a centred image child and reports a left mouse press to
 * the bar as a drop-down click. Its accessible object exposes the expanded drop-down list's
 * elements as its children.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc.UltraWinNavigationBar;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	#region NavigationBarButtonUIElementBase

	public abstract class NavigationBarButtonUIElementBase : ButtonUIElementBase
	{
		#region Private Vars

		/// <summary>
		/// Created the first time AccessibilityInstance is read and reused after that, so the
		/// element keeps one accessible object for its lifetime.
		/// </summary>
		NavigationBarButtonUIElementAccessibleObject accessibleInstance;

		/// <summary>
		/// Set in OnMouseDown and read through LastMouseButtonDown.
		/// </summary>
		private MouseButtons lastButtonDown;

		#endregion //Private Vars

		#region Constructor

		public NavigationBarButtonUIElementBase(UIElement parentElement)
			: base(parentElement) { }

		#endregion //Constructor

		#region Events

		/// <summary>
		/// Raised from OnClick with the navigation bar as the sender, and only when the owning
		/// control is an UltraNavigationBar.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public event UIElementEventHandler Click;

		#endregion Events

		#region Properties

		#region Public

		/// <summary>
		/// Null when the owning control is not an UltraNavigationBar; most members below check for
		/// that case and fall back to an empty or default result.
		/// </summary>
		public UltraNavigationBar NavigationBar
		{
			get { return this.Control as UltraNavigationBar; }
		}

		public override UIElementButtonStyle ButtonStyle { get { return UIElementButtonStyle.WindowsVista; } }

		/// <summary>
		/// Resolves the styling role through the bar's ComponentRole, using the RoleId each
		/// subclass supplies; yields null when there is no bar or the role is not an
		/// UltraNavigationBarRole.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraNavigationBar navigationBar = this.NavigationBar;
				UltraNavigationBarRole role = (null != navigationBar) ? navigationBar.ComponentRole as UltraNavigationBarRole : null;
				if (null == role)
					return null;
				return role.FromRoleId(this.RoleId);
			}
		}

		/// <summary>
		/// Rect is in the bar's client coordinates, so it is converted through the bar; without a
		/// bar the result is Rectangle.Empty.
		/// </summary>
		public Rectangle ScreenRect
		{
			get
			{
				UltraNavigationBar navigationBar = this.NavigationBar;
				if (null == navigationBar)
					return Rectangle.Empty;
				return navigationBar.RectangleToScreen(this.Rect);
			}
		}

		#endregion

		#region Protected

		/// <summary>
		/// Returning true makes the base deliver OnMouseHover, which is what shows the tooltip.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get { return true; }
		}

		#endregion //Protected

		#region Internal

		internal MouseButtons LastMouseButtonDown
		{
			get
			{
				return this.lastButtonDown;
			}
		}

		internal abstract UltraNavigationBarApplicationStylingRole RoleId { get; }

		/// <summary>
		/// Tooltips are suppressed while any location is expanded (ExpandedLocation is set) or when
		/// no bar owns the element.
		/// </summary>
		internal bool ShouldDisplayToolTip
		{
			get
			{
				UltraNavigationBar navBar = this.NavigationBar;
				return (null != navBar) && (null == navBar.ExpandedLocation);
			}
		}

		#endregion //Internal

		#endregion //Properties

		#region Methods

		#region Protected

		/// <summary>
		/// Base click handling runs first; the Click event follows only when there are subscribers
		/// and a bar to pass as the sender.
		/// </summary>
		protected internal override void OnClick()
		{
			base.OnClick();

			if (this.Click != null &&
				this.NavigationBar != null)
				this.Click(this.NavigationBar, new UIElementEventArgs(this));
		}

		/// <summary>
		/// The button is stored before delegating, so the value is already current while the base
		/// handles the press.
		/// </summary>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			this.lastButtonDown = e.Button;
			return base.OnMouseDown(e, adjustableArea,ref captureMouseForElement);
		}

		#endregion //Protected

		#region Internal

        /// <summary>
        /// Hook for subclasses, which get the previous children so they can reuse them; this
        /// default adds nothing, so a subclass that does not override it ends up with no child
        /// elements.
        /// </summary>
        internal virtual void PositionChildElements(
			UIElementsCollection oldElements,
			Rectangle rectInsideBorders) { }

		#endregion //Internal

		#region Overrides

		/// <summary>
		/// Subclass overrides can pull reusable elements out of oldElements with
		/// ExtractExistingElement and add them to the newly created ChildElements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;

			// null this out so it will be recreated when it's used
			// (use the non-copied version from here on)
			this.childElementsCollection = null;

			this.PositionChildElements(oldElements, this.RectInsideBorders);
		}

		#endregion //Overrides

		#region ToolTip Related

		/// <summary>
		/// The tooltip is requested before base hover handling runs.
		/// </summary>
		protected override void OnMouseHover()
		{
			if (this.ShouldDisplayToolTip)
				this.DisplayToolTip();

			base.OnMouseHover();
		}

		/// <summary>
		/// Default shows nothing; location buttons override this.
		/// </summary>
		internal virtual void DisplayToolTip() { }

		/// <summary>
		/// Hides the bar's tooltip on every leave, whether or not this element showed one.
		/// </summary>
		protected override void OnMouseLeave()
		{
			base.OnMouseLeave();

			UltraNavigationBar navBar = this.NavigationBar;
			if (null != navBar)
				navBar.HideToolTip();
		}

		#endregion // ToolTip Related

		#endregion Methods

		#region Accessible
		/// <summary>
		/// Role, name and description come from IAccessibleEntity when the element implements it,
		/// and otherwise fall back to None and empty strings; the Name and Description overrides
		/// below read the entity again on each call.
		/// </summary>
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				if (null == this.accessibleInstance)
				{
					IAccessibleEntity entity = this as IAccessibleEntity;
					AccessibleRole role = entity != null ? entity.AccessibleRole : AccessibleRole.None;
					string displayType = entity != null ? entity.DisplayName : string.Empty;
					string description = entity != null ? entity.Description : string.Empty;
					string name = entity != null ? entity.Name : string.Empty;

					this.accessibleInstance = new NavigationBarButtonUIElementAccessibleObject(
						this, role, name, description);
				}
				return this.accessibleInstance.AccessibleObject;
			}
		}

		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}
		#endregion // Accessbile

		#region NavigationBarButtonUIElementAccessibleObject

		/// <summary>
		/// Accessible object for a navigation bar button: it has no children, its parent is the
		/// bar's accessibility object, and it moves through the bar's flat accessible element list.
		/// </summary>
		internal class NavigationBarButtonUIElementAccessibleObject : UIElementAccessibleObject
		{
			#region Member Variables

			/// <summary>
			/// Protected so the drop-down button's accessible object can also set it.
			/// </summary>
			protected NavigationBarButtonUIElementBase buttonElement;

			#endregion // Member Variables

			#region Constructors
			public NavigationBarButtonUIElementAccessibleObject(NavigationBarButtonUIElementBase buttonElement, AccessibleRole role, string name, string description)
				: base(buttonElement, role, name, description)
			{
				if (null == buttonElement)
					throw new ArgumentNullException("buttonElement");

				this.buttonElement = buttonElement;
			}
			#endregion // Constructors

			#region Overrides

			#region Standard Overrides

			// Because we don't support children
			public override AccessibleObject GetChild(int index)
			{
				return null;
			}

			/// <summary>
			/// Matches GetChild, which reports no children.
			/// </summary>
			public override int GetChildCount()
			{
				return 0;
			}

			/// <summary>
			/// Relies on State, which sets Focused from IAccessibleEntity.Focused.
			/// </summary>
			public override AccessibleObject GetFocused()
			{
				// Is this element currently focused?
				if ((this.State & AccessibleStates.Focused) != AccessibleStates.Focused)
					return null;

				return this.AccessibleObject;
			}

			/// <summary>
			/// Selection is treated as focus, since State sets Selected together with Focused.
			/// </summary>
			public override AccessibleObject GetSelected()
			{
				return this.GetFocused();
			}

			public override AccessibleObject Parent
			{
				get
				{
					UltraNavigationBar navBar = this.buttonElement.NavigationBar;
					return null != navBar ? navBar.AccessibilityObject : null;
				}
			}

			/// <summary>
			/// Flags are compared for equality, so only a single TakeFocus or TakeSelection value
			/// moves focus; focus is set through the bar's accessibility object.
			/// </summary>
			public override void Select(AccessibleSelection flags)
			{
				UltraNavigationBar navBar = this.buttonElement.NavigationBar;
				if (null == navBar)
					return;

				if (flags == AccessibleSelection.TakeFocus ||
					flags == AccessibleSelection.TakeSelection)
				{
					navBar.NavigationBarAccessibilityObject.SetFocused(this.AccessibleObject);
				}
			}

			/// <summary>
			/// Builds flags from the element and its IAccessibleEntity view. The element must
			/// implement that interface here, because the cast result is used without a null check.
			/// Without a bar the result is None.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;

					UltraNavigationBar navBar = this.buttonElement.NavigationBar;
					if (null == navBar)
						return state;

					state |= AccessibleStates.Focusable;
					state |= AccessibleStates.Selectable;

					IAccessibleEntity accessibleEntity = this.buttonElement as IAccessibleEntity;
					if (false == this.buttonElement.Enabled)
						state |= AccessibleStates.Unavailable;

					if (false == accessibleEntity.Visible)
						state |= AccessibleStates.Invisible;

					if (accessibleEntity.Focused)
					{
						state |= AccessibleStates.Focused;
						state |= AccessibleStates.Selected;
					}

					if (accessibleEntity.Expanded)
						state |= AccessibleStates.Expanded;
					if (accessibleEntity.Collapsed)
						state |= AccessibleStates.Collapsed;
					if (accessibleEntity.Pressed)
						state |= AccessibleStates.Pressed;
					if (accessibleEntity.HotTracked)
						state |= AccessibleStates.HotTracked;

					// A clip rect smaller than the rect in either dimension marks the button
					// Offscreen; for example, a 80x22 rect clipped to 50x22 is Offscreen.
					Rectangle location = buttonElement.Rect;
					Rectangle clipLocaiton = buttonElement.ClipRect;

					if ((location.Size.Width > clipLocaiton.Size.Width) ||
						(location.Size.Height > clipLocaiton.Size.Height))
						state |= AccessibleStates.Offscreen;

					return state;
				}
			}

			/// <summary>
			/// Moves over the bar UI element's AccessibleElements list. It returns null when the
			/// bar or its element is missing, when the list is empty, or when this button is not in
			/// the list.
			/// </summary>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				UltraNavigationBar navBar = this.buttonElement.NavigationBar;
				UltraNavigationBarUIElement navBarUIElement = navBar != null ? navBar.UIElement : null;
				if (navBarUIElement == null)
					return null;

				List<UIElement> accessibleChildren = navBarUIElement.AccessibleElements;
				if (accessibleChildren == null || accessibleChildren.Count == 0)
					return null;

				int indexOf = accessibleChildren.IndexOf(this.buttonElement);
				if (indexOf < 0)
					return null;

				int newIndex = -1;
				switch (navdir)
				{
					// FirstChild and LastChild go to the ends of the sibling list, not to children
					// of this button.
					case AccessibleNavigation.FirstChild:
						newIndex = 0;
						break;

					case AccessibleNavigation.LastChild:
						newIndex = accessibleChildren.Count - 1;
						break;

					// There is no wraparound: Previous at index 0 gives -1 and so null, and Next
					// at the last index does the same.
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Previous:
						newIndex = (indexOf > 0) ? indexOf - 1 : -1;
						break;

					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
						newIndex = (indexOf < accessibleChildren.Count - 1) ? indexOf + 1 : -1;
						break;

					// Down moves to the next sibling only while the enclosing location is
					// expanded; for example, index 2 of 5 with the location expanded gives 3, and
					// otherwise the result stays -1.
					case AccessibleNavigation.Down:
						LocationUIElement locUIElement = buttonElement.GetAncestor(typeof(LocationUIElement)) as LocationUIElement;
						UltraNavigationBarLocation currentLocation = locUIElement != null ? locUIElement.Location : null;
						if (null != currentLocation && currentLocation.IsExpanded)
							newIndex = (indexOf < accessibleChildren.Count - 1) ? indexOf + 1 : -1;
						break;
				}

				// Clamps non-negative indexes into the list range and leaves -1 untouched, so -1
				// always ends in null.
				newIndex = newIndex >= 0 ? Math.Min(newIndex, accessibleChildren.Count - 1) : newIndex;
				newIndex = newIndex >= 0 ? Math.Max(newIndex, 0) : newIndex;

				UIElement element = newIndex >= 0 ? accessibleChildren[newIndex] : null;
				if (element == null)
					return null;

				return element.AccessibilityInstance;
			}

			/// <summary>
			/// Reads the entity without a null check, so the element must implement
			/// IAccessibleEntity.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					IAccessibleEntity entity = buttonElement as IAccessibleEntity;
					return entity.DefaultAction;
				}
			}

			public override void DoDefaultAction()
			{
				IAccessibleEntity entity = buttonElement as IAccessibleEntity;
				entity.DoDefaultAction();
			}

            /// <summary>
            /// The getter prefers the entity's live name, so a value assigned through the setter
            /// shows only when the element does not implement IAccessibleEntity.
            /// </summary>
            public override string Name
            {
                get
                {
                    IAccessibleEntity entity = buttonElement as IAccessibleEntity;
                    return (entity != null) ? entity.Name : base.Name;
                }
                set
                {
                    base.Name = value;
                }
            }

			public override string Description
			{
				get
				{
					IAccessibleEntity accessibleEntity = buttonElement as IAccessibleEntity;
					return (accessibleEntity != null) ? accessibleEntity.Description : base.Description;
				}
			}
			#endregion // Standard Overrides

			#endregion Overrides
		} 

		#endregion // NavigationBarButtonUIElementAccessibleObject
	}

	#endregion // NavigationBarButtonUIElementBase	
    
	#region LocationButtonUIElementBase

	/// <summary>
	/// Button inside a location of the bar, either its text part or its drop-down part as set by
	/// ButtonKind, with appearance and accessibility driven by the combined location state.
	/// </summary>
	public abstract class LocationButtonUIElementBase : NavigationBarButtonUIElementBase, IAccessibleEntity
	{
		#region Constructor

		internal LocationButtonUIElementBase(LocationUIElement parentElement)
			: base(parentElement) { }

		#endregion Constructor

		#region Properties

		#region Public

		/// <summary>
		/// Null when the parent element is not a LocationUIElement.
		/// </summary>
		public LocationUIElement LocationElement
		{
			get { return this.parentElement as LocationUIElement; }
		}

		public UltraNavigationBarLocation Location
		{
			get
			{
				LocationUIElement locationElement = this.LocationElement;
				if (null == locationElement)
					return null;
				return locationElement.Location;
			}
		}

		/// <summary>
		/// Combines the parent's hot-tracking and pressed flags with the location's active and
		/// expanded flags; for example, a hot-tracked button on an expanded location gets the
		/// hot-tracking flag together with Expanded. With no parent location element the result is
		/// Normal.
		/// </summary>
		public LocationUIState State
		{
			get
			{
				LocationUIState state = LocationUIState.Normal;

				LocationUIElement locationElement = this.LocationElement;
				if (null == locationElement)
					return LocationUIState.Normal;

				state |= locationElement.HotTrackingState;
				state |= locationElement.PressedState;

				UltraNavigationBarLocation location = this.Location;
				if (null != location)
				{
					if (location.IsButtonActive)
						state |= LocationUIState.ButtonActive;
					if (location.IsExpanded)
						state |= LocationUIState.Expanded;
				}

				return state;
			}
		}

		public override UIElementButtonStyle ButtonStyle { get { return UIElementButtonStyle.WindowsVista; } }

		#endregion //Public

		#region Private

		/// <summary>
		/// The Text kind maps to TextButton; any other kind maps to DropDownButton.
		/// </summary>
		private LocationElementKind AppearanceResolutionContext
		{
			get { return this.ButtonKind == LocationButtonKind.Text ? LocationElementKind.TextButton : LocationElementKind.DropDownButton; }
		}

		internal override UltraNavigationBarApplicationStylingRole RoleId
		{
			get { return this.AppearanceResolutionContext == LocationElementKind.TextButton ? UltraNavigationBarApplicationStylingRole.NavigationBarLocationTextButton : UltraNavigationBarApplicationStylingRole.NavigationBarLocationDropDownButton; }
		}

		#endregion //Private

		#region Internal

		internal abstract LocationButtonKind ButtonKind { get; }

		/// <summary>
		/// When false, the right inset in RectInsideBorders is one pixel smaller and DrawBorders is
		/// told to skip the outer right edge.
		/// </summary>
		internal virtual bool DrawsOuterRightBorder
		{
			get { return true; }
		}

		/// <summary>
		/// Passed to the location's tooltip display; the default is false.
		/// </summary>
		internal virtual bool IsTextFullyVisible
		{
			get { return false; }
		}

		#endregion Internal

		#endregion Properties

		#region Overrides

		#region InitAppearance

		/// <summary>
		/// Base appearance is not called; everything is resolved by the bar's appearance manager
		/// from the location, the button kind and the current State, and nothing is resolved when
		/// there is no bar or manager.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraNavigationBar navBar = this.NavigationBar;
			NavigationBarAppearanceManager appearanceManager = null != navBar ? navBar.AppearanceManager : null;
			if (null != appearanceManager)
				appearanceManager.ResolveLocationAppearance(this.Location, this.AppearanceResolutionContext, ref appearance, ref requestedProps, this.State, true);
		}

		#endregion InitAppearance

		#region MouseHover / MouseLeave

		/// <summary>
		/// Tells the parent location element that this button is now hot-tracked, passing the
		/// previously hot-tracked button from the shared LocationUIElement.hotTrackingButton.
		/// </summary>
		protected override void OnMouseEnter()
		{
			base.OnMouseEnter();

			LocationUIElement locationUIElem = this.LocationElement;
			if (null != locationUIElem)
				locationUIElem.OnMouseEnterOrLeave(this, LocationUIElement.hotTrackingButton);
		}

		protected override void OnMouseLeave()
		{
			base.OnMouseLeave();

			// Hit-tests the current pointer position in the bar's client coordinates to find the
			// location button now under it, if any. That button or null is passed as the new one
			// and this as the old, so moving straight between buttons hands hot tracking over.
			UltraNavigationBar navBar = this.NavigationBar;
			UltraNavigationBarUIElement navBarUIElem = null != navBar ? this.ControlElement as UltraNavigationBarUIElement : null;

			if (null != navBarUIElem)
			{
				Point mousePosition = navBar.PointToClient(Control.MousePosition);

				LocationButtonUIElementBase currentTemporalHotTrackedElement = null;
				currentTemporalHotTrackedElement = navBarUIElem.LocationButtonElementFromPoint(mousePosition);

                LocationUIElement locationUIElem = this.LocationElement;
                if (null != locationUIElem)
					locationUIElem.OnMouseEnterOrLeave(currentTemporalHotTrackedElement, this);
			}
		}

		#endregion MouseHover / MouseLeave

		#region OnButtonStateChange

		/// <summary>
		/// The parent location element is told after base handling so it sees the updated button
		/// state.
		/// </summary>
		protected override void OnButtonStateChange()
		{
			base.OnButtonStateChange();

			// tell the LocationsElement
			LocationUIElement locationElement = this.LocationElement;
			if (null != locationElement)
				locationElement.OnButtonStateChange(this);
		}

		#endregion OnButtonStateChange

		#region DrawFocusRect

		/// <summary>
		/// Needs the bar's DrawsFocusRectResolved and an active location. The text button draws the
		/// rect, and the drop-down button draws it only when the location has no text button, so
		/// each location shows one focus rect. Location is dereferenced without a null check.
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				UltraNavigationBar navigationBar = this.NavigationBar;
				if (null == navigationBar || false == navigationBar.DrawsFocusRectResolved)
					return false;

				UltraNavigationBarLocation location = this.Location;
				LocationUIState state = this.Location.State;

				if ((state & LocationUIState.ButtonActive) != LocationUIState.ButtonActive)
					return false;

				return LocationButtonKind.Text == this.ButtonKind || false == location.HasTextButton;
			}
		}

		#endregion DrawFocusRect

		#region DisplayToolTip

		/// <summary>
		/// Shows the location's tooltip for this button's kind at the cursor position with the
		/// tooltip offset.
		/// </summary>
		internal override void DisplayToolTip()
		{
            LocationElementKind element = this.ButtonKind == LocationButtonKind.Text ? LocationElementKind.TextButton : LocationElementKind.DropDownButton;

			Location.DisplayToolTip(element, this.IsTextFullyVisible, NavigationBarUtilities.CursorLocationWithToolTipOffset);
		}

		#endregion DisplayToolTip

		#region BorderStyle

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		#endregion //BorderStyle

		#region RectInsideBorders

		/// <summary>
		/// Pressed metrics apply only when pressed; every other state uses the hot-tracked metrics.
		/// For example, with left and right borders of 2 and DrawsOuterRightBorder false, the right
		/// inset becomes 1 and the width shrinks by 3.
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			get
			{
				LocationUIState state = this.State;

				bool pressed = ( state & LocationUIState.Pressed ) == LocationUIState.Pressed;

				Margins borders = pressed ? NavigationBarMetrics.LocationButtonBordersPressed : NavigationBarMetrics.LocationButtonBordersHotTracked;

				Rectangle rectRetVal = this.Rect;

				bool drawsOuterRightBorder = this.DrawsOuterRightBorder;

				int left = borders.Left;
				int right = drawsOuterRightBorder ? borders.Right : borders.Right - 1;

				rectRetVal.X += left;
				rectRetVal.Width -= ( left + right );

				rectRetVal.Y += borders.Top;
				rectRetVal.Height -= borders.Height;

				return rectRetVal;
			}
		}

		#endregion //RectInsideBorders

		#region DrawBorders

		/// <summary>
		/// Nothing is drawn when both border colors are transparent. ButtonActive counts as
		/// hot-tracked, so the active button gets the hot-tracked border look. The middle color is
		/// used only when pressed (Color.Empty otherwise), and both middle and inner colors derive
		/// from BorderColor2.
		/// </summary>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			AppearanceData appearance = drawParams.AppearanceData;
			Graphics graphics = drawParams.Graphics;

			Color borderColor = appearance.BorderColor;
			Color borderColor2 = appearance.BorderColor2;
			if (borderColor == Color.Transparent && borderColor2 == Color.Transparent)
				return;

			LocationUIState state = this.State;
			bool pressed = (state & LocationUIState.Pressed) == LocationUIState.Pressed;
			bool hotTracked = 
				(state & LocationUIState.TextButtonHotTracked) == LocationUIState.TextButtonHotTracked ||
				(state & LocationUIState.DropDownButtonHotTracked) == LocationUIState.DropDownButtonHotTracked ||
				(state & LocationUIState.ButtonActive) == LocationUIState.ButtonActive;

			bool drawsOuterRightBorder = this.DrawsOuterRightBorder;

			Color pressedMiddle = pressed 
				? UltraWinNavigationBar.VistaColorScheme._LocationButton.GetPressedBorderColorMiddle(borderColor2)
				: Color.Empty;
			Color innerColor = pressed
				? UltraWinNavigationBar.VistaColorScheme._LocationButton.GetPressedBorderColorInner(borderColor2)
				: UltraWinNavigationBar.VistaColorScheme._LocationButton.GetHotTrackBorderColorInner(borderColor2);

			NavigationBarUtilities.Draw.DrawButtonBordersHelper(
				graphics, 
				this.Rect,
				borderColor, 
				pressedMiddle, 
				innerColor, 
				pressed, hotTracked, drawsOuterRightBorder );		
		}

		#endregion DrawBorders

		#endregion Overrides	
    
		#region IAccessibleEntity Members

		/// <summary>
		/// Exact complement of Expanded, so State always reports one of the two.
		/// </summary>
		bool IAccessibleEntity.Collapsed
		{
			get { return (this.State & LocationUIState.Expanded) == 0; }
		}

		bool IAccessibleEntity.Expanded
		{
			get { return (this.State & LocationUIState.Expanded) == LocationUIState.Expanded; }
		}

		/// <summary>
		/// Compares the bar's focused accessible object with this element's AccessibilityInstance,
		/// which may create that instance on first use.
		/// </summary>
		bool IAccessibleEntity.Focused
		{
			get
			{
				UltraNavigationBar navBar = this.NavigationBar;
				if (null == navBar)
					return false;

				return ((AccessibleObject)navBar.NavigationBarAccessibilityObject).GetFocused() == this.AccessibilityInstance;
			}
		}

		/// <summary>
		/// Reference check against the single hot-tracked button shared through LocationUIElement.
		/// </summary>
		bool IAccessibleEntity.HotTracked
		{
			get { return LocationUIElement.hotTrackingButton == this; }
		}

		bool IAccessibleEntity.Pressed
		{
			get { return (this.State & LocationUIState.Pressed) == LocationUIState.Pressed; }
		}

		/// <summary>
		/// Visibility, name and description all dereference Location without a null check.
		/// </summary>
		bool IAccessibleEntity.Visible
		{
			get { return this.Location.VisibleResolved; }
		}

		AccessibleRole IAccessibleEntity.AccessibleRole
		{
			get { return this.ButtonKind == LocationButtonKind.DropDown ? AccessibleRole.ButtonDropDown : AccessibleRole.PushButton; }
		}

		string IAccessibleEntity.DisplayName
		{
			get
			{
				// The resource key depends only on the button kind.
				string key = this.ButtonKind == LocationButtonKind.DropDown ? "LocationDropDownButtonUIElementAccessibleObject_DisplayName" : "LocationTextButtonUIElementAccessibleObject_DisplayName";
				return SR.GetString(key);
			}
		}

		string IAccessibleEntity.Name
		{
			get
			{
				return this.Location.DisplayTextResolved;
			}
		}

		string IAccessibleEntity.Description
		{
			get
			{
				return this.Location.GetFullPath(FullPathFormat.AllAncestors);
			}
		}

		string IAccessibleEntity.DefaultAction
		{
			get
			{
				return this.ButtonKind == LocationButtonKind.DropDown
					? SR.GetString("LocationDropDownButtonElementAccessibleObject_DefaultAction")
					: SR.GetString("NavigationBarButtonElementAccessibleObject_DefaultAction");
			}
		}

		/// <summary>
		/// A text button goes through OnClick, which also raises Click. A drop-down button makes
		/// the same bar call as a left mouse press, then dirties its children so the image is
		/// rebuilt for the new state.
		/// </summary>
		void IAccessibleEntity.DoDefaultAction()
		{
			if (this.ButtonKind == LocationButtonKind.Text)
				this.OnClick();
			else
			{
				UltraNavigationBar navBar = this.NavigationBar;
				if (navBar != null)
				{
					navBar.OnLocationElementClick(this.Location, LocationElementKind.DropDownButton, this);
					this.DirtyChildElements(true);
				}
			}
		}

		#endregion
	}

	#endregion //LocationButtonUIElementBase	

	#region LocationDropDownButtonUIElement

	/// <summary>
	/// Drop-down part of a location button, drawn as a centred image and exposing the drop-down
	/// list for accessibility.
	/// </summary>
	public class LocationDropDownButtonUIElement : LocationButtonUIElementBase
	{
		/// <summary>
		/// Own cache so AccessibilityInstance returns the drop-down specific accessible object.
		/// </summary>
		LocationDropDownButtonUIElementAccessibleObject accessibleInstance;

        public LocationDropDownButtonUIElement(LocationUIElement parentElement)
            : base(parentElement)
        { }

		
		internal override LocationButtonKind ButtonKind { get { return LocationButtonKind.DropDown; } }

		/// <summary>
		/// Needs a navigation bar, because the appearance manager is read without a null check. A
		/// named image takes its size from the image manager and gets color maps recolored to the
		/// foreground color. Any other image is reduced to fit the inner rect; for example, a 16x16
		/// image in a 12x18 inner rect becomes 12x16.
		/// </summary>
		internal override void PositionChildElements(
			UIElementsCollection oldElements, 
			Rectangle rectInsideBorders)
		{
			UltraNavigationBarLocation location = this.Location;

			UltraNavigationBar nb = this.NavigationBar;
			NavigationBarAppearanceManager appManager = nb.AppearanceManager;

			Image image = null;

			System.Drawing.Imaging.ColorMap[] colorMaps = null;

			Size sizeRetVal = rectInsideBorders.Size;

			ImageName imageName = ImageName.Undefined;
			LocationUIState uiState = this.State;

			AppearanceData appearanceImageData = appManager.GetLocationDropDownButtonForegroundAppearanceData(this.Location, uiState, out imageName);

			image = appearanceImageData.GetImage(null);

			if (imageName != ImageName.Undefined)
			{
				colorMaps = NavigationBarImageManager.GetColorMaps(
					imageName, appearanceImageData.ForeColor);
				sizeRetVal = NavigationBarImageManager.GetImageSize(imageName);
			}
				// Only adjust the size if we have an image.
			else if (null != image)
			{
				sizeRetVal.Width = Math.Min(sizeRetVal.Width, image.Width);
				sizeRetVal.Height = Math.Min(sizeRetVal.Height, image.Height);
			}



			if (null != image)
			{
				// An image element from the previous layout is reused and reinitialised rather
				// than created again.
				NavigationBarImageUIElement imageElement = UIElement.ExtractExistingElement(oldElements, typeof(NavigationBarImageUIElement), true) as NavigationBarImageUIElement;

				if (null == imageElement)
				{
					imageElement = new NavigationBarImageUIElement(this, image, sizeRetVal);
				}
				else
				{
					imageElement.Initialize(image, sizeRetVal);
				}

				if (null != colorMaps)
					imageElement.ColorMaps = colorMaps;


				Rectangle rectImage = rectInsideBorders;
				rectImage.Size = sizeRetVal;
				// Center the image
				NavigationBarUtilities.Draw.AdjustRect(ref rectImage, rectInsideBorders, HAlign.Center, VAlign.Middle);

				imageElement.Rect = rectImage;

				this.ChildElements.Add(imageElement);
			}
		}


		/// <summary>
		/// A left press with a bar is reported as a drop-down click and returns true, skipping base
		/// handling, so LastMouseButtonDown is not updated for it; other buttons, or a missing bar,
		/// go to the base.
		/// </summary>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (e.Button == MouseButtons.Left)
			{
				UltraNavigationBar navBar = NavigationBar;
				if (null != navBar)
				{
					navBar.OnLocationElementClick(this.Location, LocationElementKind.DropDownButton, this);
					this.DirtyChildElements(true);
					return true;
				}
			}

			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}

		protected override void OnMouseLeave()
		{
			base.OnMouseLeave();
		}

		#region Accessibility

		#region AccessibilityInstance
		/// <summary>
		/// Same lazy pattern as the base, but builds the drop-down accessible object, which can
		/// report the list's elements as children.
		/// </summary>
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				if (this.accessibleInstance == null)
				{
					IAccessibleEntity entity = this as IAccessibleEntity;
					AccessibleRole role = entity != null ? entity.AccessibleRole : AccessibleRole.None;
					string displayType = entity != null ? entity.DisplayName : string.Empty;
					string description = entity != null ? entity.Description : string.Empty;
					string name = entity != null ? entity.Name : string.Empty;
					this.accessibleInstance = new LocationDropDownButtonUIElementAccessibleObject(
						this, role, name, description);
				}
				return this.accessibleInstance.AccessibleObject;
			}
		}
		#endregion // AccessibilityInstance

		#region LocationDropDownButtonUIElementAccessibleObject

		/// <summary>
		/// Adds children to the button's accessible object, taken from the locations drop-down list
		/// while the location is expanded.
		/// </summary>
		internal class LocationDropDownButtonUIElementAccessibleObject : NavigationBarButtonUIElementAccessibleObject
		{
			#region Constructor
			public LocationDropDownButtonUIElementAccessibleObject(LocationDropDownButtonUIElement dropDownButtonElement, AccessibleRole role, string name, string description)
				: base(dropDownButtonElement, role, name, description)
			{
				if (null == dropDownButtonElement)
					throw new ArgumentNullException("dropDownButtonElement");

				this.buttonElement = dropDownButtonElement;
			}
			#endregion // Constructor

			#region Overrides

			#region Standard Overrides
			/// <summary>
			/// Returns null for an index outside the list or when there are no children.
			/// </summary>
			public override AccessibleObject GetChild(int index)
			{
				List<UIElement> elements = this.AccessibleChildElements;
				return (null != elements && index >= 0 && index < elements.Count) ? elements[index].AccessibilityInstance : null;
			}

			public override int GetChildCount()
			{
				List<UIElement> elements = this.AccessibleChildElements;
				return null != elements ? elements.Count : 0;
			}

			/// <summary>
			/// FirstChild, LastChild and Down enter the drop-down list when it has elements:
			/// LastChild goes to the last and the other two to the first. All other directions, and
			/// a collapsed or empty list, fall back to sibling navigation.
			/// </summary>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				bool childNavigation = AccessibleNavigation.FirstChild == navdir
					|| AccessibleNavigation.LastChild == navdir
					|| AccessibleNavigation.Down == navdir;

				List<UIElement> elements = childNavigation ? this.AccessibleChildElements : null;

				if ( null == elements || elements.Count <= 0 )
					return base.Navigate( navdir );

				int index = AccessibleNavigation.LastChild == navdir ? elements.Count - 1 : 0;
				return elements[index].AccessibilityInstance;
			}
			#endregion // Standard Overrides

			#region AccessibleChildElements
			/// <summary>
			/// The location is found through GetContext. The result is null unless that location is
			/// expanded and the bar's drop-down control and its UI element both exist.
			/// </summary>
			private List<UIElement> AccessibleChildElements 
			{
				get
				{
					UltraNavigationBarLocation loc = this.buttonElement.GetContext( typeof( UltraNavigationBarLocation ) ) as UltraNavigationBarLocation;

					if ( null == loc || ! loc.IsExpanded )
						return null;

					UltraNavigationBar nb = this.buttonElement.NavigationBar;
					UltraLocationsDropDownListControl dropDown = null != nb ? nb.LocationsDropDownListControl : null;
					UltraLocationsDropDownListControlUIElement dropDownUIElem = null != dropDown ? dropDown.UIElement : null;

					return null != dropDownUIElem ? dropDownUIElem.AccessibleElements : null;
				}
			} 
			#endregion //AccessibleChildElements
			#endregion Overrides
		}

		#endregion // LocationDropDownButtonUIElementAccessibleObject
		#endregion // Accessibility
	}
	#endregion //LocationDropDownButtonUIElement	
}
