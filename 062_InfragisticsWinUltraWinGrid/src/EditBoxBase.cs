using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Text;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A class that serves as the base of edit boxes
	/// </summary>
	[ToolboxItem( false )]
	public abstract class EditBoxBase : System.Windows.Forms.TextBox
	{
		#region Member Variables

		// Virtual Key constants...
		//
		protected const int VK_F4      = 0x73;
		/// <summary>
		/// These are Win32 virtual key codes as they arrive in WParam of key messages, which is why
		/// they are compared as ints, not as Keys values.
		/// </summary>
		protected const int VK_TAB	   = 0x09;
		protected const int VK_RETURN  = 0x0D;
		protected const int VK_PRIOR   = 0x21;
		protected const int VK_NEXT    = 0x22;
		protected const int VK_END     = 0x23;
		protected const int VK_HOME    = 0x24;
		protected const int VK_UP      = 0x26;
		protected const int VK_DOWN    = 0x28;
		protected const int VK_ESCAPE  = 0x1B;

		/// <summary>
		/// Raw window message ids, used by WndProc and PreProcessMessage.
		/// </summary>
		protected const int WM_KEYDOWN = 0x0100;
		protected const int WM_KEYUP = 0x0101;
		protected const int WM_CHAR = 0x0102;
		protected const int WM_LBUTTONDOWN = 0x201;
		protected const int WM_RBUTTONDOWN = 0x204;

		// Reference to the ultragrid
		//
		protected UltraGridBase		gridControl = null;

		// last key pressed
		//
		private char lastKeyPressed = (char)0;

		private bool autoSizeEdit = false;
		

		#endregion // Member Variables

		#region Constructor
		/// <summary>
		/// EditBoxBase constructor
		/// </summary>
		/// <param name="gridControl">The grid that owns the editbox</param>
		/// <exception cref="ArgumentNullException">Thrown if the owning grid is null</exception>
		internal EditBoxBase(UltraGridBase gridControl)
		{
			// The grid is used by every key, click and sizing path without further null checks, so
			// it is required up front.
			if (null == gridControl)
			{
				throw new System.ArgumentNullException("gridControl", "No gridControl passed into EditBoxBase constructor");
			}

			this.gridControl = gridControl;
			// No border and no auto size let the box fit exactly over the cell;
			// SizeInAutoPreviewMode turns the border back on while it grows the box.
			this.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.HideSelection = true;
			this.AutoSize = false;
		}
		#endregion // Constructor

		#region Overrides

		#region OnGotFocus

		/// <summary>
		/// Called right before the MSA control recives focus
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected override void OnGotFocus(System.EventArgs e)
		{
			base.OnGotFocus(e);

			// The whole text is selected on focus so typing replaces the cell value.
			this.SelectionStart = 0;
			this.SelectionLength = this.Text.Length;		
		}

		#endregion // OnGotFocus

		#region WndProc

        /// <summary>
        /// Processes a windows message.
        /// </summary>
        /// <param name="msg">A windows message.</param>
		protected override void WndProc(ref System.Windows.Forms.Message msg)
		{
			// Focus the edit box if it does not have focus.
			//
			if ( msg.Msg == WM_LBUTTONDOWN && !this.Focused )
			{				
				try 
				{
                    // The UI permission is asserted only when this runtime type carries the same
                    // public key, so a derived type from elsewhere does not gain the assert.
                    if (Shared.DisposableObject.HasSamePublicKey(this.GetType()))
					{
						// Only assert the permission for a type that has the same public key.
						//
#pragma warning disable 618
                        new UIPermission( UIPermissionWindow.AllWindows ).Assert();
#pragma warning restore 618
					}

					// Focus is taken and the message is swallowed, so the first click only focuses
					// the box and does not also place the caret.
					this.Focus();
				}
				catch ( Exception )
				{
					// Just make sure no exceptions are thrown. Do not show a message.
				}
				// Returning here skips base.WndProc, so the text box never sees this button-down.
				return;
			}
			else if ( msg.Msg == WM_RBUTTONDOWN && !this.Focused && System.Windows.Forms.SystemInformation.MouseButtonsSwapped )
			{
				try 
				{
                    if (Shared.DisposableObject.HasSamePublicKey(this.GetType()))
					{
						// Only assert the permission for a type that has the same public key.
						//
#pragma warning disable 618
                        new UIPermission( UIPermissionWindow.AllWindows ).Assert();
#pragma warning restore 618
					}

					this.Focus();
				}
				catch ( Exception )
				{
					// Just make sure no exceptions are thrown. Do not show a message.
				}
				return;
			}

			base.WndProc (ref msg);
		}

		#endregion // WndProc
		#region AutoSizeEdit

		/// <summary>
		/// Indicates whether the UltraGrid should automatically size 
		/// the text box when sizing a row and autoPreview is false.
		/// </summary>
		/// <remarks>
		/// The <b>AutoSizeEdit</b> property indicates whether the text box, displayed in 
		/// cells when they are active in edit mode, should automatically size itself so 
		/// it's the optimum size for the value it contains. [i]It does not work in 
		/// conjunction with the AutoPreview feature and if the grids autoPreview feature
		/// is turned on, this property setting is ignored[/i].
		/// </remarks>
		public bool AutoSizeEdit
		{
			get
			{
				return this.autoSizeEdit;
			}
			set
			{			
				if ( value != this.autoSizeEdit )
				{
					this.autoSizeEdit = value;					
				}
			}
		}

		#endregion // AutoSizeEdit

		#region IsDroppedDown

		internal abstract bool IsDroppedDown{ get; }

		#endregion // IsDroppedDown

		#region AutoEdit

		internal bool InAutoEditMode 
		{
			get
			{
				return this.inAutoEditMode;
			}
			set
			{
				if ( value != this.inAutoEditMode )
					this.inAutoEditMode = value;
			}
		}

		// AutoEdit Helpers.
		private bool inAutoEditMode = false; // flag to allow autoedit desired but set to false when necessary

		#endregion // AutoEdit

		#region OnTextChanged
		private bool updatingTextPropertyFromOurselves = false;

		/// <summary>
		/// Called when the Text property has changed. Raises the TextChanged event.
		/// </summary>
		/// <param name="e">An empty EventArgs event.</param>
		protected override void OnTextChanged(System.EventArgs e)
		{
			base.OnTextChanged(e);
			if ( this.gridControl is UltraGrid && null != this.gridControl.ActiveCell && this.gridControl.ActiveCell.IsInEditMode )
				((UltraGrid)this.gridControl).FireCellChange( this.gridControl.ActiveCell );

			// Setting Text from inside this handler, as AutoEditHelper does, re-enters
			// OnTextChanged; this flag stops that second pass.
			if ( this.updatingTextPropertyFromOurselves )
				return;

			this.updatingTextPropertyFromOurselves = true;
			try
			{
				if (null != this.gridControl)
				{
					UltraGridCell cell = this.gridControl.DisplayLayout.ActiveCell;					

					// IsUpdatingTextFromOnSelectionChange is checked so text pushed in by a list
					// selection is not matched and completed again.
					if ( null != cell && null != cell.Column && cell.IsInEditMode && !cell.Column.IsUpdatingTextFromOnSelectionChange )
					{					
						String matchedText = null;
						string newText = this.Text;
						if (cell.Column.HasValueList)
						{
							if (!cell.Column.AutoEdit)
							{
								// Without auto edit a match only moves the caret to the end and
								// does not change the text.
								if (cell.IsAutoCompleteMatchInList(newText, out matchedText))
								{
									this.SelectionStart = this.Text.Length;
								}
							}
							else // it has a value list and autoedit is true
							{
								// The flag is on for the whole lookup and cleared right after, so
								// it is only true during completion.
								this.inAutoEditMode = true; // we don't want getting matched value to cause keystrokes
								// Completion is skipped right after Backspace, Delete, Enter or
								// Tab; otherwise deleting a char would refill it at once.
								if (CanEnterAutoEditMode() )
								{
									if (true == cell.IsAutoCompleteMatchInList(newText, out matchedText))
									{
										this.AutoEditHelper(matchedText);
									}
								}
								this.inAutoEditMode = false; // we don't want getting matched value to cause keystrokes
							}
						}

						// When auto size is off the border is reset to None, undoing the
						// FixedSingle set by an earlier sizing pass.
						if (this.AutoSizeEdit)						
						{
							this.SizeInAutoPreviewMode();							
						}
						else
							this.BorderStyle = System.Windows.Forms.BorderStyle.None;
					}
				}
			}
			finally 
			{
				this.updatingTextPropertyFromOurselves = false;
			}
		}

		#endregion // OnTextChanged

		// Let the grid process clicks on the editor.
		// 
		#region OnClick

		/// <summary>
		/// Raises the Click event.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected override void OnClick(System.EventArgs e)
		{
			// Only an UltraGrid gets the click forwarded; other grid types just raise the normal
			// event.
			UltraGrid grid = this.gridControl as UltraGrid;
			if ( null != grid )
				grid.Editor_Click( e );

			base.OnClick (e);
		}

		#endregion // OnClick

		#region OnDoubleClick

		/// <summary>
		/// Raises the DoubleClick event.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected override void OnDoubleClick(System.EventArgs e)
		{
			UltraGrid grid = this.gridControl as UltraGrid;
			if ( null != grid )
				grid.Editor_DoubleClick( e );

			base.OnDoubleClick (e);
		}
		
		#endregion // OnDoubleClick

		#endregion // Overrides

		#region Methods 

		#region SizeInAutoPreviewMode


		/// <summary>
		/// Grows the box to fit its text but never past the right edge of the active column scroll
		/// region or, for multiline, the bottom of the active row scroll region.
		/// </summary>
		internal void SizeInAutoPreviewMode()
		{		
			// first get the actual size of the text in the box
			//
			string text = this.Text;						

			// First find the farthest right extent we can scroll to
			// get the extent from the ActiveColScrollRegion
			//
			int rightExtent = this.gridControl.ActiveColScrollRegion.ClippedExtent + 
					this.gridControl.ActiveColScrollRegion.Left;

			// Use the bottom of the grid as the other extent
			//
			int bottomExtent;					
			bottomExtent = this.gridControl.ActiveRowScrollRegion.ClippedExtent + 		
				this.gridControl.ActiveRowScrollRegion.Top;

			Rectangle  newLocation = new Rectangle(this.Location, this.Size );

			// set the border of the edit box to fixed single so the user can see what he type
			// otherwise we hined the border so it fits in with the grid
			//
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

			// now see if we need to expand the size to fit the text
			//
			Graphics g = DrawUtility.CreateReferenceGraphics( this.gridControl );													
			// For example, text 80 wide plus a "W" of 10 gives 90; a 70-wide box grows to 94, a
			// 100-wide box keeps its width.
			int padding = 4; // this padding keeps the text from hitting the side of the edit box border
			
			// Do a quick check to see if the text is shorter than the current width of the text box.
			//
			Size newSize = GetTextSize( text );
            
			// add a lil' padding to prevent scroll
			//
			newSize.Width = newSize.Width + g.MeasureString("W", this.Font).ToSize().Width;

			// The box only grows here; it is never made narrower than its current width.
			if ( newSize.Width > newLocation.Width - padding)
			{
				// resize it to either the new text width if wider than current width
				// but smaller then the distance to the right grid edge 
				//
				newLocation.Width = newSize.Width + padding;				
			}
     		

			// if the size would extend past the right edge we will have to size it to the
			// right edge
			//
			if ( newLocation.Right > rightExtent)
			{
				// Clamp so the right edge lands on the scroll region's clipped extent.
				newLocation.Width = rightExtent - newLocation.Left;
			}
			// Height is measured only for multiline boxes, wrapping at the width just chosen, so
			// width has to be settled first.
			if (true == this.Multiline)
			{
				// now check the size of the text in the current dimensions			
				newSize = g.MeasureString(text, this.Font, newLocation.Width ).ToSize();
				
				// add some padding in the height
				//

				newSize.Height = newSize.Height + (g.MeasureString("W", this.Font).ToSize().Height + 2);
				if ( newSize.Height > newLocation.Height)
				{
					// resize it to either the new text height if taller than current height
					// but smaller then the distance to the bottom grid edge 
					//
					newLocation.Height = newSize.Height + padding;
				}
     		

				// if the size would extend past the bottom edge we will have to size it to the
				// bottom edge
				//
				if ( newLocation.Bottom > bottomExtent)
				{
					// Clamp so the bottom lands on the row scroll region's clipped extent.
					newLocation.Height = bottomExtent - newLocation.Top;
				}
			}

			this.Location = newLocation.Location;
			this.Size = newLocation.Size;
			
		}

		#endregion // SizeInAutoPreviewMode		

		#region GetTextSize

		/// <summary>
		/// Measures against the grid's bounds so long text is not clipped away before it is
		/// measured.
		/// </summary>
		internal Size GetTextSize(string text)
		{
			return GetTextSize(
				text, 
				new Rectangle(		
				this.gridControl.Left, 
				this.gridControl.Top,
				this.gridControl.Width,
				this.gridControl.Height));
		}

		/// <summary>
		/// Null or empty text measures as zero without creating a graphics object.
		/// </summary>
		internal Size GetTextSize(string text, Rectangle clipRect)
		{
			
			// If empty, just return 
			if (null == text || string.Empty == text)
				return new Size(0,0);

			Graphics g = DrawUtility.CreateReferenceGraphics( this.gridControl );						
			
			// Compute the size of the whole text.
			//
			CharacterRange[] cr = 
				new CharacterRange[] {new CharacterRange(0, text.Length)};
			StringFormat sr = new StringFormat();
			sr.SetMeasurableCharacterRanges(cr);
			// We need to use the clipping rect or we may have no visible 
			// range count because too much text is skipped due to our
			// char last being behind the extent of the grid
			//
			Region[] rRegions = g.MeasureCharacterRanges(text, this.Font, clipRect, sr);
			// Only one character range is set, so exactly one region comes back and index 0 holds
			// the whole text.
			RectangleF rf = rRegions[ 0 ].GetBounds(g);
			rRegions[0].Dispose();
			// Fractions are truncated, so the size can be up to a pixel short; callers add
			// padding.
			return new Size((int)rf.Width, (int)rf.Height);
		}
		
		#endregion // GetTextSize

		#region CanEnterAutoEditMode
		
		/// <summary>
		/// Checks if the last key pressed was valid for auto edit
		/// </summary>
		/// <returns> true if the last key pressed was valie for autoedit</returns>
		protected bool CanEnterAutoEditMode()
		{
			// these char values indicate keys that we don't
			// want to enter autoedit mode when they are pressed
			//
			return !(this.lastKeyPressed == (char) 8	 // Backspace
				|| this.lastKeyPressed == (char) 127	 // Delete
				|| this.lastKeyPressed == '\n'			// Ctrl + Enter
				|| this.lastKeyPressed == '\r'			// Enter
				|| this.lastKeyPressed == '\t');			// Tab
		}
		#endregion // CanEnterAutoEditMode

		#region AutoEditHelper
		
		/// <summary>
		/// This method applies the text starting at the selection length and then
		/// selects the extra characters applied
		/// </summary>
		/// <param name="matchedText">The text that was matched</param>
		protected void AutoEditHelper(string matchedText)
		{
			// this is only done when we are at the end of the existing text
			// otherwise we will screw things up if we are in the middle of the text
			//
			int selStart = this.SelectionStart;
			// Completion is applied only when the caret is at the end; typing in the middle is
			// left alone.
			if (selStart == this.Text.Length)
			{
				try
				{					
					// For example, typed "ap" matching "apple" sets "apple" and selects "ple", so
					// the next keystroke replaces the suggested part.
					this.Text = matchedText;
					this.SelectionStart = selStart;
					this.SelectionLength = this.Text.Length - selStart;
				}
				catch (Exception) {}
			}
		}

		#endregion //AutoEditHelper

		#region OnKeyDown, OnKeyPress, and OnKeyUp

		/// <summary>
		/// Called when a key is pressed. Raises the KeyDown event.
		/// </summary>
		/// <param name="e">A KeyEventArgs that contains the event data.</param>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			// give the grid control a chance to handle it first
			this.gridControl.HandleKeyDownHelper(e);

			// need to do this since key based helpers can't detect this
			//
			if (e.KeyCode == System.Windows.Forms.Keys.Delete)
				this.lastKeyPressed = (char)127;

			// Delete gives no KeyPress, so it is recorded here for CanEnterAutoEditMode; KeyUp
			// resets it to 0.
			base.OnKeyDown(e);
		}

		/// <summary>
		/// Called when a key is pressed and released. Raises the KeyPress event.
		/// </summary>
		/// <param name="e">A KeyPressEventArgs that contains the event data.</param>
		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			// give the grid control a chance to handle it first
			this.gridControl.HandleKeyPressHelper(e);

			// store last key pressed
			//
			this.lastKeyPressed = e.KeyChar;

			base.OnKeyPress(e);
		}

		/// <summary>
		/// Called when a key is released. Raises the KeyUp event.
		/// </summary>
		/// <param name="e">A KeyEventArgs that contains the event data.</param>
		protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			// give the grid control a chance to handle it first
			this.gridControl.HandleKeyUpHelper(e);

			// set last key pressed to nothing
			//
			this.lastKeyPressed = (char) 0;

			base.OnKeyUp(e);
		}	

		#endregion // OnKeyDown, OnKeyPress, and OnKeyUp

		#region PreProcessMessage
		// preprocessing is a way to get around some of the native key messages/eventargs that we don't
		// get control over within the grid
		//
		/// <summary>
		/// Preprocesses system messages.
		/// </summary>
		/// <param name="msg">A Message, passed by reference, that represents the windows message to process.</param>
		/// <returns>true if the message was processed; otherwise, false.</returns>
		public override bool PreProcessMessage(ref System.Windows.Forms.Message msg)
		{
			// Only a lone Ctrl is matched; Ctrl+Shift combinations still go through the key
			// routing below.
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

				// Preprocess keydown...
				//
				if (msg.Msg == WM_KEYDOWN)
				{					
					#region KeyDown Switch
					// Keys the grid handles are sent to it as KeyDown and the message is reported
					// handled, so the text box never acts on them.
					switch ((int)msg.WParam)
					{
						case VK_END:
						case VK_HOME:
						{
							// End and home keys allow for autocompletion so we only
							// send them to the grid when the combo is dropped down
							//
							if (this.IsDroppedDown)
								goto case VK_ESCAPE;
							else
								return base.PreProcessMessage(ref msg);
						}
						case VK_UP:
						case VK_DOWN:
						{
							// we only want these sent to the grid and not to the textbox if we are not multiline
							//
							if (!this.Multiline)
								goto case VK_ESCAPE;
							else
								return base.PreProcessMessage(ref msg);							
						}
						case VK_TAB:
						{
							// The tab key is only sent to the grid when the caller has UI permissions.
							//
							try
							{
								// Demand checks every caller on the stack; without UI permission
								// Tab is left to normal processing.
								UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
								uiPermission.Demand();
							}
							catch (System.Security.SecurityException)
							{
								// Without the permission let the base process the message.
								//				
								return base.PreProcessMessage(ref msg);
							}
							goto case VK_ESCAPE;
						}
						case VK_ESCAPE:
						case VK_F4:
						{
							// send the key info to the grid so that keys mapped to behaviors
							// in the grid keep working.
							//
							switch ((int)msg.WParam)
							{
								case VK_HOME:			key = Keys.Home;	break;
								case VK_END:			key = Keys.End;		break;
								case VK_UP:				key = Keys.Up;		break;
								case VK_DOWN:			key = Keys.Down;	break;
								case VK_ESCAPE:			key = Keys.Escape;	break;
								case VK_F4:				key = Keys.F4;		break;
								case VK_TAB:			key = Keys.Tab;		break;
								default:
									return base.PreProcessMessage(ref msg);
							}							
							// Modifiers are merged so the grid can tell, for example, Shift+Tab
							// from Tab.
							key |= System.Windows.Forms.Control.ModifierKeys;
							e = new System.Windows.Forms.KeyEventArgs(key);

							// give the grid control a chance to handle it first
							this.gridControl.HandleKeyDownHelper(e);
                            
							return true;
						}

					}
					#endregion KeyDown Switch
				}
				// and now preprocess keyup...
				//
				else if (msg.Msg == WM_KEYUP)
				{
					// preprocess enter key...
					//
					if ((int)msg.WParam == VK_RETURN)
					{
						// Enter goes to the grid unless this is a multiline box that accepts
						// returns, where Enter adds a new line.
						if (!this.Multiline || !this.AcceptsReturn)
						{
							key = Keys.Enter;
							key |= System.Windows.Forms.Control.ModifierKeys;
							e = new System.Windows.Forms.KeyEventArgs(key);

							// give the grid a shot at it...
							//
							this.gridControl.HandleKeyUpHelper(e);
                            
							return true;
						}
					}
				}
				else if (msg.Msg == WM_CHAR)
				{
					// preprocess enter key hits
					//
					if ((int)msg.WParam == VK_RETURN)
					{
						if (!this.Multiline || !this.AcceptsReturn)
						{
							keyChar = '\r';
							ee = new System.Windows.Forms.KeyPressEventArgs(keyChar);

							this.gridControl.HandleKeyPressHelper(ee);
                            
							return true;
						}
					}
				}
			}
			return base.PreProcessMessage(ref msg);
		}
		#endregion // PreProcessMessage			

		#region IsInputKey

        /// <summary>
        /// Determines whether the specified key is a regular input key or a special key that requires preprocessing.
        /// </summary>
        /// <param name="keyData">One of the Keys enumeration values.</param>
        /// <returns>
        /// true if the specified key is a regular input key; otherwise, false.
        /// </returns>
		protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{
			// Check if it's any of the arrow keys or F4.
			//
			if (((int)keyData & VK_UP) == VK_UP)
			{
				return true;
			}
			else if (((int)keyData & VK_DOWN) == VK_DOWN)
			{
				return true;
			}
			else if (((int)keyData & (int)Keys.Left) == (int)Keys.Left)
			{
				return true;
			}
			else if (((int)keyData & (int)Keys.Right) == (int)Keys.Right)
			{
				return true;
			}
			else if (((int)keyData & VK_F4) == VK_F4)
			{
				return true;
			}

			return base.IsInputKey(keyData);
		}

		#endregion // IsInputKey

		#endregion // Methods
	}
}
