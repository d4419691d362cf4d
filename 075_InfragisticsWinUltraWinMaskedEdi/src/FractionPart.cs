using System;
using System.Text;

namespace Infragistics.Win.UltraWinMaskedEdit
{
    /// <summary>
    /// A section class which is specialized for masked edit fraction parts.
    /// </summary>
    public sealed class FractionPart : NumberSection
    {
        #region Constructor

        internal FractionPart(int digits) :
            base(digits)
        {
        }

        #endregion Constructor

        #region InsertCharInternal

        internal override bool IsFractionPart
        {
            get
            {
                return true;
            }
        }

        internal override void InsertCharInternal(string str)
        {
            int strCount = 0;

            // Only editable slots take characters. Literals are skipped and do not use up input.
            for (int i = 0; i < DisplayChars.Count; ++i)
            {
                DisplayCharBase displayChar = DisplayChars[i];

                if (displayChar.IsEditable == false)
                    continue;

                // Input is consumed left to right. Slots past the end of str are cleared to '\0',
                // so an empty str clears every editable slot.
                displayChar.Char = strCount < str.Length
                    ? str[strCount++]
                    : '\0';
            }
        }

        #endregion InsertCharInternal

        #region TestDeleteCharRangeRight

        /// <summary>
        /// The NumberSection shift and delete variants below always throw. Editing goes through
        /// DeleteCharAndMoveLeft and TypeCharRight instead.
        /// </summary>
        internal override bool TestDeleteCharRangeRight(int start, int end)
        {
            throw new InvalidOperationException("can't call CanShiftRight on a NumberSection instance");
        }

        #endregion TestDeleteCharRangeRight

        #region TestDeleteCharRangeLeft

        internal override bool TestDeleteCharRangeLeft(int start, int end)
        {
            throw new InvalidOperationException("can't call CanShiftLeft on a NumberSection instance");
        }

        #endregion TestDeleteCharRangeLeft

        #region MoveCharRangeLeft

        internal override bool MoveCharRangeLeft(int start, int end)
        {
            throw new InvalidOperationException("can't call ShiftLeft on a NumberSection instance");
        }

        #endregion MoveCharRangeLeft

        #region MoveCharRangeRight

        internal override bool MoveCharRangeRight(int start, int end)
        {
            throw new InvalidOperationException("can't call ShiftRight on a NumberSection instance");
        }

        #endregion MoveCharRangeRight

        #region DeleteDisplayChar

        internal override bool DeleteDisplayChar(int start)
        {
            throw new InvalidOperationException("can't call DeleteCharWithNoShift on a NumberSection instance");
        }

        #endregion DeleteDisplayChar

        #region DeleteCharAndMoveLeft

        internal override bool DeleteCharAndMoveLeft(int start, int shiftLength)
        {
            if (start < 0 || start >= DisplayChars.Count)
                return false;

            // Walks backward from start toward index 0, pulling each editable char from
            // shiftLength positions to its left. Fraction digits are oriented left to right, so a
            // delete closes the gap from the left side.
            for (int i = start; i >= 0; --i)
            {
                DisplayCharBase dispChar = SafeDisplayCharAt(i);
                DisplayCharBase prev = SafeDisplayCharAt(i - (shiftLength));

                if (dispChar != null && dispChar.IsEditable == false)
                    continue;

                // When the source slot is a literal, keep stepping further left until an editable
                // char is found or the index runs off the start, which yields null.
                if (prev != null && prev.IsEditable == false)
                {
                    int more = shiftLength + 1;

                    while (prev != null && prev.IsEditable == false)
                    {
                        prev = SafeDisplayCharAt(i - (more));
                        more++;
                    }
                }

                // Once no source is left, the slot is cleared to '\0'. With shiftLength 1 and
                // start 2 over digits "123", slot 2 takes '2', slot 1 takes '1' and slot 0 becomes
                // empty.
                if (dispChar != null)
                    dispChar.Char = prev == null ? '\0' : prev.Char;
            }

            return true;
        }

        #endregion DeleteCharAndMoveLeft

        #region DeleteDisplayCharAndMoveLeft

        internal override bool DeleteDisplayCharAndMoveLeft(int start)
        {
            return DeleteCharAndMoveLeft(start, 1);
        }

        #endregion DeleteDisplayCharAndMoveLeft

        #region I_Value

