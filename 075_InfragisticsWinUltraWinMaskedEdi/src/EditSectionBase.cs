/*
 * Holds the editing logic shared by masked-edit sections. Each section is a list of display chars,
 * some editable and some fixed literals, with '\0' marking an empty slot. Deleting shifts editable
 * contents left and typing shifts them right, skipping literals. TestCharRange dry-runs each shift
 * first, so an edit that some slot would reject is refused before any char changes. Typing goes
 * CanTypeCharAt, then MoveCharRangeRight, then writes the new char; deleting goes
 * TestDeleteCharRangeLeft, then MoveCharRangeLeft.
 */
namespace Infragistics.Win.UltraWinMaskedEdit
{
using System;
using Infragistics.Shared;

    /// <summary>
    /// Provides the base class for an edit section
    /// </summary>
	public abstract class EditSectionBase : 
		SectionBase
    {

        /// <summary>
        /// Internal, so only types in this assembly can derive from it.
        /// </summary>
        internal EditSectionBase() : base()
        {
        }

		internal abstract void InsertCharInternal(string c);
		public abstract bool ValidateSection();
		public abstract Orientation Orientation {get;}

		/// <summary>
		/// ValidateString receives s by reference, so InsertCharInternal gets whatever string it
		/// left there; false means nothing was inserted.
		/// </summary>
		internal bool InsertChars(string s)
		{
			if (this.ValidateString(ref s))
			{
				this.InsertCharInternal(s);
				return true;
			}
			return false;
		}


		/// <summary>
		/// Returns true only when no editable char is empty (the section is full), as the
		/// NumberSection and AMPMSection overrides and NumberSection.CanTypeCharAt read it.
		/// </summary>
		internal virtual bool IsEmpty()
		{
			// Literal chars are ignored; with no chars at all the loop never runs and the result
			// is true.
			for (int i = 0; i < this.DisplayChars.Count; i++)
			{
				DisplayCharBase aChar = this.DisplayChars[i];
				if (aChar.IsEditable && aChar.IsEmpty)
					return false;
			}
			return true;
		}


		/// <summary>
		/// Out-of-range reads give null, which the shift loops below read as an empty source
		/// ('\0').
		/// </summary>
		protected DisplayCharBase SafeDisplayCharAt(int index)
		{
			if (index >= 0 && index < this.DisplayChars.Count)
				return this.DisplayChars[index];

			return null;
		}

		/// <summary>
		/// Dry run of CollapseOrMoveRight: walks the same source-to-target pairs but only checks
		/// that each editable target accepts its source; an empty or missing source always passes.
		/// For collapse with chars a,b,-,c (- a literal), start 0 and count 1: slot 0 would take b,
		/// slot 1 skips the literal and takes c, slot 2 is skipped, and slot 3 has no source and
		/// takes '\0'.
		/// </summary>
		private bool TestCharRange(int startIndex, int numchars, bool collapse)
		{
			int displayCharCount = this.DisplayChars.Count;

			// verify the params
			if (startIndex < 0 || startIndex >= displayCharCount)
				return false;

			if (numchars < 0)
				return false; 

			if (startIndex + numchars > displayCharCount)
				return false;

			bool testResult = true;
			if (collapse)
			{
				for (int i = startIndex; i < this.DisplayChars.Count; i++)
				{
					DisplayCharBase currCh = this.SafeDisplayCharAt(i);
					DisplayCharBase nextCh = this.SafeDisplayCharAt(i + numchars);
					if (currCh != null && currCh.IsEditable == false)
						continue;

					// When the source lands on a literal, the search steps one char further at a
					// time until it reaches an editable char or runs off the end, where null is
					// read as empty.
					if (nextCh != null && nextCh.IsEditable == false)
					{
						// keep looking for the 1st editable next displaychar
						int index = numchars + 1;
						while (nextCh != null && nextCh.IsEditable == false)
						{
							nextCh = this.SafeDisplayCharAt(i + index);
							index++;
						}			
					}


					char nextChar = nextCh == null ? '\0' : nextCh.Char;

					if((currCh == null || (nextChar != '\0' && currCh.IsValidInputChar(nextChar) == false)))
					{
						if (nextChar != '\0')
						{
							testResult = false;
							break;
						}
					}
				}
			}
			else
			{
				// Moving right runs from the end backward so each source is read before it is
				// overwritten; sources left of startIndex are not used, so the first editable
				// slots from startIndex receive '\0'.
				for (int i = this.DisplayChars.Count - 1; i >= startIndex; i--)
				{
					DisplayCharBase currCh = this.SafeDisplayCharAt(i);
					DisplayCharBase nextCh= null;
					if (i - numchars >= startIndex)
						nextCh = this.SafeDisplayCharAt(i - numchars);
					if (currCh != null && currCh.IsEditable == false)
						continue;

					if (nextCh != null && nextCh.IsEditable == false)
					{
						// keep looking for the 1st editable next displaychar
						int index = numchars + 1;
						while (nextCh != null && nextCh.IsEditable == false)
						{
							nextCh = this.SafeDisplayCharAt(i - index);
							index++;
						}			
					}


					char nextChar = nextCh == null ? '\0' : nextCh.Char;

					if((currCh == null || (nextChar != '\0' && currCh.IsValidInputChar(nextChar) == false)))
					{
						if (nextChar != '\0')
						{
							testResult = false;
							break;
						}
					}
				}
			}
			return testResult;
		}

		internal virtual bool TestDeleteCharRangeRight(int startIndex, int numchars)
		{
			return this.TestCharRange(startIndex, numchars, false);
		}

		internal virtual bool TestDeleteCharRangeLeft(int startIndex, int numchars)
		{
			return this.TestCharRange(startIndex, numchars, true);
		}


		/// <summary>
		/// Returns false as soon as TestCharRange does, before anything is written; otherwise each
		/// editable target in the same walk is given its source char.
		/// </summary>
		private bool CollapseOrMoveRight(int startIndex, int numchars, bool collapse)
		{
			if (!this.TestCharRange(startIndex, numchars, collapse))
				return false;

			int displayCharCount = this.DisplayChars.Count;

			// verify the params
			if (startIndex < 0 || startIndex >= displayCharCount)
				return false;

			if (numchars < 0)
				return false; 

			if (startIndex + numchars > displayCharCount)
				return false;

			bool collapseResult = true;
			if (collapse)
			{
				// Forward order means the source at i+numchars is read before the loop reaches it
				// as a target.
				for (int i = startIndex; i < this.DisplayChars.Count; i++)
				{
					DisplayCharBase currCh = this.SafeDisplayCharAt(i);
					DisplayCharBase nextCh= this.SafeDisplayCharAt(i + numchars);
					if (currCh != null && currCh.IsEditable == false)
						continue;

					if (nextCh != null && nextCh.IsEditable == false)
					{
						// keep looking for the 1st editable next displaychar
						int index = numchars + 1;
						while (nextCh != null && nextCh.IsEditable == false)
						{
							nextCh = this.SafeDisplayCharAt(i + index);
							index++;
						}			
					}


					char nextChar = nextCh == null ? '\0' : nextCh.Char;

					if(currCh != null && (nextChar == '\0' || currCh.IsValidInputChar(nextChar)))
					{
						currCh.Char = nextChar;
					}
					else
					{
						// A rejected slot keeps its char while the loop carries on with the rest;
						// the method then returns false.
						collapseResult = false;
					}
				}
			}
			else
			{
				for (int i = this.DisplayChars.Count - 1; i>= startIndex; i--)
				{
					DisplayCharBase currCh = this.SafeDisplayCharAt(i);
					DisplayCharBase nextCh= null;
					if (i - numchars >= startIndex)
						nextCh = this.SafeDisplayCharAt(i - numchars);
					if (currCh != null && currCh.IsEditable == false)
						continue;

					if (nextCh != null && nextCh.IsEditable == false)
					{
						// keep looking for the 1st editable next displaychar
						int index = numchars + 1;
						while (nextCh != null && nextCh.IsEditable == false)
						{
							nextCh = this.SafeDisplayCharAt(i - index);
							index++;
						}			
					}


					char nextChar = nextCh == null ? '\0' : nextCh.Char;

					if(currCh != null && (nextChar == '\0' || currCh.IsValidInputChar(nextChar)))
					{
						currCh.Char = nextChar;
					}
					else
					{
						collapseResult = false;
					}
				}
			}
			return collapseResult;
		}

		internal virtual bool MoveCharRangeRight(int startIndex, int numchars)
		{
			return CollapseOrMoveRight(startIndex, numchars, false);
		}

		internal virtual bool MoveCharRangeLeft(int startIndex, int numchars)
		{
			return CollapseOrMoveRight(startIndex, numchars, true);
		}

		internal virtual bool DeleteDisplayChar(int index)
		{
			if (index < 0 || index >= this.DisplayChars.Count)
				return false;
			this.DisplayChars[index].Char = '\0';
			return true;
		}
		
		/// <summary>
		/// Example: index 2, count 1 moves every editable char after slot 2 one editable slot left
		/// and leaves the last editable slot empty. Nothing moves unless the dry run passes.
		/// </summary>
		internal virtual bool DeleteCharAndMoveLeft(int index, int numchars)
		{
			if (index < 0 || index >= this.DisplayChars.Count)
				return false;
			if (this.TestDeleteCharRangeLeft(index, numchars))
			{
				this.MoveCharRangeLeft(index, numchars);
				return true;
			}
			else
			{
				return false;
			}
		}

		internal virtual bool DeleteDisplayCharAndMoveLeft(int index)
		{
			return this.DeleteCharAndMoveLeft(index, 1);
		}


		/// <summary>
		/// Overwrites the slot in place without shifting; literals and chars the slot rejects leave
		/// it unchanged and return false.
		/// </summary>
		internal virtual bool InsertCharAt(int index, char c)
		{
			if (index < 0 || index >= this.DisplayChars.Count)
				return false;

			DisplayCharBase displayChar = this.DisplayChars[index];
			if (displayChar == null)
				return false;

			if (displayChar.IsEditable == false)
				return false;

			if (displayChar.IsValidInputChar(c) == false)
				return false;
			displayChar.Char = c;
			return true;
		}

		
		internal virtual bool CanTypeCharAt(int index, char c)
		{
			if (index < 0 || index >= this.DisplayChars.Count)
				return false;

			DisplayCharBase displayChar = this.DisplayChars[index];
			if (displayChar == null)
				return false;

			if (displayChar.IsEditable == false)
				return false;

			if (displayChar.IsValidInputChar(c) == false)
				return false;


			//	Can't type any character when section is full
			if (this.LastDisplayChar.IsEmpty == false)
				return false;

			//	We can type character if there is an empty editable char somewhere
			// closer to the end than the current char
			if (this.TestDeleteCharRangeRight(index, 1) == false)
				return false;

			return true;
		}

		/// <summary>
		/// CanTypeCharAt has already range-checked index, so the char read back is not null; the
		/// right shift empties that slot, and c is then written into it.
		/// </summary>
		internal virtual bool TypeCharRight(int index, char c)
		{
			if (this.CanTypeCharAt(index, c))
			{
				this.MoveCharRangeRight(index, 1);
				DisplayCharBase displayChar = this.SafeDisplayCharAt(index);
				displayChar.Char = c;
				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// Bounds may arrive in either order; indices at or beyond the count are skipped and
		/// literals keep their chars.
		/// </summary>
		internal virtual void EraseDisplayChars(int startIndex, int endIndex)
		{
			if (startIndex > endIndex)
			{
				int t = startIndex;
				startIndex = endIndex;
				endIndex = t;
			}
			for (int i = startIndex; i <= endIndex; i++)
			{
				if (i < this.DisplayChars.Count)
				{
					DisplayCharBase displayChar = this.DisplayChars[i];
					if (displayChar.IsEditable)
						displayChar.Char = '\0';
				}
			}
		}

		internal virtual void EraseAll()
		{
			this.EraseDisplayChars(0, this.DisplayChars.Count  - 1);
		}

		/// <summary>
		/// Scans from the start for the first editable char holding a value; null when every
		/// editable slot is empty or there are no chars.
		/// </summary>
		internal virtual DisplayCharBase FirstFilledChar
		{
			get
			{
				for (int i = 0; i < this.DisplayChars.Count; i++)
				{
					DisplayCharBase displayChar = this.DisplayChars[i];
					if (displayChar.IsEditable && displayChar.Char != '\0')
						return displayChar;
				}
				return null;
			}
		}

		/// <summary>
		/// Same scan as FirstFilledChar, run from the end backward.
		/// </summary>
		internal virtual DisplayCharBase LastFilledChar
		{
			get
			{
				for (int i = this.DisplayChars.Count - 1; i >= 0; i--)
				{
					DisplayCharBase displayChar = this.DisplayChars[i];
					if (displayChar.IsEditable && displayChar.Char != '\0')
						return displayChar;
				}
				return null;
			}
		}

		// Checks to see if the specified string is a digits only string.
		// 
		internal bool IsDigitsOnly( string s )
		{
			// An empty string is not counted as digits-only.
			if ( s.Length == 0 )
				return false;

			// Make sure the string doesn't contain non-digit characters.
			//
			for ( int i = 0; i < s.Length; i++ )
			{
				// Char.IsDigit accepts any Unicode decimal digit, not only ASCII 0 to 9.
				if ( ! System.Char.IsDigit( s, i ) )
					return false;
			}

			return true;
		}
    }
}
