using System;
using System.Text;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// An object that represents a mask that has already been parsed.
	/// This object can be used in conjunction with an EditBase object to apply the parsed
	/// mask to the EditBase's content.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	///	The <see cref="ParsedMask"/> object is used to apply the spefied mask on the specified text data and to
	///	process the results. Each object represents an already parsed <see cref="ParsedMask.Mask"/>, and when
	///	it is instantiated the mask provided to the constructor is automatically parsed and stored within the 
	///	object. <see cref="ParsedMask"/> objects are stand-alone, they do not have any dependencies on outside
	///	objects (such as an EditBase), but can be used in conjunction with the EditBase.
	/// </para>
	/// <para class="body">
	///	The <see cref="ParsedMask"/> and the <see cref="ParsedMask.ApplyMask"/> method are used by the EditBase 
	///	to operate upon its content after an action has been performed upon its content (such as insertion 
	///	of a character in certain section). An EditBase uses this object to apply the masking logic to its 
	///	contents (to update pad characters, to strip unnecessary prompt and pad characters, and so on). The 
	///	<see cref="ParsedMask.ApplyMask"/> method can also be called directly by a developer, allowing specific mask 
	///	formatting logic to be easily, and quickly, applied to text. Mask formatting is consistently applied to the 
	///	EditBase's contents, and the mask's consistant interpretation across the multiple MaskedEdit controls is 
	///	guaranteed as all these controls use this object's <see cref="ParsedMask"/> method to apply the mask formatting 
	///	to their contents.
	/// </para>
	/// </remarks>
	public class ParsedMask
	{
		// The binary parsed mask (an internal representation of the mask).
		//
		private SectionsCollection sections = null;

		// The mask we are currently using.
		//
		private string mask = null;

		/// <summary>
		///	Initializes a new <see cref="ParsedMask"/> object using the specified internal representation of the mask.
		/// </summary>
		/// <param name="sections">The internal representation of the mask.</param>
		/// <remarks>
		/// <para class="body">	
		///	This constructor is designed for optimizations only, it is not for universal use and
		///	developers are actively discouraged from using it.
		/// </para>
		/// </remarks>
		internal ParsedMask( SectionsCollection sections)
		{
			// This constructor leaves the mask string null, so Mask returns null for objects
			// created this way.
			this.sections = sections;
		}

		/// <summary>
		///	Initializes a new <see cref="ParsedMask"/> object using the specified string mask.
		/// </summary>
		/// <param name="mask">The string mask that defines the mask sections of this <see cref="ParsedMask"/> object.</param>
		/// <remarks>
		/// <para class="body">
		///	Passing the the constructor any string that does not follow the proper syntax, or that is empty, will cause an 
		///	exception to be thrown.
		/// </para>
		/// </remarks>
		public ParsedMask( string mask )
		{
			this.mask = mask;
			// ParseMask fills this.sections through its out parameter. The other members assume it
			// is not null and has at least one section.
			MaskParser.ParseMask( this.mask, out this.sections );
		}

		/// <summary>
		/// Initializes a new <see cref="ParsedMask"/> object using the specified string mask and culture information.
		/// </summary>
		/// <param name="mask">The string mask that defines the mask sections of this <see cref="ParsedMask"/> object.</param>
		/// <param name="cultureInfo">The culture to apply to the current mask creation and future masked content creation.</param>
		/// <remarks>
		/// <para class="body">
		///	Passing the the constructor any string that does not follow the proper syntax, or that is empty, will cause an 
		///	exception to be thrown.
		/// </para>
		/// </remarks>
		public ParsedMask( string mask, System.Globalization.CultureInfo cultureInfo )
		{
			this.mask = mask;
			MaskParser.ParseMask( this.mask, out this.sections, cultureInfo );
			
			// The null check guards only the culture call. Any later member that reads Sections
			// will still fail if parsing left it null.
			if (this.sections != null)
			{
				this.sections.SetCultureInfo(cultureInfo);
			}
		}

		/// <summary>
		///	Gets the mask that defines this <see cref="ParsedMask"/> object.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		///	This <see cref="Mask"/> property returns a well-formed string mask that is equivalent to the
		///	one provided to the <see cref="ParsedMask"/> constructor.
		/// </para>
		/// </remarks>
		public string Mask
		{
			get
			{
				return this.mask;
			}
		}
		
		/// <summary>
		///	Gets the internal representation of the mask.
		/// </summary>
		/// <remarks>
		/// <para class="body">	
		///	<b>Sections</b> is an internal property designed for optimizations only, it is not for universal use and
		///	developers are actively discouraged from using it.
		///	</para>
		/// </remarks>
		internal SectionsCollection Sections
		{
			get
			{
				return this.sections;
			}
		}

		// Returns the DisplayCharBase this index represents.
		//
		internal DisplayCharBase GetDisplayCharFromIndex( int i )
		{
			SectionBase section = null;

			// Sections are in display order, so the first section whose last overall index is at
			// least i is the one that holds i. The index is then made relative to that section's
			// first character.
			for ( int j = 0; j < this.Sections.Count; j++ )
			{
				section = this.Sections[ j ];
				if ( i <= section.LastDisplayChar.OverallIndexInEdit )
					return section.DisplayChars[ i - section.FirstDisplayChar.OverallIndexInEdit ];
			}

			// Returned only when i is past the last display character. Callers stay below
			// GetDisplayCharCount and so never get it.
			return null;
		}

		// Return the total number of DisplayChars in this parsedmask.
		//
		internal int GetDisplayCharCount()
		{
			// The count is the last section's last overall index plus one. This assumes the
			// overall indexes run from 0 with no gaps.
			return this.Sections[ this.Sections.Count - 1 ].LastDisplayChar.OverallIndexInEdit + 1;
		}

		// clears the content of all editable characters
		//
		private void ClearContent()
		{
			int count = this.GetDisplayCharCount();
			for ( int i = 0; i < count; i++ )
			{
				DisplayCharBase d = this.GetDisplayCharFromIndex( i );
				// Only editable characters are cleared. Literal characters keep their fixed
				// values.
				if ( d.IsEditable )
					d.Char = '\0';
			}
		}

		// This is internal because the EditBase knows how to manipulate PMs.
		//
		// mask respresented by this parsedmask (pm). 
		// str is the new data being applied to the pm.
		// It consists of editable and noneditable chars.
		// however, it may not be the same length as the pm.
		// str needs to be parsed and validated.
		//
		internal void SetContent( string str, char promptChar, char padChar, out int numberOfCharsMatched )
		{
			// Clearing first means positions that the new string does not reach end up empty, not
			// holding old data.
			this.ClearContent();

			int displayCharCount = this.GetDisplayCharCount();

			int strIndex = 0;
			int pmIndex = 0;			
		
			while ( pmIndex < displayCharCount 
					&& strIndex < str.Length )
			{
				DisplayCharBase pmc = this.GetDisplayCharFromIndex( pmIndex );

				// is the input char valid for this position
				if (pmc.IsValidInputChar(str[strIndex]))
				{
					if ( pmc.IsEditable )
						pmc.Char = str[ strIndex ];

					++pmIndex;
					++strIndex;
				}
				else if ( ( promptChar == str[ strIndex ] ) || ( padChar == str[ strIndex ] ) )
				{
					// prompts and pads hold the place of an empty position; we never save them.
					++pmIndex;
					++strIndex;
					continue;
				}
				else    // for some reason str[ strIndex ] is not valid
				{
					// On a mismatch, strIndex stays where it is and matching jumps to the next
					// section. For example, "12" against a mask with a literal '-' between
					// sections skips the rest of the first section and tries '2' again in the
					// second.
					SectionBase nextSection = pmc.Section.NextSection;

					// no more sections in the mask
					if ( nextSection == null )
						break;

					// no need to skip any characters, the next section will do that for us.
					pmIndex = nextSection.FirstDisplayChar.OverallIndexInEdit;
				}
			}   // while
			
			// what we ended up at, may not be the end of our string
			// note that we are 0 based, not 1 based, so strLen = strIndex
			// itself we increment past the last valid char, in bot cases it's good.	
			numberOfCharsMatched = strIndex;


			// Sections are validated only after all the content is placed, so each section sees
			// its final characters.
			for ( int j = 0; j < this.Sections.Count; j++ )
			{
				// Validation can happen only for EditSection
				//
				EditSectionBase param = this.Sections[ j ] as EditSectionBase;
				if ( param != null )
					param.ValidateSection();
			}
		}

		// This is internal because the EditBase knows how to manipulate PMs.
		//
		// mode - responsible for the prompt.
		// promptChar - char value to represent the spot for user input.
		// padChar	 - char value to be filled in mandatory fields when the user does not
		//            supply any data.
		internal string GetContent( MaskMode mode, char promptChar, char padChar )
		{
			// The capacity is one more than the display count. The final length can be shorter,
			// because '\0' characters are dropped.
			StringBuilder sb = new StringBuilder( 1+  this.GetDisplayCharCount() );

			int count = this.GetDisplayCharCount();
			for ( int i = 0; i < count; i++ )
			{
				DisplayCharBase dc = this.GetDisplayCharFromIndex( i );

				char newChar = dc.GetDisplayString( mode, promptChar, padChar );
				
				// GetDisplayChar returns '\0' for positions that the mode leaves out, such as
				// skipped literals or empty optional slots. Those positions add nothing to the
				// string.
				if ( newChar != '\0' )
					sb.Append( newChar );
			}

			return sb.ToString();
		}

		/// <summary>
		///	Applies the mask stored in this <see cref="ParsedMask"/> to the current unmasked string.
		/// </summary>
		/// <param name="str">The unmasked string to which to apply the masking.</param>
		/// <param name="maskMode">The <see cref="MaskMode"/> that indicates if literals and/or pads should be displayed.</param>
		/// <param name="promptChar">The character to use as the 'placeholder' in the displayed masked text for any loose characters whose type matches the parsed mask.</param>
		/// <param name="padChar">The character used to pad 'required' masked elements.</param>
		/// <returns>The final masked string after applying the mask to the unmasked string.</returns>
		/// <remarks>
		/// <para class="body">
		///	<see cref="ApplyMask"/> can be viewed as taking an unmasked string (that contains
		///	no mask elements such as literals or prompts), and applying the formatting specified in the mask
		///	to this unmasked string. Specifically, the logic of this method is:
		/// </para>
		/// <ul>
		///	<li>
		///	Attempt to validate the unmasked source string based upon the <see cref="ParsedMask"/> 
		///	rules. Validation involves attempting to test, for every corresponding element in the mask and 
		///	text, whether the value at that position in the text is valid (the value is appropriate for the mask element at 
		///	its respective position). Any values that don't conform to validity will be ignored.
		///	</li>
		///	<li>
		///	If the source string cannot be masked safely it is returned unchanged.
		///	</li>
		///	<li>
		///	If the source string contains valid values for all the elements of the mask, then the corresponding 
		///	mask element is added to the final masked stirng.
		///	</li>
		///	<li>
		///	If the source string does not contain any value at the position corresponding to their mask element, then 
		///	the given logic for that mask element is applied (if it is optional, it is skipped, otherwise they are replaced by 
		///	the <c>padChar</c>). If there are extra characters in the source string that don't correspond to any element 
		///	of the mask, they are ignored.
		///	</li>
		/// </ul>
		/// <para class="body">
		///	While it is the responsibility of the caller to determuine a prudent <c>padChar</c>, it is useful that a
		///	variant of this method exists that allows loose characters to be masked according to a literal indicating
		///	their types. For example:
		/// </para>
		/// <code language="c#">
		///	char padChar = '_'; //this will only be applied to required mask elements that cannot otherwise be filled
		///	char promptChar = '_'	// this makes sense according to the mask's logic
		///
		/// ParsedMask pm1 = new ParsedMask( "?A?A?A" ); // a phone mask style, with prefixed prompts
		/// string m1 = pm1.ApplyMask( "1A2F", maskedEdit.MaskMode, promptChar, padChar );  // m1 is (map '1->?', 'A->A', '2->?', 'F->A', and ignore '-')
		/// // m1 = "_A_A_A"
		/// 
		/// ParsedMask pm2 = new ParsedMask( "5j5j5j" ); // One of our internal formats.
		/// string m2 = pm2.ApplyMask( "1A2F", maskedEdit.MaskMode, promptChar, padChar );  // m2 is ( map '1->5','A->j','2->5','F->j', and ignore '-')
		/// // m2 = "_j_j_j"
		/// </code>
		/// </remarks>
		public string ApplyMask( string str, MaskMode maskMode, char promptChar, char padChar)
		{
			int ignore;
			// The caller does not need the match count, so it is thrown away.
			return this.ApplyMask(str, maskMode, promptChar, padChar, out ignore);
		}

		/// <summary>
		///	Applies the mask stored in this <see cref="ParsedMask"/> to the current unmasked string.
		/// </summary>
		/// <param name="str">The unmasked string to which to apply the masking.</param>
		/// <param name="maskMode">The <see cref="MaskMode"/> that indicates if literals and/or pads should be displayed.</param>
		/// <param name="promptChar">The character to use as the 'placeholder' in the displayed masked text for any loose characters whose type matches the parsed mask.</param>
		/// <param name="padChar">The character used to pad 'required' masked elements.</param>
		/// <param name="numberOfCharsMatched">The number 'matched' during the masking process.</param>
		/// <returns>The final masked string after applying the mask to the unmasked string.</returns>
		/// <remarks>
		/// <para class="body">
		///	<see cref="ApplyMask"/> can be viewed as taking an unmasked string (that contains
		///	no mask elements such as literals or prompts), and applying the formatting specified in the mask
		///	to this unmasked string. Specifically, the logic of this method is:
		/// </para>
		/// <ul>
		///	<li>
		///	Attempt to validate the unmasked source string against the <see cref="ParsedMask"/> logic.
		///	</li>
		///	<li>
		///	If the source string cannot be masked safely it is returned unchanged.
		///	</li>
		///	<li>
		///	If the source string contains valid values for all the elements of the mask, then the corresponding 
		///	mask element is added to the final masked stirng.
		///	</li>
		///	<li>
		///	If the source string does not contain any value at the position corresponding to their mask element, then 
		///	the given logic for that mask element is applied (if it is optional, it is skipped, otherwise they are replaced
		///	by the <c>padChar</c>). If there are extra characters in the source string that don't correspond to any element 
		///	of the mask, they are ignored.
		///	</li>
		///	<li>
		///	The method will set the <c>numberOfCharsMatched</c> parameter to the number of characters matched in the unmasked
		///	string. A character is matched if there is a character in the mask at the same location, and the character is 
		///	valid for the mask at the same location.
		///	</li>
		/// </ul>
		/// <para class="body">
		///	While it is the responsibility of the caller to determuine a prudent <c>padChar</c>, it is useful that a
		///	variant of this method exists that allows loose characters to be masked according to a literal indicating
		///	their types. For example:
		/// </para>
		/// <code language="c#">
		///	char padChar = '_'; //this will only be applied to required mask elements that cannot otherwise be filled
		///	char promptChar = '_'	// this makes sense according to the mask's logic
		///
		/// ParsedMask pm1 = new ParsedMask( "?A?A?A" ); // a phone mask style, with prefixed prompts
		/// string m1 = pm1.ApplyMask( "1A2F", maskedEdit.MaskMode, promptChar, padChar );  // m1 is (map '1->?', 'A->A', '2->?', 'F->A', and ignore '-')
		/// // m1 = "_A_A_A"
		/// 
		/// ParsedMask pm2 = new ParsedMask( "5j5j5j" ); // One of our internal formats.
		/// string m2 = pm2.ApplyMask( "1A2F", maskedEdit.MaskMode, promptChar, padChar );  // m2 is ( map '1->5','A->j','2->5','F->j', and ignore '-')
		/// // m2 = "_j_j_j"
		/// </code>
		/// </remarks>
		public string ApplyMask( string str, MaskMode maskMode, char promptChar, char padChar, out int numberOfCharsMatched)
		{
			// SetContent must run first: GetContent reads the characters that SetContent stored in
			// the shared sections. This call changes the state of this ParsedMask, so concurrent
			// calls on one instance interfere with each other.
			SetContent( str, promptChar, padChar, out numberOfCharsMatched );

			return GetContent( maskMode, promptChar, padChar );
		}
	}
}
