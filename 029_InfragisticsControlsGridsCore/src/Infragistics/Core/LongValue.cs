namespace Infragistics.Core
{
    /// <summary>
    /// A set of up to 128 flags, in a low and a high word.
    /// </summary>
    public struct LongValue
    {
        public readonly long Low;
        public readonly long High;

        public LongValue(long low, long high)
        {
            this.Low = low;
            this.High = high;
        }

        /// <summary>
        /// Every flag set.
        /// </summary>
        public static LongValue All()
        {
            return new LongValue(-1, -1);
        }

        /// <summary>
        /// The flags set in both.
        /// </summary>
        public LongValue Intersect(LongValue other)
        {
            return new LongValue(this.Low & other.Low, this.High & other.High);
        }
    }
}
