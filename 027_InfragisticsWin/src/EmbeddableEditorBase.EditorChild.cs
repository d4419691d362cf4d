using System.Drawing;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win
{
	public abstract partial class EmbeddableEditorBase
	{
		public partial class EmbeddableEditorAccessibleObject
		{
			/// <summary>The accessible object of a part of the editor (a button ...), a child of the editor's accessible object.</summary>
			public abstract class EditorChildAccessibleObject : AccessibleObject
			{
				private EmbeddableEditorAccessibleObject parent;

				/// <summary>Creates the accessible object of a part of the editor whose accessible object is parent.</summary>
				protected EditorChildAccessibleObject( EmbeddableEditorAccessibleObject parent )
				{
					this.parent = parent;
				}

				/// <summary>This object, as an AccessibleObject.</summary>
				public AccessibleObject AccessibleObject { get { return this; } }

				/// <summary>The editor's accessible object.</summary>
				public override AccessibleObject Parent { get { return this.parent; } }

				/// <summary>The element that shows the part; null here, a part that knows its element gives it.</summary>
				public virtual UIElement UIElement { get { return null; } }

				/// <summary>Where the part's element is on the screen.</summary>
				public override Rectangle Bounds
				{
					get
					{
						UIElement element = this.UIElement;
						Control control = null != element ? element.Control : null;
						if ( null == control || !control.IsHandleCreated )
							return Rectangle.Empty;
						return control.RectangleToScreen( element.Rect );
					}
				}

				/// <summary>Whether the default action can be done: not while the editor is unavailable.</summary>
				protected virtual bool CanPerformDefaultAction
				{
					get { return 0 == ( this.parent.State & AccessibleStates.Unavailable ); }
				}
			}
		}

		public abstract partial class EmbeddableEditorUIAProviderStub
		{
			/// <summary>The kinds of editor part that have a provider of their own.</summary>
			public enum EditorChildType
			{
				/// <summary>A button of the editor.</summary>
				EditorButton,
				/// <summary>An arrow of a spin button.</summary>
				SpinButtonItem,
			}

			/// <summary>The UI Automation provider of a part of the editor (a button ...).</summary>
			public abstract class EditorChildUIAProviderStub : FragmentUIAProviderStub
			{
				private FragmentUIAProviderStub parent;
				private FragmentRootUIAProviderStub fragmentRoot;

				/// <summary>Creates the provider of the part child under the parent provider.</summary>
				protected EditorChildUIAProviderStub( object child, FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot )
					: base( child )
				{
					this.parent = parent;
					this.fragmentRoot = fragmentRoot;
				}

				/// <summary>The kind of part.</summary>
				protected abstract EditorChildType ChildType { get; }

				/// <summary>The provider of the editor the part belongs to.</summary>
				protected abstract EmbeddableEditorUIAProviderStub EditorStub { get; }

				/// <summary>The element of the editor's element that stands for the part (null when none does).</summary>
				public UIElement UIElement
				{
					get
					{
						EmbeddableEditorUIAProviderStub editorStub = this.EditorStub;
						UIElement editorElement = null != editorStub ? editorStub.UIElement : null;
						return null != editorElement && null != this.Context ? editorElement.GetDescendant( typeof( UIElement ), this.Context ) : null;
					}
				}

				/// <summary>Whether the editor is enabled.</summary>
				protected override bool GetIsEnabled()
				{
					return this.EditorStub.GetIsEnabled();
				}

				/// <summary>The editor's control.</summary>
				protected override Control GetMarshallingControl()
				{
					return this.EditorStub.GetMarshallingControl();
				}

				/// <summary>The parent provider.</summary>
				public override IRawElementProviderFragment GetParent()
				{
					return null != this.parent ? this.parent.Provider : null;
				}

				/// <summary>The root provider.</summary>
				public override IRawElementProviderFragmentRoot GetFragmentRoot()
				{
					return null != this.fragmentRoot ? (IRawElementProviderFragmentRoot)this.fragmentRoot.Provider : null;
				}

				/// <summary>Where the part's element is on the screen.</summary>
				public override Rectangle GetBoundingRectangle()
				{
					UIElement element = this.UIElement;
					Control control = null != element ? element.Control : null;
					if ( null == control || !control.IsHandleCreated )
						return Rectangle.Empty;
					return control.RectangleToScreen( element.Rect );
				}
			}
		}
	}
}
