using System;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// Base class for a section of a mask.
	/// </summary>
	public abstract class SectionBase : Infragistics.Shared.SubObjectBase
	{
		#region Extra

		#region Private Vars

		private SectionsCollection sections = null;
		private DisplayCharsCollection displayChars = null;
		private AppearanceHolder appearanceHolder = null;            
		
		private CharMeasureCache measureCharCache = null;

		#endregion // Private Vars

		#region Constructors

		internal SectionBase() 
		{
		}

		internal void InitSections( SectionsCollection sections )
		{
			// Index, the traversal properties and MaskedEdit all dereference the sections
			// collection, so this must be called before any of them are used.
			if ( null == sections )
				throw new ArgumentNullException( "sections" );

			this.sections = sections;
		}

		#endregion // Constructors

		#region UIElement
		
		// get the corresponding ui element
		//
		internal SectionUIElement UIElement
		{
			get
			{
				// The element is located by using this section as its context object.
				SectionUIElement element = (SectionUIElement)this.MaskedEdit.UIElement.GetDescendant( typeof( SectionUIElement ),
                    this );

				return element;
			}
		}

		
		// Notify the editor that the section has changed, so the layout will be redone
		//
		private void NotifyUIElementChanged()
		{
			SectionUIElement element = this.UIElement;
			if ( null != element )
				element.DirtyChildElements();

		}
		#endregion // UIElement

		#endregion // Extra

		#region Base Overrides

		#region ValidateString

		/// <summary>
		/// Validates the specified string against this section.
		/// </summary>
		/// <param name="str"></param>
		public abstract bool ValidateString( ref string str );

		#endregion // ValidateString

		#region Sections

		/// <summary>
		/// Returns the sections collection this section belongs to.
		/// </summary>
		public SectionsCollection Sections { get { return this.sections; } }

		#endregion // Sections

		#region DisplayChars

		internal virtual FilterType FilterType
		{
			set
			{
				// This is a setter only. It reaches only the display chars present now, and chars
				// added later keep their own filter type.
				for ( int i = 0; i < this.DisplayChars.Count; i++ )
					this.DisplayChars[i].FilterType = value;
			}
		}
		
		/// <summary>
		/// Returns a collection of display char elements.
		/// </summary>
		public DisplayCharsCollection DisplayChars
		{
			get
			{
				if ( null == this.displayChars )
				{
					// The collection is created and hooked only once, and its changes are
					// re-raised as DisplayChars prop changes.
					this.displayChars = new DisplayCharsCollection( this );

					// Hook into the collection to track the changes
					//
					this.displayChars.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.displayChars;
			}
		}

		#endregion // DisplayChars

		#region Index
		internal int Index
		{
			get
			{
				// This is a linear search on every call, and the traversal properties call it
				// twice each.
				return this.Sections.IndexOf( this );
			}
		}
		#endregion // Index

		#region TraversingSections

		/// <summary>
		/// Returns the previous section or null if there is no previous section.
		/// </summary>
		public virtual SectionBase PrevSection
		{
			get
			{
				if ( this.Index <= 0 )
					return null;

				return this.sections[this.Index - 1];
			}
		}

		/// <summary>
		/// Returns the previous literal section or null if there is no such section.
		/// </summary>
		public virtual LiteralSection PrevLiteralSection
		{
			get
			{
				SectionBase section = this.PrevSection;

				if ( null == section )
					return null;
				
				// The search recurses section by section until a literal section is found, so its
				// depth can reach the section count.
				if ( section is LiteralSection )
					return section as LiteralSection;
				else 
					return section.PrevLiteralSection;
			}
		}

		/// <summary>
		/// Returns the next section or null if there is no next section.
		/// </summary>
		public virtual SectionBase NextSection
		{
			get
			{
				if ( this.Index >= this.sections.Count - 1 )	
					return null;

				return this.sections[this.Index + 1];
			}
		}

		/// <summary>
		/// Returns the previous edit section or null if there is no such section.
		/// </summary>
		public virtual EditSectionBase PrevEditSection
		{
			get
			{
				SectionBase section = this.PrevSection;

				if ( null == section )
					return null;
				
				if ( section is EditSectionBase )
					return section as EditSectionBase;
				else 
					return section.PrevEditSection;
			}
		}

		internal DisplayCharBase FirstDisplayChar
		{
			get 
			{
				// An empty section has no first or last display char and yields null.
				if ( this.DisplayChars.Count <= 0 )
					return null;

				return this.DisplayChars[ 0 ];
			}
		}

		internal DisplayCharBase LastDisplayChar
		{
			get 
			{
				if ( this.DisplayChars.Count <= 0 )
					return null;

				return this.DisplayChars[ this.DisplayChars.Count - 1 ];
			}
		}

		/// <summary>
		/// Returns the next edit section or null if there is no such section.
		/// </summary>
		public virtual EditSectionBase NextEditSection
		{
			get
			{
				SectionBase section = this.NextSection;

				if ( null == section )
					return null;
				
				if ( section is EditSectionBase )
					return section as EditSectionBase;
				else 
					return section.NextEditSection;
			}
		}

		/// <summary>
		/// Returns the next literal section or null if there is no such section.
		/// </summary>
		public virtual LiteralSection NextLiteralSection
		{
			get
			{
				SectionBase section = this.NextSection;

				if ( null == section )
					return null;

				if ( section is LiteralSection )
					return ( section as LiteralSection );
				else 
					return section.NextLiteralSection;
			}
		}

		#endregion // TraversingSections
		
		#region MaskedEdit

		internal UltraMaskedEdit MaskedEdit { get { return this.Sections.MaskedEdit; } }

		#endregion // MaskedEdit

		#region DecimalSeperatorChar

		internal char DecimalSeperatorChar
		{
			get 
			{
				// A section attached to a control uses the control's separator. Otherwise the
				// separator comes from the collection's culture, defaulting to '.' when none is
				// found.
				if ( null != this.MaskedEdit )
					return this.MaskedEdit.DecimalSeperatorChar;

                char ch = UltraMaskedEdit.GetNumericSeparator( '.', this.Sections.CultureInfo );
				if ( '\0' == ch )
					ch = '.';

				return ch;
			}
		}
		#endregion 

		#region CommaChar

		internal char CommaChar
		{
			get 
			{
				if ( null != this.MaskedEdit )
					return this.MaskedEdit.CommaChar;

                // As above, this falls back to ',' when the culture gives no separator.
                char ch = UltraMaskedEdit.GetNumericSeparator( ',', this.Sections.CultureInfo );
				if ( '\0' == ch )
					ch = ',';

				return ch;
            }
		}
		#endregion 

		#region GetPromptString

		internal virtual string GetPromptString( MaskMode maskMode )
		{
			if ( null == this.DisplayChars || this.DisplayChars.Count <= 0 )
				return null;

			int len = this.DisplayChars.Count;
			// Chars whose prompt char is '\0' are skipped, so the result can be shorter than
			// DisplayChars or even empty. Null is returned only when there are no display chars.
			System.Text.StringBuilder sb = new System.Text.StringBuilder( 1 + len );
			for ( int i = 0; i < len; i++ )
			{
				DisplayCharBase dispChar = this.DisplayChars[i];
				if ( null != dispChar )
				{
					char ch = dispChar.GetDisplayString( maskMode );
					if ( '\0' != ch )
						sb.Append( ch );
				}
			}

			return sb.ToString( );
		}

		#endregion // GetPromptString

		#region Appearance

		/// <summary>
		/// An object in which you can set the settings for all the elements.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
				{
					// Without a control this returns null and creates no holder.
					if ( null == this.MaskedEdit )
						return null;

					this.appearanceHolder = new AppearanceHolder();

					// Hook into the holder's collection to track appearance changes.
					//
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				
				// The collection is reassigned on every read so the holder keeps following the
				// control's Appearances.
				if ( null != this.MaskedEdit )
					this.appearanceHolder.Collection = this.MaskedEdit.Appearances;
                
				return this.appearanceHolder.Appearance;
			}
			set
			{
				// Assigning the appearance that is already held does nothing and raises no change
				// notification.
				if ( null == this.appearanceHolder ||
					false == this.appearanceHolder.HasAppearance ||
					value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();

						// Hook into the holder's collection to track appearance changes.
						//
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
				
					if ( null != this.MaskedEdit )
						this.appearanceHolder.Collection = this.MaskedEdit.Appearances;

					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}
        
		/// <summary>
		/// Indicates whether an Appearance object for this object exists.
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

		/// <summary>
		/// Windows Forms finds ShouldSerializeAppearance and ResetAppearance by name, so their
		/// names must match the property.
		/// </summary>
		private bool ShouldSerializeAppearance( )
		{
			return this.HasAppearance &&
				this.appearanceHolder.ShouldSerialize( );
		}

		private void ResetAppearance( )
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		#endregion // Appearance

		#region OnSubObjectChanged

		/// <summary>
		/// Called when one of the subscribed to object's prop changes.
		/// </summary>
		/// <param name="info"></param>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo info)
		{
			// Handle display chars.
			//
			if ( info.Source == this.DisplayChars )
				this.NotifyPropChange( PropertyIds.DisplayChars, info );

			// Handle appearance
			//
			else if ( this.HasAppearance && 
				info.Source == this.appearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.Appearance, info );
		}

		#endregion // OnSubObjectChanged

		#region OnDispose

		protected override void OnDispose( )
		{
			if ( null != this.appearanceHolder )
			{
				// The handler is unhooked before Reset, so resetting raises no notification back
				// into the section being disposed.
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder.Reset( );
				this.appearanceHolder = null;
			}

			base.OnDispose( );
		}

		#endregion // OnDispose

		#endregion // Base Overrides

		#region Measuring

		internal CharMeasureCache MeasureCharCache
		{
			get
			{
				if ( null == this.measureCharCache )
					this.measureCharCache = new CharMeasureCache();
				return this.measureCharCache;
			}
		}
		
		#region GetCharSizes
		internal Rectangle[] GetCharSizes( )
		{
			return this.MaskedEdit.GetCharSizes( this );
		}
		#endregion 

		#region CalculateDrawStringCommaSize

		// Measures the thousands separator drawn after a display character, in that character's
		// font, as DisplayCharUIElement draws it (generic typographic format).
		internal void CalculateDrawStringCommaSize( Graphics graphics, DisplayCharBase displayChar,
			out Size drawStringSize, out Size layoutSize, out int commaWidth )
		{
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.FontData;
			displayChar.ResolveAppearance( ref appData, ref flags );
			Font font = this.MaskedEdit.Font;
			Font tmpFont = appData.CreateFont( font );
			if ( null != tmpFont )
				font = tmpFont;

			using ( StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone( ) )
			{
				format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
				drawStringSize = Size.Ceiling( graphics.MeasureString( new string( this.CommaChar, 1 ), font, PointF.Empty, format ) );
			}

			layoutSize = new Size( drawStringSize.Width, Math.Max( drawStringSize.Height, font.Height ) );
			commaWidth = drawStringSize.Width;

			if ( null != tmpFont )
				tmpFont.Dispose( );
		}

		#endregion // CalculateDrawStringCommaSize

		#region GetIdealSize

		// Gets the ideal size of the section
		//
		internal Size GetIdealSize( )
		{
			Rectangle[] charSizes = this.GetCharSizes( );
			// With no char sizes the ideal size is Size.Empty.
			if ( null == charSizes || charSizes.Length <= 0 )
				return Size.Empty;

			// The width spans from the first char's left edge to the last char's right edge, gaps
			// included. For example, 3 to 53 gives 50.
			int width = charSizes[ charSizes.Length - 1 ].Right - charSizes[ 0 ].Left;
					
			int height = charSizes[ 0 ].Height;
			for ( int i = 1; i < charSizes.Length; i++ )
			{
				if ( height < charSizes[ i ].Height )
					height = charSizes[ i ].Height;
			}

			// Take into account the appearance font height if larger.
			// 
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.FontData;
			this.ResolveAppearance( ref appData, ref flags );
			System.Drawing.Font maskedEditFont = this.MaskedEdit.Font;
			// A font created from the appearance belongs to this method and is disposed below. The
			// control's own font is only read.
			System.Drawing.Font tmpFont = appData.CreateFont( maskedEditFont );
			if ( null != tmpFont )
				maskedEditFont = tmpFont;
			if ( null != maskedEditFont && height < maskedEditFont.Height )
				height = maskedEditFont.Height;
			if ( null != tmpFont )
				tmpFont.Dispose( );

			return new Size( width, height );
		}

		#endregion // GetIdealSize

		#endregion // Measuring

        #region ResolveAppearance

        /// <summary>
        /// Applies the settings from either the parent object's resolved appearance
        /// object, or this objects allocated appearance to the provided appearance 
        /// structure based on the requested properties if they are not already resolved.
        /// </summary>
        /// <param name="appData">A reference to an appearance structure to set values on</param>
        /// <param name="requestedProps">A set of AppearancePropFlags enum values 
        /// specifying the attributes that are being requested.</param>
        public void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps) 
        {
            // If we have an appearance set on the section, merge it.
            if (this.HasAppearance)
            {
                // Precedence is the section's own appearance, then the literals appearance for
                // literal sections, then the control. Once every requested flag is resolved, the
                // lookup stops here.
                AppearanceData.MergeAppearance(ref appData, this.Appearance.Data, ref requestedProps);

                if (requestedProps == AppearancePropFlags.None)
                    return;
            }

            // Literal sections take the control's mask literals appearance before falling back to
            // the control's general appearance.
            if (this is LiteralSection && this.MaskedEdit.HasMaskLiteralsAppearance)
            {
                AppearanceData.MergeAppearance(ref appData, this.MaskedEdit.MaskLiteralsAppearance.Data, ref requestedProps);
            }

            // Remove the flags that are not resolved from the control's appearance.
            const AppearancePropFlags ResolvedPropFlags = (AppearancePropFlags)0x1C000001L;

            // These bits are cleared so the control's appearance is never asked for them. They
            // stay unresolved unless the section or literals appearance supplied them.
            requestedProps &= ~ResolvedPropFlags;

            // Resolve the masked edit's appearance last.
            this.MaskedEdit.ResolveAppearance(ref appData, ref requestedProps);
        }

        #endregion // ResolveAppearance
    }
}
