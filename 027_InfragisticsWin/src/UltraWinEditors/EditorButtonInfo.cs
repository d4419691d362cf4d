using System;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>The owner and owner context an editor button is sized and drawn for.</summary>
	public class EditorButtonInfo : IDisposable
	{
		private EmbeddableEditorOwnerBase owner;
		private object ownerContext;

		/// <summary>Creates the info for the owner's context.</summary>
		public EditorButtonInfo( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			this.owner = owner;
			this.ownerContext = ownerContext;
		}

		/// <summary>The owner.</summary>
		public EmbeddableEditorOwnerBase Owner { get { return this.owner; } }

		/// <summary>The owner's context.</summary>
		public object OwnerContext { get { return this.ownerContext; } }

		/// <summary>Lets go of the owner and its context.</summary>
		public void Dispose()
		{
			this.owner = null;
			this.ownerContext = null;
		}
	}
}
