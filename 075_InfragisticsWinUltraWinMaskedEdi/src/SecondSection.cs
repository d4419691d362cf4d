using System;
using System.Globalization;


namespace Infragistics.Win.UltraWinMaskedEdit
{
    /// <summary>
    /// The section of a masked edit control that contains seconds in it
    /// </summary>
    public sealed class SecondSection : NumberSection
    {
        #region Constructor

        /// <summary>
        /// Constructs a new instance of the section
        /// </summary>
        public SecondSection() : base(2)
        {
            MinValue = 0;
            MaxValue = 59;
        }

        #endregion Constructor

        #region ValidateString

        /// <summary>
        /// The virtual method that all sections override to validate their
        /// strings for correctness
        /// </summary>
        /// <param name="str">The string to validate</param>
        /// <returns>true if the string is valid, false otherwise</returns>
        public override bool ValidateString(ref string str)
        {
            int secValue = -1;

            try
            {
                // NumberStyles.None allows digits only, so a sign, whitespace or separator makes
                // Parse throw, and that is reported as invalid.
                secValue = int.Parse(str, NumberStyles.None);
            }
            catch (Exception)
            {
                return false;
            }

            if (secValue >= 0 && secValue <= 59)
            {
                // Writing back the parsed number removes leading zeros, so "07" comes back as "7".
                str = secValue.ToString();

                return true;
            }
            else
                return false;
        }

        #endregion ValidateString
        #region InsertCharInternal

        internal override void InsertCharInternal(string rawText)
        {
            // Short raw text is padded on the left with zeros to the section width, so with two
            // digits "5" becomes "05" before the base class reads it.
            base.InsertCharInternal(rawText.PadLeft(this.NumberOfDigits, '0'));
        }

		#endregion //InsertCharInternal

		#region ValidateSection

		/// <summary>
		/// Virtual method that all sections override to validate the section
		/// before it looses its focus
		/// </summary>
		public override bool ValidateSection()
		{
			if (false == base.ValidateSection())
				return false;
 			
			int sec;
			// A raw value that can't be read as a number fails validation before the range check
			// runs.
			if (!this.GetIntContent(out sec))
				return false;

			if (sec < 0 || sec >= 60)
				return false;

			return true;
		}

		#endregion //ValidateSection
    }
}
