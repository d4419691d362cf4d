using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>Handles the mouse down on an embeddable editor's element.</summary>
	public delegate void EmbeddableMouseDownEventHandler( object sender, EmbeddableMouseDownEventArgs e );

	/// <summary>
	/// A mouse down on an embeddable editor's element: the element, the mouse arguments and whether a
	/// button of the editor was hit. A handler sets <see cref="EatMessage"/> to keep the editor from
	/// acting on it.
	/// </summary>
	public class EmbeddableMouseDownEventArgs : EventArgs
	{
		private EmbeddableUIElementBase embeddableElement;
		private MouseEventArgs mouseArgs;
		private bool isButton;
		private bool eatMessage;

		/// <summary>Creates the arguments of a mouse down on the element.</summary>
		public EmbeddableMouseDownEventArgs( EmbeddableUIElementBase embeddableElement, bool isButton, MouseEventArgs mouseArgs )
		{
			this.embeddableElement = embeddableElement;
			this.isButton = isButton;
			this.mouseArgs = mouseArgs;
		}

		/// <summary>The element the mouse went down on.</summary>
		public EmbeddableUIElementBase EmbeddableElement { get { return this.embeddableElement; } }

		/// <summary>The mouse arguments.</summary>
		public MouseEventArgs MouseArgs { get { return this.mouseArgs; } }

		/// <summary>Whether the mouse went down on one of the editor's buttons.</summary>
		public bool IsButton { get { return this.isButton; } }

		/// <summary>Set to true to keep the editor from processing the mouse down.</summary>
		public bool EatMessage
		{
			get { return this.eatMessage; }
			set { this.eatMessage = value; }
		}
	}
}
