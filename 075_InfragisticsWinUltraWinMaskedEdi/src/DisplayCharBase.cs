using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// DisplayCharBase class.
	/// </summary>
	/// <remarks>
	/// This is a bas class for UltaWingMaskedEdit display character  classes.
	/// </remarks>
	public abstract class DisplayCharBase : SubObjectBase
	{
		#region Constructor Methods
		//
		internal DisplayCharBase()
		{
		}

		/// <summary>
		/// A character created without a section must get one through SetSection before Index,
		/// MaskedEdit or navigation are used.
		/// </summary>
		internal DisplayCharBase( SectionBase section)
		{
			this.section = section;
		}

		internal void SetSection( SectionBase section )
		{
			this.section = section;
		}
		//
		#endregion Constructor Methods
		
		#region Abstract Methods

		internal abstract bool IsValidInputChar( char inputChar );
		internal abstract bool IsEditable { get; }
		internal abstract char Char { get; set;}

		#endregion Abstract Methods

		#region Private members

		// flags that force resolution of all rendering properties
		//
		private const AppearancePropFlags ResolveAllPropsFlags		= (AppearancePropFlags)0x3E00008L;

		// flags that are never resolved from parent objects
		//
		private const AppearancePropFlags NonInheritedPropsFlags	= (AppearancePropFlags)0x1C001100L;

		// filter type for this display character
		//
		private FilterType filterType;

		// enum determining how the character is to be included in parsed string
		//
		private DisplayCharIncludeMethod includeMethod				= DisplayCharIncludeMethod.Default;

		// section that owns the character
		//
		private SectionBase section								= null;

		// flag determing if character is required
		//
		private bool required									    = false;

		// appearance holder
		private AppearanceHolder appearanceHolder					= null;

		#endregion Private members

		#region Properties

		internal FilterType FilterType
		{
			get{ return this.filterType; }
			set{ this.filterType = value; }
		}

		internal SectionBase Section { get{return this.section;}}

		/// <summary>
		/// Linear search in the owning section's collection, so each call costs O(n); Section must
		/// not be null here.
		/// </summary>
		internal int Index
		{
			get
			{
				return ((DisplayCharsCollection) this.Section.DisplayChars).IndexOf( this );
			}
		}

		#region OverallIndexInEdit

		/// <summary>
		/// Position across the whole control, found by walking back through earlier sections, e.g.
		/// index 2 in a section after one ending at overall index 4 gives 7.
		/// </summary>
		internal int OverallIndexInEdit
		{
			get
			{ 
				// not part of an edit control so index undefined
				//
				if (this.Section.Index < 0)
					return -1;

				if (this.Section.Index == 0)
					return Index;

				if (this.Section.PrevSection == null)
					return this.Index;

				DisplayCharBase prevDisplayChar = this.Section.PrevSection.LastDisplayChar;

				// An empty previous section counts as contributing nothing, so the result restarts
				// at this section's local index.
				return (prevDisplayChar == null ? 0 : 
					prevDisplayChar.OverallIndexInEdit + 1) + Index;
			}
		}

		#endregion OverallIndexInEdit

		#region IsEmpty

		internal virtual bool IsEmpty { get {return '\0' == this.Char ;} }

		#endregion //IsEmpty

		#region IsSelected

		internal bool IsSelected
		{
			get
			{
				// With no selection nothing counts as selected, even when the caret sits on this
				// character.
				if ( this.MaskedEdit.SelectionLength <= 0 )
					return false;

				int selStart = this.MaskedEdit.SelectionStart;
				int index = this.OverallIndexInEdit;

				// Half-open range: start 3, length 2 selects overall indices 3 and 4.
				return ( index >= selStart && index < selStart + this.MaskedEdit.SelectionLength );
			}
		}

		#endregion //IsSelected

		#region DrawSelected
		/// <summary>
		/// Returns true if display character should be drawn selected. This while will 
		/// only return true if the edit control has focus.  
		/// </summary>
		internal bool DrawSelected
		{
			get{ return this.IsSelected && this.MaskedEdit.Focused; }
		}

		#endregion DrawSelected

		#region Appearance

		/// <summary>
		/// Returns or sets the appearance object with the formatting settings for the 
		/// object. The Appearance property will always return a valid Appearance object 
		/// even when no appearance properties have been set and no Appearance object is 
		/// assigned. This is controlled by the HasAppearance property so that an 
		/// appearance is not created until if is actually requested.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public AppearanceBase Appearance
		{
			get
			{
				// The holder is created lazily on first read, so HasAppearance stays false until
				// something asks for an Appearance.
				if ( null == this.appearanceHolder )
				{
					// If we already returned null don't do it twice.
					//
					if( this.MaskedEdit == null )
						return null;

					this.appearanceHolder = new AppearanceHolder();

					// Always hook the SubObjectPropChanged event so we can
					// pass the event on to the DisplayChar
					//
					this.appearanceHolder.SubObjectPropChanged +=
						new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// The collection is refreshed on every read so the holder follows the control's
				// current Appearances.
				if ( null != this.MaskedEdit )
					this.appearanceHolder.Collection = this.MaskedEdit.Appearances ;

				return this.appearanceHolder.Appearance;
			}
			
			set
			{
				// Assigning the same appearance again is ignored, avoiding a redundant change
				// notification.
				if ( null == this.appearanceHolder ||
					 ! this.appearanceHolder.HasAppearance ||
					 value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged +=
							new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}
				
					if ( null != this.MaskedEdit )
						this.appearanceHolder.Collection = this.MaskedEdit.Appearances;
					this.appearanceHolder.Appearance = value;

					this.NotifyPropChange(PropertyIds.Appearance);
				}
			}
		}

		/// <summary>
		/// Returns true if the item has an Appearance instance assigned to it.
		/// Returns false if the item does not have an Appearance assigned.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasAppearance
		{
			get
			{
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}

		private bool ShouldSerializeAppearance()
		{
			return this.HasAppearance &&
				this.appearanceHolder.ShouldSerialize();
		}

		private void ResetAppearance()
		{
			if ( HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.Appearance);		
			}
		}

		#endregion Appearance

		#endregion Properties

		#region Methods

		#region ResolveAppearance
		//
		/// <summary>
		/// Resolves DisplayCharBase appearance including parents to set member default appearance
		/// properties.
		/// </summary>
		/// <param name="appData">Reference to the AppearanceData structure to extract settings from any
		/// parent and specific appearance already set on the DisplayCharBase</param>
		/// <param name="requestedProps">Reference to the flags indicating what appearance properties
		/// not already set in appData parameter are to be resolved from parents and related objects</param>
		/// <returns>N/A</returns>
		/// <remarks>This method resolves the element appearance by merging all appearances from related
		/// objects then resolving all remaining individual properties from any remaining related objects
		/// until all the properties of interest are resolved or no more related objects exist to acquire
		/// settings from.</remarks>
		/// <example>
		/// <para>This example retrieves the default appearance of an element:
		/// </para>
		/// <code>
		/// AppearanceData appData = new AppearanceData();
		/// AppearancePropFlags flags = AppearancePropFlags.Image;
		///	element.InitAppearance( ref appData, ref flags );
		/// if ( appData.HasPropertyBeenSet(AppearancePropFlags.Image ) )
		///		this.Image.Draw( graphics, element.Rect, appData.ImageHAlign, appData.ImageVAlign, false );
		/// </code>
		/// </example>
		public void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			// Remember whether all rendering properties were requested so the flags can
			// be restored before resolving from the section
			//
			bool resolveAllAppearanceProps = ( 0 != ( requestedProps & ResolveAllPropsFlags ) );

			//Store the original value in the ResolveAllProps flag
			requestedProps = requestedProps & ~ResolveAllPropsFlags;

			// First we merge together all the actual appearances that are set.  This is done
			// so that we can "bounce" around the object hierarchy as much as possible without 
			// feeling like we have to merge at each step.

			// See if there is an appearance object for the element. If it does let it resolve 
			// the elements appearance first
			//
			if ( this.HasAppearance )
			{
				// MergeAppearance clears each flag it fills, so later sources only supply what is
				// still missing.
				AppearanceData.MergeAppearance( ref appData, this.Appearance.Data, ref requestedProps);

				// If have everything we are done
				//
				if (0 == requestedProps
					&& !resolveAllAppearanceProps)
					return;
			}

			// Here is where we remove all the properties that would never be controlled
			// by parent objects.
			requestedProps = requestedProps & ~NonInheritedPropsFlags;
			
			// Empty positions take the prompt-character appearance before inheriting from the
			// section.
			if ( IsEmpty &&
                this.MaskedEdit.HasPromptCharacterAppearance )
			{
				AppearanceData.MergeAppearance( ref appData, 
					this.MaskedEdit.PromptCharacterAppearance.Data, 
					ref requestedProps);
			}

			//Reset the ResolveAllProps flag
			if ( resolveAllAppearanceProps )
				requestedProps |= ResolveAllPropsFlags;
			
			this.Section.ResolveAppearance(ref appData, ref requestedProps);

			// The selection colour is applied last and unconditionally, replacing any back colour
			// resolved above while drawn selected.
			if ( this.DrawSelected )
				appData.BackColor = this.MaskedEdit.SelectedTextBackColor;
		}

		#endregion ResolveAppearance

		#region OnSubObjectPropChanged

		/// <summary>
		/// Handles the SubObjectPropChanged event
		/// </summary>
		/// <param name="info">Notification info for the sub object's property
		/// that was changed</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo info )
		{
			// If the source of the notification is out appearance
			// then notify the context
			//
			if ( this.HasAppearance &&
				info.Source == this.appearanceHolder.RootAppearance )
			{
				// Propagate the notification
				this.NotifyPropChange(PropertyIds.Appearance, info);
			}
		}

		#endregion OnSubObjectPropChanged

		#region OnDispose

		/// <summary>
		/// Called when the object is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// Unhooking before resetting stops the reset from raising notifications back into this
			// disposing object.
			if ( this.appearanceHolder != null )
			{
				// Unhook from the prop change notifications 
				//
				this.appearanceHolder.SubObjectPropChanged -=
					new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

				this.appearanceHolder.Reset();
				this.appearanceHolder = null;
			}

			base.OnDispose ();
		}
		#endregion OnDispose

		#region DisplayCharFilterConvert

		/// <summary>
		/// Filters teh passed in character based on the current FilterType.
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		internal char DisplayCharFilterConvert(char c)
		{
			// Native and any undefined filter return the character unchanged.
			switch ( this.FilterType )
			{
				case FilterType.UpperCase:
					c = Char.ToUpper(c);
					break;
				case FilterType.LowerCase:
					c = Char.ToLower(c);
					break;
				case FilterType.Unchanged:
				default://do nothing. (nothing defined for 'Native')
					break;
			}
			return c;
		}

		#endregion DisplayCharFilterConvert

		#region Navigation Props

		#region PrevDisplayChar

		internal DisplayCharBase PrevDisplayChar
		{
			get
			{ 
				if (this.Section == null)
					return null;

				DisplayCharsCollection dcs = this.Section.DisplayChars;

				if (dcs == null)
					return null;

				// Crosses into the previous section's last character at the section start; null at
				// the very first character.
				if (this.Index - 1 >= 0)
					return dcs[this.Index - 1];

				if (this.Section.PrevSection == null)
					return null;

				return this.Section.PrevSection.LastDisplayChar; 
			}
		}
		#endregion PrevDisplayChar

		#region NextDisplayChar
		internal DisplayCharBase NextDisplayChar
		{
			get
			{
				if (this.Section == null)
					return null;

				DisplayCharsCollection dcs = this.Section.DisplayChars;

				if (dcs == null)
					return null;

				// Crosses into the next section's first character at the section end; null after
				// the very last one.
				if (1 + this.Index < dcs.Count)
					return dcs[1 + this.Index];

				if (this.Section.NextSection == null)
					return null;

				return this.Section.NextSection.FirstDisplayChar; 
			}
		}

		#endregion NextDisplayChar

		#region NextEditableDisplayChar

		internal DisplayCharBase NextEditableDisplayChar
		{
			get
			{
				if (this.Section == null)
					return null;

				DisplayCharsCollection dcs = this.Section.DisplayChars;

				if (dcs == null)
					return null;

				for (int i = 1 + this.Index; i < dcs.Count; i++)
				{
					DisplayCharBase d = dcs[i];
					
					if (d != null && d.IsEditable )
						return d;
				}

				// Only sections reported as edit sections are searched beyond this one;
				// literal-only sections in between are skipped.
				if (this.Section.NextEditSection != null)
				{
					// If the first character of the next
					// edit section is editable then return it
					// otherwise skip it by calling this routine again
					if ( this.Section.NextEditSection.FirstDisplayChar.IsEditable )
						return this.Section.NextEditSection.FirstDisplayChar;

					// Recursion continues from the first character of that section, which may
					// cross further sections until an editable character or null is found.
					return this.Section.NextEditSection.FirstDisplayChar.NextEditableDisplayChar;
				}

				return null;
			}
		}
		#endregion NextEditableDisplayChar
		#endregion  Navigation Props

		#region IncludeMethod
		/// <summary>
		/// Determines how the display character is reported in the Text or ParsedText properties.
		/// </summary>
		public DisplayCharIncludeMethod IncludeMethod
		{
			get
			{
				return this.includeMethod;
			}
			set
			{
				// Undefined enum values are rejected so GetDisplayString only ever sees known
				// include methods.
				if (!Enum.IsDefined(typeof(DisplayCharIncludeMethod), (object)value))
					throw new ArgumentOutOfRangeException("IncludeMethod", (object)(int)value, "Invalid value for DisplayCharIncludeMethod enumeration");
				this.includeMethod = value;
			}
		}
		#endregion IncludeMethod

		#region GetDisplayString

		// IDisplayString methods
		internal char GetDisplayString( MaskMode maskMode, char promptChar, char padChar) 
		{ 
			char displayChar;
			// Return nothing if IncludeMethod == Never
			//
			switch (this.IncludeMethod)
			{
				case DisplayCharIncludeMethod.Never:
					return '\0';

				// Always returns a set character regardless of mode; an empty one falls through to
				// the mode rules.
				case DisplayCharIncludeMethod.Always:
					displayChar = this.Char;
					if ('\0' != displayChar) 
						return displayChar; 
					break;
			}

			// update our char to be that of the passed in stringtype.
			//
			char c = '\0';

			switch (maskMode)
			{
				// Raw returns only editable characters; literals give a null character and are
				// dropped.
				case MaskMode.Raw:
					if (this.IsEditable)
					{
						c = this.Char;
					}
					break;

				case MaskMode.IncludeLiterals:

					c = this.Char;
					break;

				case MaskMode.IncludePromptChars:
					if (this.IsEditable)
					{
						c = this.Char;
						if ('\0' == c)
							c = promptChar;
					}
					break;

				case MaskMode.IncludeBoth:
					c = this.Char;
					
					if ('\0' == c)
						c = promptChar;

					break;

				// Empty positions show the pad character instead of the prompt character.
				case MaskMode.IncludeLiteralsWithPadding:
					c = this.Char;
					
					if ('\0' == c)
						c = padChar;

					break;
			}
			return c;
		}
		/// <summary>
		/// Without a control there is no prompt or pad character, so the stored character is
		/// returned as is, possibly null.
		/// </summary>
		internal char GetDisplayString( MaskMode maskMode ) 
		{ 
			// if there is no dataObject there is nothing to do.
			//
			if (this.MaskedEdit == null)
				return this.Char;
			
			return this.GetDisplayString( maskMode, this.MaskedEdit.PromptChar, this.MaskedEdit.PadChar );
		}


		/// <summary>
		/// Returns the display character given the current state of the edit.
		/// </summary>
		/// <returns></returns>
		/// <remarks>
		/// The internal GetDisplayString is the dispatcher for this area of code, but it needs to know what masked mode to use.
		/// This method determines this and returns the appropriate value.
		/// </remarks>
		internal char GetDisplayChar () 
		{ 
			// if there is no dataObject there is nothing to do.
			//
			if ( this.MaskedEdit == null )
				return this.Char;

			// Edit mode always shows literals and prompts, whatever DisplayMode is set.
			if ( this.MaskedEdit.IsInEditMode )
			{
				// In edit mode we need to use IncludeBoth mode because in non-empty characters
				// we want to display any literal and editable character.
				//
				return GetDisplayString( MaskMode.IncludeBoth );

			}
			else
			{
				return GetDisplayString( this.MaskedEdit.DisplayMode );
			}
				
		} 



		#endregion GetDisplayString

		/// <summary>
		/// Base characters never draw a separator; a derived type overrides this to reserve and
		/// draw one.
		/// </summary>
		internal virtual bool DrawComma
		{ 
			get
			{
				return false;
			}
		}

		internal UltraMaskedEdit MaskedEdit
		{
			get
			{
				if ( this.Section == null )
					return null;

				return this.Section.MaskedEdit;
			}
		}

		internal bool Required
		{
			get 
			{
				return this.required;
			}
			
			set 
			{
				this.required = value;
			}
		}

		#endregion Methods
	}
}
