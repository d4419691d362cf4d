namespace Infragistics.Win
{
	/// <summary>Where the typed text matches a filtered item's display text.</summary>
	internal class AutoSuggestFilterModeInfo
	{
		internal int SelectionStart;
		internal int SelectionLength;
		internal bool DisplayTextHasXml;
		internal string DisplayTextEsc;

		internal AutoSuggestFilterModeInfo( string displayText, int selectionStart, int selectionLength )
		{
			this.SelectionStart = selectionStart;
			this.SelectionLength = selectionLength;
			// Throws when displayText is null. DisplayTextEsc is set only when one of <, > or &
			// occurs, and stays null otherwise.
			this.DisplayTextHasXml = displayText.IndexOfAny( new char[] { '<', '>', '&' } ) >= 0;
			if ( this.DisplayTextHasXml )
				this.DisplayTextEsc = System.Security.SecurityElement.Escape( displayText );
		}
	}
}
