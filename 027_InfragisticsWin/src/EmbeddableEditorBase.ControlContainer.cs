using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public abstract partial class EmbeddableEditorBase
	{
		/// <summary>Whether OnBeforeEnterEditMode is running (the element being edited is set, the editor's value not yet).</summary>
		internal bool isInOnBeforeEnterEditMode;

		/// <summary>What the data filter is known to convert.</summary>
		internal DataFilterCache dfCache = new DataFilterCache();

		/// <summary>
		/// What the editor's data filter was seen to convert: CanHandle[1] is True when it handled the last
		/// conversion of the editor's value to display text, False when it did not, Default before one.
		/// </summary>
		internal class DataFilterCache
		{
			/// <summary>Indexed by conversion; [1]: editor to display.</summary>
			internal readonly DefaultableBoolean[] CanHandle = new DefaultableBoolean[] { DefaultableBoolean.Default, DefaultableBoolean.Default };
		}

		/// <summary>Called before an element enters edit mode (ElementBeingEdited already is the element); set cancel to refuse.</summary>
		protected virtual void OnBeforeEnterEditMode( ref bool cancel )
		{
		}

		/// <summary>Whether two values are the same value: equal, or both null or DBNull.</summary>
		public static bool AreValuesEqual( object value1, object value2 )
		{
			bool isNull1 = value1 == null || value1 == DBNull.Value;
			bool isNull2 = value2 == null || value2 == DBNull.Value;
			if ( isNull1 || isNull2 )
				return isNull1 && isNull2;
			return value1.Equals( value2 );
		}

		/// <summary>Merges the owner's null-text appearance into appearance.</summary>
		internal virtual void ResolveOwnerNullTextAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( owner != null )
				owner.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.NullText, false, null );
		}

		/// <summary>The text a value is shown with: in the owner's format when applyFormatString, else as the value's plain text.</summary>
		protected internal string DataValueToText( object value, EmbeddableEditorOwnerBase owner, object ownerContext, bool applyFormatString )
		{
			if ( applyFormatString )
				return this.DataValueToText( value, owner, ownerContext );
			if ( value == null || value == DBNull.Value )
				return string.Empty;

			string format;
			IFormatProvider provider = null;
			if ( owner != null )
				owner.GetFormatInfo( ownerContext, out format, out provider );
			IConvertible convertible = value as IConvertible;
			return convertible != null && provider != null ? convertible.ToString( provider ) : value.ToString();
		}

		/// <summary>sourceVal converted in the direction as the 4-argument overload does, with whether the data filter found it valid (true without a filter).</summary>
		protected internal object GetDataFilteredDestinationValue( object sourceVal, ConversionDirection direction, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			isValidConversion = true;
			if ( this.dataFilter != null )
			{
				Type destinationType = direction == ConversionDirection.EditorToOwner && owner != null ? owner.GetDataType( ownerContext ) : null;
				EditorDataFilterConvertArgs args = new EditorDataFilterConvertArgs( this, owner, ownerContext, direction, sourceVal, destinationType );
				object converted = this.dataFilter.Convert( args );
				if ( direction == ConversionDirection.EditorToDisplay )
					this.dfCache.CanHandle[ 1 ] = args.Handled ? DefaultableBoolean.True : DefaultableBoolean.False;
				if ( args.Handled )
				{
					isValidConversion = args.IsValid;
					return converted;
				}
			}
			return this.GetAutoConvertedDestinationValue( direction, sourceVal, direction == ConversionDirection.EditorToOwner && owner != null ? owner.GetDataType( ownerContext ) : null, out isValidConversion, owner, ownerContext );
		}

		/// <summary>Adds the owner's border around size when the owner draws one.</summary>
		internal void AdjustSizeForOwnerBorders( EmbeddableEditorOwnerBase owner, object ownerContext, ref Size size )
		{
			UIElementBorderStyle borderStyle;
			if ( owner != null && owner.GetBorderStyle( ownerContext, out borderStyle ) && borderStyle != UIElementBorderStyle.None && borderStyle != UIElementBorderStyle.Default )
			{
				size.Width += 2;
				size.Height += 2;
			}
		}

		/// <summary>The size of the owner's value as text in the owner's control's font (one line high at least), wrapped to maxTextWidth when positive.</summary>
		internal Size GetTextSizeOfValue( EmbeddableEditorOwnerBase owner, object ownerContext, bool applyFormatString, int maxTextWidth, bool isToolTip )
		{
			Control control = owner != null ? owner.GetControl( ownerContext ) : null;
			Font font = control != null ? control.Font : Control.DefaultFont;
			object value = owner != null ? owner.GetValue( ownerContext ) : null;
			string text = this.DataValueToText( value, owner, ownerContext, applyFormatString );

			Graphics graphics = DrawUtility.GetCachedGraphics( control );
			try
			{
				SizeF size = maxTextWidth > 0
					? DrawUtility.MeasureString( graphics, text, font, maxTextWidth, owner, ownerContext )
					: DrawUtility.MeasureString( graphics, text, font, owner, ownerContext );
				return new Size( (int)Math.Ceiling( size.Width ), Math.Max( (int)Math.Ceiling( size.Height ), font.Height ) );
			}
			finally
			{
				DrawUtility.ReleaseCachedGraphics( graphics );
			}
		}

		public abstract partial class EmbeddableEditorUIAProviderStub
		{
			/// <summary>The text the editor shows for the owner's context.</summary>
			public virtual string DisplayText
			{
				get
				{
					if ( this.IsInEditMode )
						return this.Editor.CurrentEditText;
					object value = this.EditorOwner != null ? this.EditorOwner.GetValue( this.EditorOwnerContext ) : null;
					return this.Editor.DataValueToText( value, this.EditorOwner, this.EditorOwnerContext );
				}
				set { this.SetValue( value ); }
			}

			/// <summary>The value of the owner's context: the editor's value while it is edited.</summary>
			public virtual object Value
			{
				get { return this.IsInEditMode ? this.Editor.Value : ( this.EditorOwner != null ? this.EditorOwner.GetValue( this.EditorOwnerContext ) : null ); }
				set { this.Editor.Value = value; }
			}
		}
	}
}
