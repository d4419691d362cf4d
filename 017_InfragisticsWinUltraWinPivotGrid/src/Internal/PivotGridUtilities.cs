/*
 * Static helpers for the pivot grid: the culture list separator, a debug-only assertion for
 * unhandled enum values, and a text dump of an axis's tuples for diagnostics. They also cast
 * header, cell and drop-area states to UIStates, and do rectangle arithmetic for aligning,
 * carving, padding and clamping layout areas. None keep state. The rectangle helpers change only
 * their ref argument in place, so callers can chain them on one working rectangle.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using System.Text;
using Infragistics.Olap.Core;
using Infragistics.Olap.Core.Data;

namespace Infragistics.Win.UltraWinPivotGrid.Internal
{
	/// <summary>
	/// Provides useful utilities for the UltraPivotGrid.
	/// </summary>
	internal static class PivotGridUtilities
	{
		#region GetListSeparator

		public static string GetListSeparator(System.Globalization.CultureInfo culture = null)
		{
			// A null culture falls back to the current thread's culture, so callers may omit the
			// argument.
			if (culture == null)
				return System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;

			return culture.TextInfo.ListSeparator;
		}

		#endregion //GetListSeparator

		#region DebugFail_UnrecognizedConstant

		/// <summary>
		/// The Conditional attribute drops every call, including evaluation of its arguments, from
		/// builds compiled without the DEBUG symbol.
		/// </summary>
		[Conditional("DEBUG")]
		[ExcludeFromCodeCoverage]
		public static void DebugFail_UnrecognizedConstant(Type enumType, string constantName)
		{
			Debug.Assert(false, string.Format("Unrecognized constant from enum: '{0}', value '{1}'.", enumType.Name, constantName));
		}

		#endregion // DebugFail_UnrecognizedConstant

        #region AxisToString

        public static string AxisToString(Axis axis)
        {
            // The output is the axis name line, then for each tuple a blank line, a 'Tuple[i]'
            // header, and one tab-indented line per member with caption, key, ordinal, parent key
            // and level.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format("Axis '{0}':", axis.Name));
            var r = axis.PositionResolver;

            PivotGridUtilities.ToString(axis.Tuples, sb);

            return sb.ToString();
        }

        private static void ToString(PositionItemInfo<string, object> pos, StringBuilder sb, int indent, System.Collections.Generic.HashSet<int> used)
        {
            // PositionIndex serves as identity, so an item reached along two paths is printed only
            // once, under the first path visited.
            int index = pos.PositionIndex;

            // did we get here via some circular link?
            if (!used.Add(index))
                return;

            // The indent is a count of tabs; an indent of 2 gives two tab characters.
            string sindent = indent > 0 ? string.Empty.PadLeft(indent, '\t') : string.Empty;
            // Caption wins over Key; an item with neither prints no line.
            string scaption = !string.IsNullOrEmpty(pos.Caption) 
                ? pos.Caption 
                : !string.IsNullOrEmpty(pos.Key) ? pos.Key : string.Empty;

            // inc stays 0 for an unnamed item, so its children print at that item's own indent and
            // the unnamed level leaves no trace in the dump.
            int inc = 0;
            if (!string.IsNullOrEmpty(scaption))
            {
                sb.AppendLine(string.Format("{0}{1}; Position={2}; Depth={3};", sindent, scaption, pos.PositionIndex, pos.PositionItemDepth));
                inc = 1;
            }

            // Children are walked only for items that cannot expand or are expanded, so a
            // collapsed branch is listed without its descendants.
            if (!pos.IsExpandable || pos.IsExpanded)
            {
                foreach (var child in pos.Values)
                    ToString(child, sb, indent + inc, used);
            }
        }

        private static void ToString(List<Infragistics.Olap.Core.Data.Tuple> tuples, StringBuilder sb)
        {
            for (int i = 0, count = tuples.Count; i < count; i++ )
            {
                var tuple = tuples[i];
                sb.AppendLine();
                sb.AppendLine(string.Format("Tuple[{0}]", i));
                
                for (int m = 0, mc = tuple.Members.Count; m < mc; m++)
                {
                    var member = tuple.Members[m];

                    string s = string.Format("\t{0} ({1}): Ordinal={2}; ParentKey={3}; Level={4};", 
                        member.Caption, member.Key, member.Ordinal, member.ParentKey, member.LevelNumber);

                    sb.AppendLine(s);
                }
            }
        }
        #endregion //AxisToString

        #region ToUIState

        /// <summary>
        /// Converts the header state to the corresponding UIStates value.
        /// </summary>
        /// <param name="axisItemState">The current PivotGrid.HeaderStates</param>
        /// <returns>The corresponding UIStates value</returns>
        public static UIStates ToUIState(HeaderStates axisItemState)
        {
            // Each overload casts through int, so the numeric value passes through unchanged and
            // each flag lands on the UIStates flag with the same bits; no range check is made.
            return ToUIState((int)axisItemState);
        }

        /// <summary>
        /// Converts the cell state to the corresponding UIStates value.
        /// </summary>
        /// <param name="cellState">The current PivotGrid.CellStates</param>
        /// <returns>The corresponding UIStates value</returns>
        public static UIStates ToUIState(CellStates cellState)
        {
            return ToUIState((int)cellState);
        }


        /// <summary>
        /// Converts the drop area state to the corresponding UIStates value.
        /// </summary>
        /// <param name="dropAreaState">The current PivotGrid.DropAreaStates</param>
        /// <returns>The corresponding UIStates value</returns>
        public static UIStates ToUIState(DropAreaStates dropAreaState)
        {
            return ToUIState((int)dropAreaState);
        }

        private static UIStates ToUIState(int state)
        {
            return (UIStates)state;
        }

        #endregion //ToUIState

		#region AlignRect

		internal static void AlignRect(Rectangle outer, ref Rectangle inner, HAlign hAlign, VAlign vAlign)
		{
			ContentAlignment alignment = Infragistics.Win.AppearanceData.ContentAlignmentFromHVAlign(hAlign, vAlign);

			AlignRect(outer, ref inner, alignment);
		}

		internal static void AlignRect(Rectangle outer, ref Rectangle inner, ContentAlignment alignment)
		{
			// The halves use integer division, so odd sizes round down. Example: outer
			// (10,20,100,50) with a 30x10 inner and MiddleCenter gives X = 10+50-15 = 45 and Y =
			// 20+25-5 = 40. Only the inner location changes and its size is kept.
			Size halfOuter = new Size(outer.Width / 2, outer.Height / 2);
			Size halfInner = new Size(inner.Width / 2, inner.Height / 2);

			switch (alignment)
			{
					// Left
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:
					inner.X = outer.Left;
					break;

					// Center
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					inner.X = outer.Left;
					inner.X += halfOuter.Width;
					inner.X -= halfInner.Width;
					break;

					// Right
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					inner.X = outer.Right;
					inner.X -= inner.Width;
					break;
			}

			switch (alignment)
			{
					// Top
				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:
					inner.Y = outer.Top;
					break;

					// Middle
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					inner.Y = outer.Top;
					inner.Y += halfOuter.Height;
					inner.Y -= halfInner.Height;
					break;

					// Bottom
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					inner.Y = outer.Bottom;
					inner.Y -= inner.Height;
					break;
			}
		}
		#endregion // AlignRect	

		#region AdjustRect

		internal static void AdjustRect(ref Rectangle outer, Rectangle inner, HAlign hAlign)
		{
			// Removes inner's width from the aligned side of outer, leaving the remaining space.
			// Left moves X past the inner and narrows; Right only narrows; any other value leaves
			// outer unchanged. Example: X 0, width 200 and inner width 40 with Left gives X 40,
			// width 160.
			switch (hAlign)
			{
				case HAlign.Left:
					outer.X += inner.Width;
					outer.Width -= inner.Width;
					break;
				case HAlign.Right:
					outer.Width -= inner.Width;
					break;
			}
		}

		internal static void AdjustRect(ref Rectangle outer, Rectangle inner, VAlign vAlign)
		{
			// Vertical counterpart: Top moves Y down and shortens, Bottom only shortens, and other
			// values do nothing.
			switch (vAlign)
			{
				case VAlign.Top:
					outer.Y += inner.Height;
					outer.Height -= inner.Height;
					break;
				case VAlign.Bottom:
					outer.Height -= inner.Height;
					break;
			}
		}

		#endregion // AdjustRect

		#region ApplyPadding

		internal static void ApplyPadding(ref Rectangle rect, Padding padding)
		{
			// Padding.Size sums both sides, so left 2 and right 3 move X by 2 and narrow the width
			// by 5. Results are not clamped and can go negative.
			rect.X += padding.Left;
			rect.Y += padding.Top;
			rect.Width -= padding.Size.Width;
			rect.Height -= padding.Size.Height;
		}

		#endregion // ApplyPadding

		#region ApplyPadding

		internal static void ApplyPadding(ref Size size, Padding padding)
		{
			size.Width -= padding.Size.Width;
			size.Height -= padding.Size.Height;
		}

		#endregion // ApplyPadding

		#region ConstrainSize

		internal static void ConstrainSize(ref Size size, Rectangle max)
		{
			ConstrainSize(ref size, max.Size);
		}

		internal static void ConstrainSize(ref Size size, Size max)
		{
			// This only shrinks, clamping each dimension on its own, so 300x20 against 100x50
			// gives 100x20.
			size.Width = Math.Min(size.Width, max.Width);
			size.Height = Math.Min(size.Height, max.Height);
		}
		#endregion // ConstrainSize

		#region IsControlKeyDown

		internal static bool IsControlKeyDown
		{
			// Reads Control.ModifierKeys at call time and masks out other modifiers, so Ctrl+Shift
			// still reports true.
			get { return (Control.ModifierKeys & Keys.Control) == Keys.Control; }
		}
		#endregion //IsControlKeyDown

		#region IsShiftKeyDown

		internal static bool IsShiftKeyDown
		{
			get { return (Control.ModifierKeys & Keys.Shift) == Keys.Shift; }
		}
		#endregion //IsShiftKeyDown
	}
}
