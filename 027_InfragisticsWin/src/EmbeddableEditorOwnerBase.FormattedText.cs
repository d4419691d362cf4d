using System.Windows.Forms;

namespace Infragistics.Win
{
	public abstract partial class EmbeddableEditorOwnerBase
	{
		/// <summary>The areas of an editor's value that act on a click.</summary>
		public enum ActionableArea
		{
			/// <summary>A link of formatted text.</summary>
			Link,
		}

		/// <summary>How the editor draws text in the context: the owner control's TextRenderingMode.</summary>
		public virtual TextRenderingMode GetTextRenderingMode( object ownerContext )
		{
			UltraControlBase control = this.GetControl( ownerContext ) as UltraControlBase;
			return null != control ? control.TextRenderingMode : TextRenderingMode.Default;
		}

		/// <summary>The object given to the application's handlers for the context (a cell, a node ...); the context itself.</summary>
		public virtual object GetExternalContext( object ownerContext )
		{
			return ownerContext;
		}

		/// <summary>Whether the area acts on a click in the context; links do unless the owner says otherwise.</summary>
		public virtual bool IsActionableAreaSupported( object ownerContext, ActionableArea area )
		{
			return true;
		}
	}
}
