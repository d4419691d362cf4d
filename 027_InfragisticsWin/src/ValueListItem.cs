namespace Infragistics.Win
{
	/// <summary>An item of a <see cref="ValueList"/>: a data value and the text shown for it.</summary>
	public class ValueListItem
	{
		private object dataValue;
		private string displayText;
		private ValueList valueList;
		private Appearance appearance;

		/// <summary>An item with no value.</summary>
		public ValueListItem()
		{
		}

		/// <summary>An item shown as its data value's text.</summary>
		public ValueListItem( object dataValue ) : this( dataValue, null )
		{
		}

		/// <summary>An item with the value and the text shown for it.</summary>
		public ValueListItem( object dataValue, string displayText )
		{
			this.dataValue = dataValue;
			this.displayText = displayText;
		}

		/// <summary>The value the item stands for.</summary>
		public object DataValue
		{
			get { return this.dataValue; }
			set { this.dataValue = value; }
		}

		/// <summary>Set by the designer's code so that the item's localizable resources are applied; it holds
		/// no value of its own.</summary>
		[System.ComponentModel.Browsable( false )]
		public string ForceApplyResources { get; set; }

		/// <summary>The text shown for the item; the data value's text when none was given.</summary>
		public string DisplayText
		{
			get
			{
				if ( null != this.displayText )
					return this.displayText;

				return null != this.dataValue ? this.dataValue.ToString() : string.Empty;
			}
			set { this.displayText = value; }
		}

		/// <summary>The value list the item is in, or null.</summary>
		public ValueList ValueList
		{
			get { return this.valueList; }
		}

		internal void SetValueList( ValueList valueList )
		{
			this.valueList = valueList;
		}

		/// <summary>The item's own look in the drop-down (font, colours).</summary>
		public Appearance Appearance
		{
			get
			{
				if ( null == this.appearance )
					this.appearance = new Appearance();
				return this.appearance;
			}
		}

		/// <summary>Whether the item has an appearance of its own.</summary>
		internal bool HasAppearance
		{
			get { return null != this.appearance; }
		}

		/// <summary>The text the item is shown with in a list (its display text).</summary>
		public string DisplayString
		{
			get { return this.DisplayText; }
		}

		/// <summary>The display text.</summary>
		public override string ToString()
		{
			return this.DisplayText;
		}
	}
}
