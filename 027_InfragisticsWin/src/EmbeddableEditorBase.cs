using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>An editor an owner (a tree node, a grid cell ...) shows and edits its value with.</summary>
	public abstract class EmbeddableEditorBase
	{
		/// <summary>The size the editor needs to show the owner's value, no wider than maxWidth when it is positive.</summary>
		public abstract Size GetSize( object owner, object ownerContext, bool valueOnly, bool fullSize, bool isEditing, int maxWidth );
	}
}
