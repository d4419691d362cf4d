using System;
using System.Drawing;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win
{
	public abstract partial class UIElement
	{
		private bool isDrawing;
		private UIElementUIAProviderStub uiaStub;

		/// <summary>True while the element draws itself and its children.</summary>
		public bool IsDrawing
		{
			get { return this.isDrawing; }
		}

		/// <summary>True when the element has made its child element collection.</summary>
		public bool HasChildElementsCollection
		{
			get { return null != this.childElementsCollection; }
		}

		/// <summary>Repaints the element, first dirtying its child elements when asked, so they are positioned again.</summary>
		public void Invalidate( bool dirtyChildElements )
		{
			if ( dirtyChildElements )
				this.childElementsCollectionDirty = true;

			this.Invalidate();
		}

		/// <summary>The accessible object that stands for the element (the parent's when it has none of its own).</summary>
		public AccessibleObject AccessibilityInstanceResolved
		{
			get { return this.AccessibilityInstance; }
		}

		#region UI automation

		/// <summary>True when the element is an element of its own for UI automation clients.</summary>
		public virtual bool IsUiaElement
		{
			get { return this.IsAccessibleElement; }
		}

		/// <summary>The element's UI automation provider; null when it is not a UI automation element.</summary>
		public virtual IRawElementProviderFragment UIAutomationProvider
		{
			get
			{
				if ( !this.IsUiaElement )
					return null;

				if ( null == this.uiaStub )
					this.uiaStub = new UIElementUIAProviderStub( this );

				return this.uiaStub.Provider;
			}
		}

		/// <summary>
		/// The UI automation stub of an element: it answers from the element's rectangle, state and
		/// accessible object, and finds its parent and siblings among the UI automation elements
		/// of the element tree (elements that are none are looked through).
		/// </summary>
		public class UIElementUIAProviderStub : FragmentUIAProviderStub
		{
			private readonly UIElement element;

			/// <summary>Creates the stub of the element.</summary>
			public UIElementUIAProviderStub( UIElement element )
				: base( element )
			{
				this.element = element;
			}

			/// <summary>The element.</summary>
			public UIElement UIElement
			{
				get { return this.element; }
			}

			/// <summary>
			/// The first UI automation element at or past the index in the direction, looking into
			/// the children of elements that are not UI automation elements themselves.
			/// </summary>
			public static UIElement GetRelatedUiaElement( bool forward, UIElementsCollection elements, int index )
			{
				for ( int i = index; i >= 0 && i < elements.Count; i += forward ? 1 : -1 )
				{
					UIElement element = elements[i];
					if ( element.IsUiaElement )
						return element;

					if ( element.HasChildElementsCollection && element.ChildElements.Count > 0 )
					{
						UIElement child = GetRelatedUiaElement( forward, element.ChildElements, forward ? 0 : element.ChildElements.Count - 1 );
						if ( null != child )
							return child;
					}
				}

				return null;
			}

			public override ControlType GetControlType()
			{
				AccessibleObject accessible = this.element.AccessibilityInstance;
				return null != accessible && accessible.Role == AccessibleRole.PushButton ? ControlType.Button : ControlType.Custom;
			}

			protected override bool GetIsEnabled()
			{
				return this.element.Enabled;
			}

			protected override bool GetIsKeyboardFocusable()
			{
				return false;
			}

			protected override Control GetMarshallingControl()
			{
				return this.element.Control;
			}

			public override IRawElementProviderFragment GetParent()
			{
				for ( UIElement parent = this.element.Parent; null != parent; parent = parent.Parent )
				{
					if ( parent.IsUiaElement )
						return parent.UIAutomationProvider;
				}

				return this.GetFragmentRoot();
			}

			public override Rectangle GetBoundingRectangle()
			{
				Control control = this.element.Control;
				return null != control && control.IsHandleCreated ? control.RectangleToScreen( this.element.Rect ) : Rectangle.Empty;
			}

			public override IRawElementProviderFragmentRoot GetFragmentRoot()
			{
				UIAutomation.IProvideUIAutomation control = this.element.Control as UIAutomation.IProvideUIAutomation;
				return null != control ? control.UIAutomationProvider as IRawElementProviderFragmentRoot : null;
			}

			protected internal override string GetDefaultName()
			{
				AccessibleObject accessible = this.element.AccessibilityInstance;
				return null != accessible ? accessible.Name : base.GetDefaultName();
			}
		}

		#endregion UI automation
	}
}
