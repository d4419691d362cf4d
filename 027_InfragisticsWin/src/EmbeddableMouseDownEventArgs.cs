using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The arguments of a mouse press on an editor's element: the element, the mouse arguments,
	/// whether the press was on one of the editor's buttons, and whether the owner should eat the
	/// message (take no further action on it).
	/// </summary>
	public class EmbeddableMouseDownEventArgs : EventArgs
	{
		private EmbeddableUIElementBase embeddableElement;
		private MouseEventArgs mouseArgs;
		private bool isButton;
		private bool eatMessage;

		/// <summary>Creates the arguments of a press on the element.</summary>
		public EmbeddableMouseDownEventArgs( EmbeddableUIElementBase embeddableElement, bool isButton, MouseEventArgs mouseArgs, bool eatMessage )
		{
			this.embeddableElement = embeddableElement;
			this.isButton = isButton;
			this.mouseArgs = mouseArgs;
			this.eatMessage = eatMessage;
		}

		/// <summary>The editor's element that was pressed.</summary>
		public EmbeddableUIElementBase EmbeddableElement { get { return this.embeddableElement; } }

		/// <summary>The mouse arguments of the press.</summary>
		public MouseEventArgs MouseArgs { get { return this.mouseArgs; } }

		/// <summary>True when the press was on one of the editor's buttons.</summary>
		public bool IsButton { get { return this.isButton; } }

		/// <summary>True when the owner should take no further action on the press.</summary>
		public bool EatMessage
		{
			get { return this.eatMessage; }
			set { this.eatMessage = value; }
		}
	}
}
