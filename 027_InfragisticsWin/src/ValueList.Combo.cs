using System;

namespace Infragistics.Win
{
	/// <summary>The value list's items by index, the partial text match of a typing editor, and its bindable mark.</summary>
	public partial class ValueList
	{
		/// <summary>The number of items.</summary>
		public int ItemCount
		{
			get
			{
				this.EnsureItems();
				return this.valueListItems.Count;
			}
		}

		/// <summary>The text of the item at index; null when there is none.</summary>
		public string GetText( int index )
		{
			this.EnsureItems();
			return index >= 0 && index < this.valueListItems.Count ? this.valueListItems[ index ].DisplayText : null;
		}

		/// <summary>The data value of the item at index; null when there is none.</summary>
		public object GetValue( int index )
		{
			this.EnsureItems();
			return index >= 0 && index < this.valueListItems.Count ? this.valueListItems[ index ].DataValue : null;
		}

		/// <summary>The data value of the item whose text is text or, when partial, of the first item from startIndex whose text starts with it; index is set to its index (-1 and null when none).</summary>
		public object GetValue( string text, ref int index, int startIndex, bool partial )
		{
			if ( !partial )
				return this.GetValue( text, ref index );
			this.EnsureItems();
			if ( !string.IsNullOrEmpty( text ) )
			{
				for ( int i = Math.Max( 0, startIndex ); i < this.valueListItems.Count; i++ )
				{
					string itemText = this.valueListItems[ i ].DisplayText;
					if ( null != itemText && itemText.StartsWith( text, StringComparison.CurrentCultureIgnoreCase ) )
					{
						index = i;
						return this.valueListItems[ i ].DataValue;
					}
				}
			}
			index = -1;
			return null;
		}

		/// <summary>owner no longer uses the list: it closes if shown for owner and forgets it.</summary>
		public void DeActivate( IValueListOwner owner )
		{
			if ( null == owner || this.owner != owner )
				return;
			this.CloseUp();
			this.owner = null;
		}

		/// <summary>Whether a control can be bound as a value list (a drop-down control marked false lists no value lists of its own).</summary>
		[AttributeUsage( AttributeTargets.Class )]
		public sealed class ValueListBindableAttribute : Attribute
		{
			private bool bindable;

			/// <summary>Marks the class.</summary>
			public ValueListBindableAttribute( bool bindable )
			{
				this.bindable = bindable;
			}

			/// <summary>Whether the control can be bound as a value list.</summary>
			public bool Bindable { get { return this.bindable; } }
		}
	}

	/// <summary>The value lists an owner holds.</summary>
	public class ValueListsCollection : System.Collections.ObjectModel.Collection<ValueList>
	{
	}
}
