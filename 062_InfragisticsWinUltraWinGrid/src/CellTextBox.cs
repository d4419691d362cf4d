using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A TextBox derived class used for the cell, it is derived from EditBoxBase to add 
	/// autoedit support
	/// </summary>
	[ToolboxItem( false )]
	public sealed class CellTextBox : EditBoxBase
	{
		/// <summary>
		/// Initializes a new instance of the CellTextBox class.
		/// </summary>
		/// <param name="grid">The grid control</param>
		public CellTextBox( UltraGrid grid )
			: base( grid )
		{
		}

		/// <summary>
		/// Returns the <see cref="UltraGrid"/>.
		/// </summary>
		public UltraGrid Grid
		{
			get
			{
				return this.gridControl as UltraGrid;
			}
		}

		#region IsDroppedDown

		internal override bool IsDroppedDown
		{
			// The grid must have an active cell for the drop down to count as dropped down.
			get{ return null != this.Grid.ActiveCell && this.Grid.ActiveCell.DroppedDown; }
		}

		#endregion // IsDroppedDown
		
		#region Overrides

		#region PreProcessMessage
		// preprocessing is a way to get around some of the native key messages/eventargs that we don't
		// get control over
		/// <summary>
		/// Preprocesses system messages
		/// </summary>
		/// <param name="msg">A Message, passed by reference, that represents the windows message to process.</param>
		/// <returns>True if the message was processed</returns>
		public override bool PreProcessMessage(ref System.Windows.Forms.Message msg)
		{
			// Only a lone Ctrl is matched, as in the base class.
			if (Keys.Control == System.Windows.Forms.Control.ModifierKeys)
			{
				// Let the base handle control key combinations so that select all,
				// copy and cut keep working in the cell editor.
				// 
			} 
			else 
			{
				Keys key;
				System.Windows.Forms.KeyEventArgs e;
				char keyChar;
				System.Windows.Forms.KeyPressEventArgs ee;

				#region split
				// preprocess keyup...
				//
				if (msg.Msg == WM_KEYUP)
				{
					// preprocess tab and escape key keyups
					//
					if ((int)msg.WParam == 0x9 || (int)msg.WParam == 0x1b) // tab and escape
					{
						key = Keys.Tab;
						if (msg.WParam == (IntPtr)0x1b)
							key = Keys.Escape;
						key |= System.Windows.Forms.Control.ModifierKeys;
						e = new System.Windows.Forms.KeyEventArgs(key);

						// give the grid a shot at it...
						//
						this.gridControl.HandleKeyUpHelper(e);
                        
						return true;
					}
				}
					// and now preprocess char...
					//
				else if (msg.Msg == WM_CHAR)
				{
					// The Tab or Escape character is consumed so the text box does not insert a
					// tab or beep.
					if ((int)msg.WParam == 0x9 || (int)msg.WParam == 0x1B) // tab or escape hit
					{
						keyChar = '\t';

						if (msg.WParam == (IntPtr)0x1B) // escape
							keyChar = (char)0x1b;

						ee = new System.Windows.Forms.KeyPressEventArgs(keyChar);

						// give the grid a shot at it...
						//
						this.gridControl.HandleKeyPressHelper(ee);
                        
						return true;		
					}
				}
				#endregion // split
			}
			return base.PreProcessMessage(ref msg);
		}
		#endregion // PreProcessMessage

		#endregion // Overrides
	}
}
