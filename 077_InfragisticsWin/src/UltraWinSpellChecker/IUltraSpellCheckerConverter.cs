using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// Type converter that lists the available IUltraSpellChecker references.
	/// </summary>
	public class IUltraSpellCheckerConverter : ReferenceConverter
	{
		/// <summary>
		/// Initializes a new instance of the IUltraSpellCheckerConverter converter.
		/// </summary>
		/// <exclude/>
		public IUltraSpellCheckerConverter()
			: base ( typeof( IUltraSpellChecker ) )
		{
		}
	}
}