        private int I_Value(int selPos, char chr)
        {
            int count = DisplayChars.Count;
            string val = string.Empty;

            int i;
            // Collects the leading run of digit display chars and stops at the first
            // non-digit. chr is placed before the char at selPos.
            for (i = 0; i < count; ++i)
            {
                DisplayCharBase displayChar = DisplayChars[i];

                if (displayChar is NumberSectionDisplayChar == false)
                    break;

                if (i == selPos)
                    val += chr;

                val += displayChar.Char;
            }

            // chr is added at the end when selPos is exactly where the digit run ends.
            if (i == selPos)
                val += chr;

            // int.Parse throws when val is empty or is not an integer.
            return int.Parse(val);
        }

        #endregion I_Value

        #region CanTypeCharAt

        internal override bool CanTypeCharAt(int pos, char chr)
        {
            if (pos < 0 ||
                pos > DisplayChars.Count)
                return false;

            DisplayCharBase dc = SafeDisplayCharAt(pos);

            if (chr == '\0')
                return false;

            if (dc.IsValidInputChar(chr) == false)
                return false;

            // A full section, whose first digit is set and not '0', takes no more digits.
            if (this.IsEmpty())
                return false;

            if (FirstDisplayChar.IsEmpty ||
                dc.IsEmpty)
                return true;

            // This compares against the exact type NumberSection. On a FractionPart instance the
            // check never passes.
            if ('0' == FirstDisplayChar.Char &&
                GetType() == typeof(NumberSection))
                return true;

            // A digit outside MinValue..MaxValue is rejected and one inside it is taken.
            if (char.IsDigit(chr))
            {
                int value = I_Value(pos, chr);

                if (value < MinValue ||
                    value > MaxValue)
                    return false;

                return true;
            }

            return false;
        }

        #endregion CanTypeCharAt

        #region TypeCharRight

        internal override bool TypeCharRight(int pos, char chr)
        {
            // Unlike CanTypeCharAt, this bound excludes Count, so SafeDisplayCharAt always
            // gets an index inside the list here.
            if (pos < 0 ||
                pos >= DisplayChars.Count)
                return false;

            DisplayCharBase currentDC = SafeDisplayCharAt(pos);

            if (CanTypeCharAt(pos, chr) == false)
                return false;

            // Typing shifts every editable char before pos one step left and then writes chr at
            // pos. The char at index 0 is dropped.
            for (int i = 0; i < pos; ++i)
            {
                DisplayCharBase cur = SafeDisplayCharAt(i);
                DisplayCharBase next = SafeDisplayCharAt(i + 1);

                if (cur.IsEditable == false)
                    continue;

                // Skips literals to find the next editable char. The copy on the following line
                // reads next without a null check, so an editable char must follow before pos.
                if (next.IsEditable == false)
                {
                    int more = 2;

                    while (next != null && next.IsEditable == false)
                    {
                        next = SafeDisplayCharAt(i + (more));
                        more++;
                    }
                }

                cur.Char = next.Char;
            }

            currentDC.Char = chr;

            return true;
        }

        #endregion TypeCharRight

        #region Validator Functions

        #region ValidateString

        /// <summary>
        /// Validates a string.
        /// </summary>
        /// <param name="str">The string to be validated.</param>
        /// <returns><b>true</b> if the string passes validation.</returns>
        /// <seealso cref="NumberSection.Orientation"/>
        public override bool ValidateString(ref string str)
        {
            StringBuilder sb = new StringBuilder(str.Length);
            // The separator used by MaskedEdit is fetched, with ',' passed as the fallback
            // argument. Every occurrence is stripped before the digits are validated.
            char comma = this.CommaChar;

            for (int i = 0; i < str.Length; ++i)
            {
                if (comma != str[i])
                    sb.Append(str[i]);
            }

            if (this.IsDigitsOnly(sb.ToString()))
                return true;

            return false;
        }

        #endregion ValidateString

        #region ValidateSection

        /// <summary>
        /// Validates the section.
        /// </summary>
        /// <returns><b>true</b> if the section passes validation.</returns>
        public override bool ValidateSection()
        {
            // Validates the raw contents and, when they pass, writes them back through
            // InsertCharInternal so the editable slots are refilled left to right.
            string str = this.GetPromptString(MaskMode.Raw);

            if (this.IsDigitsOnly(str))
            {
                this.InsertCharInternal(str);
                return true;
            }

            return false;
        }

        #endregion ValidateSection

        #region Orientation

        /// <summary>
        /// Gets the fractional orientation of the current section.
        /// </summary>
        /// <value>
        /// The current fraction orientation; <see cref="Orientation.LeftToRight"/>.
        /// </value>
        public override Orientation Orientation
        {
            get
            {
                return Orientation.LeftToRight;
            }
        }

        #endregion Orientation

        #endregion Validator Functions
    }
}
