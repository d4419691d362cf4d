/*
 * Lays out and draws text as top-to-bottom columns of fixed-size character cells, with columns
 * running left to right, for vertical text direction. DrawString and MeasureString each build a
 * short-lived renderer. Its constructor sizes every cell from the letter "W", strips mnemonic
 * ampersands and runs the whole layout, so the results are ready as soon as construction returns.
 * The layout walks the characters once and shares state in fields: the next cell position, the
 * word index within the current column and the current character's visibility. Each character is
 * first classified for wrapping, clipping or trimming, then placed, and may then cut its column
 * short. Afterwards DrawString paints each recorded cell, while MeasureString reads back the
 * overall size, the characters fitted and the column count.
 */
namespace Infragistics.Win
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Windows.Forms;

    /// <summary>
    /// Encapsulates all of the logic necessary to implement the different
    /// affects for StringFormatFlags.DirectionVertical.
    /// </summary>
    internal sealed class VerticalFlowTextRenderer : IDisposable
    {
        #region CharacterLayoutItem

        /// <summary>
        /// One placed cell. It holds the cell's position relative to the text block origin, the
        /// index into the characters array of the character drawn there, and whether an ellipsis is
        /// drawn instead. Location is writable because AdjustColumnAlignments shifts items after
        /// layout. Since this is a struct held in a List, that method copies each item out, changes
        /// it and stores it back.
        /// </summary>
        private struct CharacterLayoutItem
        {
            #region Constructor

            public CharacterLayoutItem(
                PointF location, 
                int index,
                bool replaceWithEllipsis)
            {
                this.Location = location;
                this.Index = index;
                this.ReplaceWithEllipsis = replaceWithEllipsis;
            }

            #endregion // Constructor

            #region Fields

            public PointF Location;
            public readonly int Index;
            public readonly bool ReplaceWithEllipsis;

            #endregion // Fields
        }

        #endregion // CharacterLayoutItem

        #region CharacterVisibility

        /// <summary>
        /// The layout decision for one character. InView places it. Cutoff skips its cell, and
        /// after it the rest of the column is dropped. CutoffButIncludedInCharacterCount skips the
        /// cell but still counts the character as fitted. ReplacedWithEllipsis draws the ellipsis
        /// character in its cell. WrappedToNextColumn starts a new column before placing the
        /// character.
        /// </summary>
        private enum CharacterVisibility
        {
            InView, 
            Cutoff, 
            CutoffButIncludedInCharacterCount,
            ReplacedWithEllipsis,
            WrappedToNextColumn
        }

        #endregion // CharacterVisibility

        #region Constants

        /// <summary>
        /// Drawn in place of a character whose layout item has ReplaceWithEllipsis set.
        /// </summary>
        private const char EllipsisCharacter = '\x2026';

        #endregion // Constants

        #region Fields

        /// <summary>
        /// Chooses between Graphics (GDI+) and TextRenderer for both measuring the cell and drawing
        /// each character.
        /// </summary>
        private readonly bool useGDIPlus;
        private readonly TextFormatFlags textFormatFlags;

        /// <summary>
        /// Every column has this same width and every row has rowHeight; both come from measuring
        /// "W" in the constructor.
        /// </summary>
        private readonly float columnWidth;
        /// <summary>
        /// Cells in layout order; DrawString paints exactly these, and their count drives
        /// IndexOfLastLayoutItemInColumn.
        /// </summary>
        private readonly List<CharacterLayoutItem> characterLayoutItems;
        /// <summary>
        /// For each column begun, the index in characterLayoutItems where that column's items
        /// start. Consecutive equal entries mean an empty column.
        /// </summary>
        private readonly List<int> firstLayoutItemIndicesInColumns;
        private readonly Font font;
        private readonly StringFormatFlags formatFlags;
        private readonly StringFormat formatForIndividualCharacters;
        private readonly Graphics graphics;        
        private readonly SizeF layoutArea;
        private readonly LayoutReason layoutReason;
        /// <summary>
        /// Indices in the stripped characters array of the characters that were preceded by an
        /// '&amp;'. They are used to count the removed ampersand as fitted and to restore it when
        /// drawing.
        /// </summary>
        private readonly List<int> mnemonicCharacterIndices;
        private readonly float rowHeight;
        private readonly StringTrimming trimming;
        private readonly bool wrappingEnabled;

        /// <summary>
        /// Working text: tabs become spaces in the constructor, and mnemonic ampersands are removed
        /// before layout.
        /// </summary>
        private char[] characters;
        /// <summary>
        /// Counts positions in the caller's original text, including removed ampersands, carriage
        /// returns, and newlines that end a column normally.
        /// </summary>
        private int charactersFittedCount;
        /// <summary>
        /// Number of columns that actually contributed width; reported as linesFilled.
        /// </summary>
        private int columnCount;
        private char currentCharacter;
        private int currentCharacterIndex;
        /// <summary>
        /// Zero-based index of the word containing the current character within the current column,
        /// or -1 before the first word has started.
        /// </summary>
        private int currentWordIndexInColumn = -1;
        /// <summary>
        /// Set for each character by ProcessCurrentCharacter and possibly changed by
        /// PreProcessSpaceCharacter or BeginNextColumn before placement and post-processing read
        /// it.
        /// </summary>
        private CharacterVisibility currentCharacterVisibility;
        /// <summary>
        /// Ensures a column adds its width to overallSize and to columnCount only once, and only
        /// when it gets a character or ends in a newline.
        /// </summary>
        private bool currentColumnHasBeenAddedToOverallArea;
        /// <summary>
        /// Null until EllipsisPath trimming first asks for it; then it holds at most one replaced
        /// range per text line, in text order.
        /// </summary>
        private List<CharacterRange> ellipsisPathReplacements;
        /// <summary>
        /// Set when a space would have wrapped, so that the next character reports
        /// WrappedToNextColumn; BeginNextColumn clears it.
        /// </summary>
        private bool forceNewColumnForWrapping;
        /// <summary>
        /// True when the next word character begins a new word; UpdateWordStatus maintains it.
        /// </summary>
        private bool doesNextWordCharacterStartNewWord = true;
        /// <summary>
        /// Top-left of the next cell relative to the text block. X is a multiple of columnWidth and
        /// Y a multiple of rowHeight.
        /// </summary>
        private PointF nextCharacterLocation;
        /// <summary>
        /// Bounds of the laid-out text. Width grows per counted column, and height tracks the
        /// lowest placed cell bottom.
        /// </summary>
        private SizeF overallSize;
        /// <summary>
        /// Set when no further column may begin; PerformLayout's loop stops on it.
        /// </summary>
        private bool terminateLayout;

        #endregion Fields

        #region LayoutReason

        /// <summary>
        /// Why a layout is run. It controls whether trailing spaces are measured and whether fully
        /// clipped characters are still counted.
        /// </summary>
        private enum LayoutReason
        {
            Draw, 
            Measure, 
            MeasureTrackCharactersFitted
        }

        #endregion // LayoutReason

        #region Constructor

        private VerticalFlowTextRenderer(
            ref DrawStringParameters parameters, 
            LayoutReason layoutReason)
        {
            // The resolved format and draw flags decide both the drawing engine and the
            // TextRenderer flags used throughout layout.
            this.useGDIPlus = DrawUtility.UseGDIPlusHelper(
                parameters.DrawStringFlags, 
                parameters.FormatResolved);

            this.textFormatFlags = DrawUtility.TextFormatFlagsFromStringFormat(
                parameters.FormatResolved, 
                parameters.DrawStringFlags);



            this.characterLayoutItems = new List<CharacterLayoutItem>();

            // Tabs are laid out as ordinary spaces, one cell each.
            this.characters = parameters.Text.
                Replace('\t', ' ').
                ToCharArray();

            this.font = parameters.Font;

            this.graphics = parameters.Graphics;

            // The cloned format is used to measure and draw single characters. Each character is
            // centered horizontally in its cell and aligned to the cell top, and trailing spaces
            // are measured so a lone space still has a width. The clone is disposed in Dispose.
            this.formatForIndividualCharacters = 
                (StringFormat)parameters.FormatResolved.Clone();
            this.formatForIndividualCharacters.Alignment = 
                StringAlignment.Center;
            this.formatForIndividualCharacters.LineAlignment = 
                StringAlignment.Near;
            this.formatForIndividualCharacters.FormatFlags &= 
                StringFormatFlags.NoFontFallback;
            this.formatForIndividualCharacters.FormatFlags |= 
                StringFormatFlags.MeasureTrailingSpaces;

            SizeF characterSize;
            if (this.useGDIPlus)
            {
                // Graphics.MeasureString includes extra padding. When NoPadding is requested, the
                // width is replaced by the tighter width from MeasureCharacterRanges, but the
                // height is kept.
                characterSize = graphics.MeasureString("W", font);

                if ((textFormatFlags & TextFormatFlags.NoPadding) ==
                    TextFormatFlags.NoPadding)
                {
                    characterSize.Width = this.CalculateGDIPlusCharacterWidth('W');
                }
            }
            else
            {
                // Only the padding and preserve flags are passed, so flags such as WordBreak or
                // alignment cannot change the size of a single "W". The empty proposed size leaves
                // the measurement unconstrained.
                characterSize = TextRenderer.MeasureText(
                    graphics,
                    "W",
                    font,
                    Size.Empty,
                    this.textFormatFlags &
                        (TextFormatFlags.NoPadding |
                        TextFormatFlags.PreserveGraphicsClipping |
                        TextFormatFlags.PreserveGraphicsTranslateTransform));
            }


            this.columnWidth = characterSize.Width;
            this.rowHeight = characterSize.Height;


            this.firstLayoutItemIndicesInColumns = new List<int>();
            this.formatFlags = parameters.FormatResolved.FormatFlags;
            this.layoutReason = layoutReason;
            this.layoutArea = parameters.LayoutSize;

            this.mnemonicCharacterIndices = new List<int>();
            this.trimming = parameters.FormatResolved.Trimming;

            // Word wrapping only happens when there is a height to wrap against and WordBreak is
            // set. With a zero height, every column grows without limit.
            this.wrappingEnabled = 
                layoutArea.Height > 0 && 
                (this.textFormatFlags & TextFormatFlags.WordBreak) ==
                TextFormatFlags.WordBreak;

            // This must run before PerformLayout, because layout indexes into the stripped
            // characters array and relies on mnemonicCharacterIndices.
            this.ProcessMnemonicCharacters();
            
            this.PerformLayout();
        }

        #endregion Constructor

        #region IDisposable Members

        /// <summary>
        /// Releases the cloned per-character format. The using blocks in DrawString and
        /// MeasureString call this after the layout results have been read.
        /// </summary>
        void IDisposable.Dispose()
        {
            this.formatForIndividualCharacters.Dispose();
        }

        #endregion // IDisposable Members

        #region Methods

        #region Private Methods

        #region AdjustTextOrigin

        /// <summary>
        /// Positions the whole text block inside the layout bounds. Alignment sets the horizontal
        /// origin and LineAlignment sets the vertical origin.
        /// </summary>
        private static PointF AdjustTextOrigin(
            SizeF textSize, 
            RectangleF layoutArea, 
            StringAlignment alignment, 
            StringAlignment lineAlignment)
        {
            return new PointF(
                AdjustTextOriginHelper(
                    alignment, 
                    layoutArea.X, 
                    layoutArea.Width, 
                    textSize.Width),
                AdjustTextOriginHelper(
                    lineAlignment,
                    layoutArea.Y, 
                    layoutArea.Height,
                    textSize.Height));
        }

        #endregion // AdjustTextOrigin

        #region AdjustTextOriginHelper

        /// <summary>
        /// For example, with origin 10, span 100 and text 40: Near gives 10, Center gives 10 + 30 =
        /// 40, and Far gives 70. When the text is larger than the span, the origin moves before
        /// layoutOrigin.
        /// </summary>
        private static float AdjustTextOriginHelper(
            StringAlignment alignment,
            float layoutOrigin,
            float layoutSpan,
            float textSpan)
        {
            switch (alignment)
            {
                case StringAlignment.Near:
                    return layoutOrigin;

                case StringAlignment.Center:
                    return layoutOrigin + ((layoutSpan - textSpan) / 2);

                case StringAlignment.Far:
                    return layoutOrigin + (layoutSpan - textSpan);

                default:
                    // Any other value falls back to the Near placement after the debug assertion.
                    Debug.Fail(
                        "Unsupported StringAlignment: " + 
                        alignment.ToString());

                    return layoutOrigin;
            }
        }

        #endregion // AdjustTextOriginHelper

        #region AddCurrentCharacterToLayout

        /// <summary>
        /// Updates the fitted count and, unless the character is counted only, records its cell and
        /// extends the column and overall size.
        /// </summary>
        private void AddCurrentCharacterToLayout()
        {
            bool needsEllipsis = this.currentCharacterVisibility ==
                CharacterVisibility.ReplacedWithEllipsis;

            // An ellipsis cell counts only the run of spaces starting at the current index as
            // fitted. If the current character is not a space, nothing is counted.
            if (needsEllipsis)
            {
                for (int i = this.currentCharacterIndex;
                    i < this.characters.Length;
                    ++i)
                {
                    char character = this.characters[i];
                    if (character != ' ')
                    {
                        break;
                    }

                    ++this.charactersFittedCount;
                }
            }
            else
            {
                // A character that had an '&' before it counts twice. For "&File", 'F' is stored
                // at index 0 and adds 2, so the count matches the original text length.
                ++this.charactersFittedCount;
                if (this.mnemonicCharacterIndices.Contains(
                    this.currentCharacterIndex))
                {
                    ++this.charactersFittedCount;
                }
            }

            // Counted-only characters take no cell and do not mark the column as used, although
            // LayoutCurrentCharacter still advances the row past them.
            if (this.currentCharacterVisibility ==
                CharacterVisibility.CutoffButIncludedInCharacterCount)
            {
                return;
            }

            // This must happen before adding the item, so that the first item of a column adds
            // that column's width.
            this.VerifyCurrentColumnIsIncludedInLayout();

            CharacterLayoutItem layoutItem = new CharacterLayoutItem(
                this.nextCharacterLocation, 
                this.currentCharacterIndex,
                needsEllipsis);


            this.characterLayoutItems.Add(layoutItem);

            // The bottom of this cell may extend the overall height; AdjustColumnAlignments later
            // aligns shorter columns against this height.
            this.overallSize.Height = Math.Max(
                this.overallSize.Height,
                this.nextCharacterLocation.Y + rowHeight);
        }

        #endregion // AddCurrentCharacterToLayout

        #region AdjustColumnAlignments

        /// <summary>
        /// Shifts each column's cells down so that the column sits centered or at the bottom within
        /// the tallest column's height. Top alignment leaves positions unchanged.
        /// </summary>
        private void AdjustColumnAlignments()
        {
            StringAlignment verticalAlignment = StringAlignment.Near;
            if ((this.textFormatFlags & TextFormatFlags.VerticalCenter) ==
                TextFormatFlags.VerticalCenter)
            {
                verticalAlignment = StringAlignment.Center;
            }
            else if ((this.textFormatFlags & TextFormatFlags.Bottom) ==
                TextFormatFlags.Bottom)
            {
                verticalAlignment = StringAlignment.Far;
            }

            if (verticalAlignment == StringAlignment.Near)
            {
                return;
            }

            for (int i = 0; i < this.firstLayoutItemIndicesInColumns.Count; ++i)
            {
                int firstItemIndexInColumn =
                    this.firstLayoutItemIndicesInColumns[i];

                int lastItemIndexInColumn =
                    this.IndexOfLastLayoutItemInColumn(i);

                // A column with no items gives a count of zero, because its first index equals the
                // next column's first index.
                int itemCount = lastItemIndexInColumn - firstItemIndexInColumn + 1;
                if (itemCount == 0)
                {
                    continue;
                }

                // The height counts only the placed cells. For example, with an overall height of
                // 100 and three cells of 20, the column is 60: Center shifts it by 20 and Bottom
                // shifts it by 40.
                float columnHeight = this.rowHeight * itemCount;

                float verticalDisplacement;
                if (verticalAlignment == StringAlignment.Center)
                {
                    verticalDisplacement = 
                        (this.overallSize.Height - columnHeight) / 2;
                }
                else if (verticalAlignment == StringAlignment.Far)
                {
                    verticalDisplacement =
                        this.overallSize.Height - columnHeight;
                }
                else
                {
                    continue;
                }

                // The tallest column, or any column that already fills the height, is left in
                // place.
                if (verticalDisplacement <= 0)
                {
                    continue;
                }

                for (int j = firstItemIndexInColumn; 
                    j <= lastItemIndexInColumn;
                    ++j)
                {
                    CharacterLayoutItem layoutItem =
                        this.characterLayoutItems[j];

                    layoutItem.Location = new PointF(
                        layoutItem.Location.X, 
                        layoutItem.Location.Y + verticalDisplacement);

                    this.characterLayoutItems[j] = layoutItem;
                }
            }
        }

        #endregion // AdjustColumnAlignments

        #region AdvanceToEndOfWord

        /// <summary>
        /// Moves characterIndex to the last character of the word starting at it, and adds one row
        /// to characterBottom for each further display character taken. A character that itself
        /// ends a word, such as ')' or '-', is its own word end.
        /// </summary>
        private void AdvanceToEndOfWord(
            ref int characterIndex, 
            ref float characterBottom)
        {
            char character = this.characters[characterIndex];
            if (DoesCharacterEndCurrentWord(character))
            {
                return;
            }

            ++characterIndex;
            while (characterIndex < this.characters.Length)
            {
                character = this.characters[characterIndex];

                // A separator, or a character that opens a new word such as '(' or '-', belongs to
                // the next word, so the index steps back onto the previous character.
                if (DoesCharacterEndPreviousWord(character))
                {
                    --characterIndex;
                    return;
                }

                if (IsDisplayCharacter(character))
                {
                    characterBottom += this.rowHeight;
                    // Closing punctuation is kept with the word it ends, and the scan stops after
                    // it.
                    if (DoesCharacterEndCurrentWord(character))
                    {
                        return;
                    }
                }

                ++characterIndex;
            }

            // The word runs to the end of the text.
            characterIndex = this.characters.Length - 1;
        }

        #endregion // AdvanceToEndOfWord

        #region AdvanceToNextWordCharacterInColumn

        /// <summary>
        /// Finds the next word character after characterIndex in the same column. characterBottom
        /// grows by one row per display character passed, so it ends at that character's bottom.
        /// The index becomes -1 when a newline or the end of the text comes first.
        /// </summary>
        private void AdvanceToNextWordCharacterInColumn(
            ref int characterIndex,
            ref float characterBottom)
        {
            ++characterIndex;
            while (characterIndex < this.characters.Length)
            {
                char character = this.characters[characterIndex];
                if (character == '\n')
                {
                    break;
                }

                if (IsDisplayCharacter(character))
                {
                    characterBottom += this.rowHeight;
                    if (IsWordCharacter(character))
                    {
                        return;
                    }
                }

                ++characterIndex;
            }

            characterIndex = -1;
        }

        #endregion // AdvanceToNextWordCharacterInColumn

        #region BeginNextColumn

        /// <summary>
        /// Moves to the top of the next column and resets the per-column state. It returns false,
        /// and stops the layout, when the layout width cannot take another column.
        /// </summary>
        private bool BeginNextColumn()
        {
            this.nextCharacterLocation.X += this.columnWidth;
            this.nextCharacterLocation.Y = 0;

            // With TextBoxControl, a column is only begun if its whole width fits.
            if (!this.CanDisplayPartialColumns &&
                DrawUtility.DoesViolateLayoutWidth(
                    this.layoutArea, 
                    this.nextCharacterLocation.X + this.columnWidth))
            {
                this.terminateLayout = true;
                return false;
            }

            // With trimming, or with clipping when clipped characters are not being counted, a
            // column whose left edge is already beyond the width is pointless, so layout ends.
            // Otherwise columns continue past the width and are either clipped when drawn or
            // counted.
            bool checkForViolation = true;
            if (this.trimming != StringTrimming.None)
            {
                checkForViolation = false;
            }
            else if (this.IsClippingEnabled &&
                !this.ShouldCountCompletelyClippedCharacters)
            {
                checkForViolation = false;
            }

            if (!checkForViolation &&
                DrawUtility.DoesViolateLayoutWidth(
                this.layoutArea, this.nextCharacterLocation.X))
            {
                this.terminateLayout = true;
                return false;
            }

            this.currentColumnHasBeenAddedToOverallArea = false;
            this.forceNewColumnForWrapping = false;
            // The new column's items start at the current end of the item list;
            // IndexOfLastLayoutItemInColumn depends on this ordering.
            this.firstLayoutItemIndicesInColumns.Add(
                this.characterLayoutItems.Count);

            this.doesNextWordCharacterStartNewWord = true;
            this.currentWordIndexInColumn = -1;
            // The current character now sits at the top of a fresh column, so its word index
            // restarts, from -1 to 0 for a word character. Its visibility is then recomputed at Y
            // = 0. This means a wrapped character is normally shown even if it would not fit lower
            // down.
            UpdateWordStatus(
                this.currentCharacter,
                ref this.currentWordIndexInColumn,
                ref this.doesNextWordCharacterStartNewWord);

            this.currentCharacterVisibility =
                GetCharacterVisibility(
                    this.currentCharacterIndex,
                    this.currentWordIndexInColumn,
                    this.nextCharacterLocation.Y);

            return true;
        }

        #endregion // BeginNextColumn

        #region CalculateGDIPlusCharacterWidth

        /// <summary>
        /// Measures one character with MeasureCharacterRanges, inside an effectively unbounded
        /// rectangle so that nothing limits the width. It returns the width of the single range's
        /// bounds.
        /// </summary>
        private float CalculateGDIPlusCharacterWidth(char character)
        {
            string characterAsString = character.ToString();

            // This changes the shared per-character format; the range covers the whole
            // one-character string.
            this.formatForIndividualCharacters.SetMeasurableCharacterRanges(
                new[] { new CharacterRange(0, 1) });
            Region[] regions = graphics.MeasureCharacterRanges(
                characterAsString,
                this.font,
                new RectangleF(
                    0,
                    0,
                    float.MaxValue,
                    float.MaxValue),
                formatForIndividualCharacters);

            try
            {
                RectangleF bounds = regions[0].GetBounds(this.graphics);
                return bounds.Width;
            }
            finally // Avoid leaking the GDI+ handles.
            {
                for (int i = 0; i < regions.Length; ++i)
                {
                    regions[i].Dispose();
                }
            }
        }

        #endregion // CalculateGDIPlusCharacterWidth

        #region DoesCharacterEndCurrentWord

        /// <summary>
        /// Closing punctuation ends the word it follows, so a break may come after it.
        /// </summary>
        private static bool DoesCharacterEndCurrentWord(char character)
        {
            switch (character)
            {
                case '!':
                case '%':
                case ')':
                case '-':
                case '?':
                case ']':
                    return true;

                default:
                    return false;
            }
        }

        #endregion // DoesCharacterEndCurrentWord

        #region DoesCharacterEndPreviousWord

        /// <summary>
        /// A separator, or a character that opens a new word, means the scan has moved past the end
        /// of the previous word.
        /// </summary>
        private static bool DoesCharacterEndPreviousWord(char character)
        {
            return IsNonWordCharacter(character) ||
                DoesCharacterForceNewWord(character);
        }

        #endregion // DoesCharacterEndPreviousWord

        #region DoesCharacterForceNewWord

        /// <summary>
        /// Opening brackets and '-' start a new word even when they directly follow a word
        /// character; UpdateWordStatus increments the word index for them unconditionally.
        /// </summary>
        private static bool DoesCharacterForceNewWord(char character)
        {
            switch (character)
            {
                 case '(':
                 case '-':
                 case '[':
                     return true;

                default:
                    return false;
            }
        }

        #endregion // DoesCharacterForceNewWord

        #region DoesNextWordCharacterStartNewWord

        /// <summary>
        /// After a separator or closing punctuation, the next word character begins a new word.
        /// </summary>
        private static bool DoesNextWordCharacterStartNewWord(char character)
        {
            return IsNonWordCharacter(character) ||
                DoesCharacterEndCurrentWord(character);
        }

        #endregion // DoesNextWordCharacterStartNewWord

        #region GetCharacterVisibility

        /// <summary>
        /// Classifies a character at the given top within its column. It may look ahead through
        /// later characters of the column, using local copies of the index and bottom, so the
        /// layout position is not moved. PreProcessSpaceCharacter also calls it for a character
        /// other than the current one.
        /// </summary>
        private CharacterVisibility GetCharacterVisibility(
            int characterIndex, int wordIndexInColumn, float characterTop)
        {
            if (this.forceNewColumnForWrapping)
            {
                return CharacterVisibility.WrappedToNextColumn;
            }

            // For new line characters, just return so we don't get ellipses
            // (either on a separate line, or replacing the character) etc.
            char character = this.characters[characterIndex];
            if (!IsDisplayCharacter(character))
            {
                return CharacterVisibility.InView;
            }

            // If the layout area is empty this routine returns that
            // the character is in view (as if there was no layout 
            // clipping at all).
            //
            if (layoutArea.Height == 0)
            {
                return CharacterVisibility.InView;
            }

            float characterBottom;

            // A character at the top of a column is displayed in most cases,
            // so that something is shown for the column.
            //
            if (characterTop == 0 && 
                this.trimming != StringTrimming.EllipsisPath)
            {
                // Word characters at the top always show, which avoids endlessly wrapping or
                // dropping a word that is longer than the column. EllipsisPath is excluded because
                // its replacements are worked out per line in advance.
                if (IsWordCharacter(character))
                {
                    return CharacterVisibility.InView;
                }

                if (this.wrappingEnabled)
                {
                    return CharacterVisibility.InView;
                }

                switch (trimming)
                {
                    case StringTrimming.None:
                    case StringTrimming.Character:
                    case StringTrimming.Word:
                        return CharacterVisibility.InView;
                }
            }

            // If the top of the character does not fit, all other things
            // being equal that is grounds for making the character a cutoff,
            // or having it replaced with an ellipsis character.
            //
            if (DrawUtility.DoesViolateLayoutHeight(layoutArea, characterTop))
            {
                if (this.wrappingEnabled)
                {
                    return CharacterVisibility.WrappedToNextColumn;
                }

                if (this.IsClippingEnabled || this.trimming != StringTrimming.None)
                {
                    // When measuring for the fitted count with no trimming, the character still
                    // counts, so the column is not abandoned in PostProcessCurrentCharacter.
                    if (this.ShouldCountCompletelyClippedCharacters)
                    {
                        return CharacterVisibility.CutoffButIncludedInCharacterCount;
                    }

                    return CharacterVisibility.Cutoff;
                }

                return CharacterVisibility.InView;
            }

            // With no wrapping and no trimming, partial cells are kept; clipping, if enabled, is
            // applied by the clip region in DrawString and by clamping the size.
            if (!this.wrappingEnabled && trimming == StringTrimming.None)
            {
                return CharacterVisibility.InView;
            }

            characterBottom = characterTop + this.rowHeight;

            // If the bottom of the character does not fit, all other things
            // being equal that is grounds for making the character a cutoff,
            // or having it replaced with an ellipsis character.
            //
            if (DrawUtility.DoesViolateLayoutHeight(
                layoutArea, characterBottom) &&
                trimming != StringTrimming.EllipsisPath)
            {
                if (this.wrappingEnabled)
                {
                    return CharacterVisibility.WrappedToNextColumn;
                }

                return CharacterVisibility.Cutoff;
            }

            // If wrapping is enabled, then the only remaining consideration
            // is wrapping.  Since wrapping handles both the character height
            // and character bottom, if we've gotten this far then the 
            // character visibility is known.
            //
            if (this.wrappingEnabled)
            {
                // Only word characters after the first word in the column
                // can cause the column to wrap.
                //
                if (wordIndexInColumn <= 0 ||
                    IsNonWordCharacter(character))
                {
                    return CharacterVisibility.InView;
                }

                // For example, with rows of 10 and a height of 40, "ab cd" places 'c' at top 30
                // and bottom 40. The look-ahead to 'd' raises the bottom to 50, so 'c' wraps and
                // takes 'd' with it.
                this.AdvanceToEndOfWord(ref characterIndex, ref characterBottom);

                if (DrawUtility.DoesViolateLayoutHeight(
                    layoutArea,
                    characterBottom))
                {
                    return CharacterVisibility.WrappedToNextColumn;
                }

                return CharacterVisibility.InView;
            }

            // EllipsisPath trimming is resolved per column up front.
            //
            if (trimming == StringTrimming.EllipsisPath)
            {
                return GetCharacterVisibilityEllipsisPath(characterIndex);
            }

            // Word and EllipsisWord trimming never show part of a word after the column's first
            // word. EllipsisCharacter and EllipsisWord show an ellipsis where text is removed.
            bool needsLeadingTrim =
                trimming == StringTrimming.Word ||
                trimming == StringTrimming.EllipsisWord;

            bool needsTrailingTrim = 
                trimming == StringTrimming.EllipsisCharacter ||
                trimming == StringTrimming.EllipsisWord;

            // For a separator under ellipsis trimming, the next word character in the column is
            // examined. If it would not fit, the ellipsis replaces this separator. Otherwise
            // checking continues as if at that word, whose word index is one higher.
            if (IsNonWordCharacter(character))
            {
                if (!needsTrailingTrim)
                {
                    return CharacterVisibility.InView;
                }

                this.AdvanceToNextWordCharacterInColumn(
                    ref characterIndex,
                    ref characterBottom);

                if (characterIndex == -1)
                {
                    return CharacterVisibility.InView;
                }

                if (DrawUtility.DoesViolateLayoutHeight(
                    layoutArea,
                    characterBottom))
                {
                    return CharacterVisibility.ReplacedWithEllipsis;
                }

                ++wordIndexInColumn;
            }

            // The whole word from this point must fit; otherwise its first character is cut, or
            // replaced with the ellipsis when trailing trimming applies.
            if (wordIndexInColumn != 0 && needsLeadingTrim)
            {
                this.AdvanceToEndOfWord(ref characterIndex, ref characterBottom);

                if (DrawUtility.DoesViolateLayoutHeight(
                    layoutArea,
                    characterBottom))
                {
                    return needsTrailingTrim ? 
                        CharacterVisibility.ReplacedWithEllipsis : 
                        CharacterVisibility.Cutoff;
                }
            }

            if (!needsTrailingTrim)
            {
                return CharacterVisibility.InView;
            }

            // A character shows only when there is still room for another row below it, which
            // keeps a row free for a possible ellipsis.
            if (!DrawUtility.DoesViolateLayoutHeight(
                layoutArea, characterBottom + this.rowHeight))
            {
                return CharacterVisibility.InView;
            }

            // The character is on the last usable row. If any word character follows in the
            // column, an ellipsis replaces this character; if none follows, the character is
            // shown.
            this.AdvanceToNextWordCharacterInColumn(
                ref characterIndex, 
                ref characterBottom);

            if (characterIndex == -1)
            {
                return CharacterVisibility.InView;
            }

            return CharacterVisibility.ReplacedWithEllipsis;
        }

        #endregion // GetCharacterVisibility

        #region GetCharacterVisibilityEllipsisPath

        /// <summary>
        /// Looks the index up in the ordered per-line ranges. Because the ranges ascend, an index
        /// before a range's start cannot fall in any later range.
        /// </summary>
        private CharacterVisibility GetCharacterVisibilityEllipsisPath(
            int characterIndex)
        {
            foreach (CharacterRange replacement in this.EllipsisPathReplacements)
            {
                if (characterIndex < replacement.First)
                {
                    return CharacterVisibility.InView;
                }

                if (characterIndex < replacement.First + replacement.Length)
                {
                    return CharacterVisibility.ReplacedWithEllipsis;
                }
            }

            return CharacterVisibility.InView;
        }

        #endregion // GetCharacterVisibilityEllipsisPath

        #region GetEllipsisPathReplacementForColumn

        /// <summary>
        /// Works out the part of one line to replace with an ellipsis under EllipsisPath trimming,
        /// or (-1, -1) when the line needs none. The walk goes backwards from the line end, using
        /// one row per display character and reserving one row for the ellipsis.
        /// </summary>
        private CharacterRange GetEllipsisPathReplacementForColumn(
            int firstCharacterIndexInColumn, 
            int lastCharacterIndexInColumn)
        {
            float availableLayoutHeight = this.layoutArea.Height;

            // Start walking backwards and subtract characters lengths from
            // the available layout height.  When the available height is 
            // exceeded by the last character being checked, search for
            // a path separator (:, \) and return that as the character 
            // range that needs to be replaced by ellipses space permitting.
            //
            for (int i = lastCharacterIndexInColumn;
                i >= firstCharacterIndexInColumn;
                --i)
            {
                char display = this.characters[i];
                if (!IsDisplayCharacter(display))
                {
                    continue;
                }

                availableLayoutHeight -= this.rowHeight;
                // Space runs out before any separator is reached from the end. The method then
                // looks further back for a separator at least two characters into the line, and
                // replaces everything from the line start up to that separator.
                if (availableLayoutHeight - this.rowHeight < 0)
                {
                    // Walk backward until we find a path separator once again.
                    //
                    for (; i >= firstCharacterIndexInColumn + 2; --i)
                    {
                        display = this.characters[i];
                        if (IsEllipsisPathSeparator(display))
                        {
                            return new CharacterRange(
                                firstCharacterIndexInColumn, 
                                i - firstCharacterIndexInColumn);
                        }
                    }

                    // There aren't enough characters to display the ellipses, 
                    // so all the characters are available for display.
                    //
                    break;
                }

                // A separator was reached with space left over. Characters from the line start
                // then use up the remaining rows, and the range runs from the first one that does
                // not fit up to, but excluding, the separator. For example, with 5 rows,
                // "C:\ab\cd" gives range (1, 4), which draws C, the ellipsis, '\', 'c' and 'd'.
                if (IsEllipsisPathSeparator(display))
                {
                    int lastPathSeparatorIndex = i;

                    i = firstCharacterIndexInColumn;
                    for (; i < lastPathSeparatorIndex - 1; i += 1)
                    {
                        display = this.characters[i];
                        if (!IsDisplayCharacter(display))
                        {
                            continue;
                        }

                        availableLayoutHeight -= this.rowHeight;
                        if (availableLayoutHeight - this.rowHeight < 0)
                        {
                            return new CharacterRange(
                                i, 
                                lastPathSeparatorIndex - i);
                        }
                    }

                    // There aren't enough characters to display the ellipses, 
                    // so all the characters are available for display.
                    //
                    break;
                }
            }

            return new CharacterRange(-1, -1);
        }

        #endregion // GetEllipsisPathReplacementForColumn

        #region GetFirstCharactersInColumns

        /// <summary>
        /// Returns the index after each '\n', plus 0. These are the starts of the lines that
        /// newlines force into separate columns.
        /// </summary>
        private List<int> GetFirstCharactersInColumns()
        {
            List<int> result = new List<int>();
            result.Add(0);

            for (int i = 0; i < this.characters.Length; ++i)
            {
                if (this.characters[i] == '\n')
                {
                    result.Add(i + 1);
                }
            }

            return result;
        }

        #endregion // GetFirstCharactersInColumns

        #region IndexOfLastLayoutItemInColumn

        /// <summary>
        /// A column's items end where the next column's items start. The last column ends at the
        /// end of the item list.
        /// </summary>
        private int IndexOfLastLayoutItemInColumn(int columnIndex)
        {
            if (columnIndex == this.firstLayoutItemIndicesInColumns.Count - 1)
            {
                return this.characterLayoutItems.Count - 1;
            }

            return this.firstLayoutItemIndicesInColumns[columnIndex + 1] - 1;
        }

        #endregion // IndexOfLastLayoutItemInColumn

        #region IsDisplayCharacter

        /// <summary>
        /// Only carriage returns and line feeds take no cell; every other character uses one row.
        /// </summary>
        private static bool IsDisplayCharacter(char character)
        {
            if (character == '\r' || character == '\n')
            {
                return false;
            }

            return true;
        }

        #endregion // IsDisplayCharacter

        #region IsEllipsisPathSeparator

        private static bool IsEllipsisPathSeparator(char character)
        {
            if (character == ':' || character == '\\')
            {
                return true;
            }

            return false;
        }

        #endregion // IsEllipsisPathSeparator

        #region IsNonWordCharacter

        private static bool IsNonWordCharacter(char character)
        {
            return !IsWordCharacter(character);
        }

        #endregion // IsNonWordCharacter

        #region IsWordCharacter

        private static bool IsWordCharacter(char character)
        {
            if (character == '\t' ||
                character == '\n' ||
                character == ' ')
            {
                return false;
            }

            return true;
        }

        #endregion // IsWordCharacter

        #region LayoutCurrentCharacter

        /// <summary>
        /// Places the current display character after its visibility has been decided. A wrap
        /// begins a new column first. Cutoff characters take no cell but still use their row.
        /// </summary>
        private void LayoutCurrentCharacter()
        {
            // By now the character should already have examined what its
            // display status was in the layout area.  This routine just 
            // configures the next line appropriately if there is going to be 
            // a wrap.
            //
            if (!IsDisplayCharacter(this.currentCharacter))
            {
                return;
            }

            // If the new column cannot begin, layout has been terminated and nothing is placed or
            // advanced.
            if (currentCharacterVisibility ==
                CharacterVisibility.WrappedToNextColumn &&
                !this.BeginNextColumn())
            {
                return;
            }

            try
            {
                if (currentCharacterVisibility == CharacterVisibility.Cutoff)
                {
                    return;
                }

                this.AddCurrentCharacterToLayout();
            }
            finally
            {
                // In a finally block, so that Cutoff and counted-only characters still move the
                // next position down one row.
                this.nextCharacterLocation.Y += this.rowHeight;
            }
        }

        #endregion // LayoutCurrentCharacter

        #region PerformLayout

        /// <summary>
        /// Runs the whole layout, one character at a time, then clamps and aligns the result.
        /// </summary>
        private void PerformLayout()
        {
            // Starting one column to the left lets the first BeginNextColumn land on X = 0. If
            // even that column is refused, nothing is laid out and the size stays empty.
            this.nextCharacterLocation = new PointF(-this.columnWidth, 0);

            if (!this.BeginNextColumn())
            {
                return;
            }

            this.currentCharacterIndex = 0;
            while (!this.terminateLayout &&
                this.currentCharacterIndex < this.characters.Length)
            {
                this.currentCharacter = this.characters[
                    this.currentCharacterIndex];

                // The order matters: processing decides visibility and places the character, then
                // post-processing may begin a new column or move currentCharacterIndex forward
                // before the increment.
                this.ProcessCurrentCharacter();
                this.PostProcessCurrentCharacter();

                ++this.currentCharacterIndex;
            }

            // With clipping, the reported size never exceeds a positive layout dimension. A zero
            // dimension counts as unbounded.
            if (this.IsClippingEnabled)
            {
                if (this.layoutArea.Height > 0)
                {
                    this.overallSize.Height = Math.Min(
                        this.overallSize.Height,
                        this.layoutArea.Height);
                }

                if (this.layoutArea.Width > 0)
                {
                    this.overallSize.Width = Math.Min(
                        this.overallSize.Width,
                        this.layoutArea.Width);
                }
            }

            // This runs last, because it needs the final overall height.
            this.AdjustColumnAlignments();
        }

        #endregion // PerformLayout

        #region PopulateEllipsisPathReplacements

        /// <summary>
        /// Builds the replacement ranges one line at a time, in text order. A zero layout height
        /// means nothing is trimmed.
        /// </summary>
        private void PopulateEllipsisPathReplacements()
        {
            this.ellipsisPathReplacements = new List<CharacterRange>();
            if (layoutArea.Height == 0)
            {
                return;
            }

            List<int> firstCharactersInColumns = 
                this.GetFirstCharactersInColumns();

            for (int i = 0; i < firstCharactersInColumns.Count; ++i)
            {
                int firstCharacterIndex = firstCharactersInColumns[i];
                int lastCharacterIndex;

                if (i == firstCharactersInColumns.Count - 1)
                {
                    lastCharacterIndex = this.characters.Length - 1;
                }
                else
                {
                    // The line ends two before the next line's start, which skips the '\n'. A '\r'
                    // left before it takes no row in GetEllipsisPathReplacementForColumn.
                    lastCharacterIndex = firstCharactersInColumns[i + 1] - 2;
                }

                CharacterRange replacement = 
                    this.GetEllipsisPathReplacementForColumn(
                    firstCharacterIndex, 
                    lastCharacterIndex);

                if (replacement.First != -1)
                {
                    this.ellipsisPathReplacements.Add(replacement);
                }
            }
        }

        #endregion // PopulateEllipsisPathReplacements

        #region PostProcessCurrentCharacter

        /// <summary>
        /// Acts on the current character's visibility once it has been processed, and may skip
        /// characters or begin a new column.
        /// </summary>
        private void PostProcessCurrentCharacter()
        {
            switch (this.currentCharacterVisibility)
            {
                default:
                    return;

                // After a cut character, the rest of its column is dropped. The layout jumps to
                // the column's newline without counting the skipped characters or that newline.
                case CharacterVisibility.Cutoff:
                    this.ProcessNextNewLine();
                    break;

                case CharacterVisibility.ReplacedWithEllipsis:
                    if (this.trimming == StringTrimming.EllipsisPath)
                    {
                        // The whole replaced range collapses into one ellipsis cell. The index is
                        // left on the last replaced character, and PerformLayout's increment then
                        // moves past it.
                        for (;
                            this.currentCharacterIndex < this.characters.Length;
                            ++this.currentCharacterIndex)
                        {
                            CharacterVisibility visibility =
                                this.GetCharacterVisibilityEllipsisPath(
                                this.currentCharacterIndex + 1);

                            if (visibility != CharacterVisibility.ReplacedWithEllipsis)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        this.ProcessNextNewLine();
                    }
                    break;

                case CharacterVisibility.InView:
                    // With wrapping, the next column starts as soon as a row starting at the next
                    // position would lie beyond the layout height.
                    if (this.wrappingEnabled &&
                        DrawUtility.DoesViolateLayoutHeight(
                        this.layoutArea,
                        this.nextCharacterLocation.Y + 1))
                    {
                        this.BeginNextColumn();
                    }
                    break;

                case CharacterVisibility.CutoffButIncludedInCharacterCount:
                    break;
            }
        }

        #endregion // PostProcessCurrentCharacter

        #region PreProcessSpaceCharacter

        /// <summary>
        /// Refines a space's visibility. It drops spaces that would wrap or trail, and lets a space
        /// take the outcome of the word after it. The finally block reruns the method whenever the
        /// visibility changed. The rerun ends because counted-only and ellipsis visibilities return
        /// unchanged.
        /// </summary>
        private void PreProcessSpaceCharacter()
        {
            CharacterVisibility initialVisibility = this.currentCharacterVisibility;
            try
            {
                switch (this.currentCharacterVisibility)
                {
                    default:
                        return;

                    case CharacterVisibility.Cutoff:
                        this.currentCharacterVisibility =
                            CharacterVisibility.CutoffButIncludedInCharacterCount;
                        return;

                    case CharacterVisibility.WrappedToNextColumn:
                        // The space itself is counted but not carried into the new column; the
                        // flag makes the next character wrap instead.
                        this.forceNewColumnForWrapping = true;
                        this.currentCharacterVisibility =
                            CharacterVisibility.CutoffButIncludedInCharacterCount;
                        return;

                    case CharacterVisibility.InView:
                        if (this.ShouldMeasureTrailingSpaces)
                        {
                            return;
                        }

                        // A space at the top of a column is kept, so it still uses a row.
                        if (this.nextCharacterLocation.Y == 0)
                        {
                            return;
                        }

                        // Looks ahead to the next word character. characterTop starts one row
                        // below the space and ends at that character's bottom, so one row is
                        // subtracted to pass its top.
                        int characterIndex = this.currentCharacterIndex;
                        float characterTop = 
                            this.nextCharacterLocation.Y + this.rowHeight;

                        this.AdvanceToNextWordCharacterInColumn(
                            ref characterIndex, 
                            ref characterTop);

                        // The space trails its column, so it is counted but not drawn.
                        if (characterIndex == -1)
                        {
                            this.currentCharacterVisibility =
                                CharacterVisibility.CutoffButIncludedInCharacterCount;

                            return;
                        }

                        // The following word's word index is one higher. If that word would wrap,
                        // be cut or show an ellipsis, the space takes that visibility, and the
                        // rerun in finally then converts it.
                        CharacterVisibility visibility =
                            this.GetCharacterVisibility(
                            characterIndex,
                            this.currentWordIndexInColumn + 1,
                            characterTop - this.rowHeight);

                        if (visibility == CharacterVisibility.InView)
                        {
                            return;
                        }

                        this.currentCharacterVisibility = visibility;
                        return;

                    case CharacterVisibility.ReplacedWithEllipsis:
                    case CharacterVisibility.CutoffButIncludedInCharacterCount:
                        return;
                }
            }
            finally
            {
                if (this.currentCharacterVisibility != initialVisibility)
                {
                    this.PreProcessSpaceCharacter();
                }
            }
        }

        #endregion // PreProcessSpaceCharacter

        #region ProcessCurrentCharacter

        /// <summary>
        /// Updates the word tracking, classifies the character and then places it. Newlines and
        /// carriage returns are handled without taking a cell.
        /// </summary>
        private void ProcessCurrentCharacter()
        {
            // This must come before GetCharacterVisibility, because wrapping and word trimming
            // read the current word index.
            UpdateWordStatus(
                this.currentCharacter,
                ref this.currentWordIndexInColumn,
                ref this.doesNextWordCharacterStartNewWord);

            this.currentCharacterVisibility =
                GetCharacterVisibility(
                this.currentCharacterIndex,
                this.currentWordIndexInColumn,
                this.nextCharacterLocation.Y);

            switch (currentCharacter)
            {
                default:
                    if (currentCharacter == ' ')
                    {
                        this.PreProcessSpaceCharacter();
                    }
                    break;

                // A newline ends the column, counts as fitted and needs no cell.
                case '\n':
                    this.ProcessNewLineCharacter(true);
                    return;

                case '\r':
                    // A carriage return counts as fitted but takes no row.
                    ++this.charactersFittedCount;
                    return;

                // Vertical tab and form feed are placed like ordinary characters, without the
                // space handling.
                case '\v':
                case '\f':
                    break;

                case '\t':
                    return;
            }

            this.LayoutCurrentCharacter();
        }

        #endregion // ProcessCurrentCharacter

        #region ProcessMnemonicCharacters

        /// <summary>
        /// Removes each '&amp;' and records the index of the character that moves into its place.
        /// NoPrefix leaves the text untouched.
        /// </summary>
        private void ProcessMnemonicCharacters()
        {
            if ((this.textFormatFlags & TextFormatFlags.NoPrefix) ==
                TextFormatFlags.NoPrefix)
            {
                return;
            }

            List<char> charactersList = new List<char>(this.characters);

            for (int i = 0; i < charactersList.Count; ++i)
            {
                if (charactersList[i] == '&')
                {
                    charactersList.RemoveAt(i);
                    this.mnemonicCharacterIndices.Add(i);

                    // Stepping back re-examines the character that moved into slot i.
                    i -= 1;
                }
            }

            // Optimize for the common case where the ampersand is not present.
            //
            if (charactersList.Count == this.characters.Length)
            {
                return;
            }

            this.characters = charactersList.ToArray();
        }

        #endregion // ProcessMnemonicCharacters

        #region ProcessNewLineCharacter

        /// <summary>
        /// Ends the current column. The column's width is counted even if it has no cell, so an
        /// empty line still takes a column. The newline is only counted as fitted when it was
        /// reached normally.
        /// </summary>
        private void ProcessNewLineCharacter(bool includeNewLineInCharacterCount)
        {
            this.VerifyCurrentColumnIsIncludedInLayout();

            if (includeNewLineInCharacterCount)
            {
                ++this.charactersFittedCount;
            }

            if (!this.BeginNextColumn())
            {
                this.terminateLayout = true;
            }
        }

        #endregion // ProcessNewLineCharacter

        #region ProcessNextNewLine

        /// <summary>
        /// Skips forward to the next newline and starts a new column there. If there is none, the
        /// index reaches the end of the text and layout finishes.
        /// </summary>
        private void ProcessNextNewLine()
        {
            while (this.currentCharacterIndex < this.characters.Length)
            {
                if (this.characters[this.currentCharacterIndex] == '\n')
                {
                    this.ProcessNewLineCharacter(false);
                    return;
                }

                ++this.currentCharacterIndex;
            }
        }

        #endregion // ProcessNextNewLine

        #region UpdateWordStatus

        /// <summary>
        /// For example, "ab cd" gives index 0 at 'a' and 1 at 'c'. In "a(b", the '(' moves the
        /// index to 1 and 'b' stays in that word. The condition is read as (starts new word and is
        /// word character) or forces new word.
        /// </summary>
        private static void UpdateWordStatus(
            char character,
            ref int wordIndexInColumn,
            ref bool doesNextWordCharacterStartNewWord)
        {
            if (doesNextWordCharacterStartNewWord && 
                IsWordCharacter(character) || 
                DoesCharacterForceNewWord(character))
            {
                ++wordIndexInColumn;
            }

            doesNextWordCharacterStartNewWord = 
                DoesNextWordCharacterStartNewWord(character);
        }

        #endregion // UpdateWordStatus

        #region VerifyCurrentColumnIsIncludedInLayout

        /// <summary>
        /// Adds the current column's width to the overall size and to the column count, once per
        /// column, and makes the height at least one row. For "ab\n", the second column is begun
        /// but never used, so the count is 1.
        /// </summary>
        private void VerifyCurrentColumnIsIncludedInLayout()
        {
            if (this.currentColumnHasBeenAddedToOverallArea)
            {
                return;
            }

            this.currentColumnHasBeenAddedToOverallArea = true;
            ++this.columnCount;

            this.overallSize.Width += this.columnWidth;
            this.overallSize.Height = Math.Max(
                this.rowHeight, 
                this.overallSize.Height);
        }

        #endregion // VerifyCurrentColumnIsIncludedInLayout

        #endregion // Private Methods

        #region Public Methods

        #region DrawString

        /// <summary>
        /// Renders the specified string and formatting into the 
        /// specified graphics object.
        /// </summary>
        /// <param name="parameters"></param>
        /// <exception cref="ArgumentNullException">
        /// When parameters is null.
        /// </exception>
        public static void DrawString(ref DrawStringParameters parameters)
        {
            // Empty text draws nothing and builds no renderer.
            if (string.IsNullOrEmpty(parameters.Text))
            {
                return;
            }

            // Construction performs the whole layout; the using block disposes the cloned
            // per-character format afterwards.
            using (VerticalFlowTextRenderer renderer = 
                new VerticalFlowTextRenderer(
                ref parameters, 
                LayoutReason.Draw))
            {
                Region originalClip = null;
                try
                {
                    PointF textOrigin = AdjustTextOrigin(
                        renderer.overallSize,
                        parameters.LayoutBounds,
                        parameters.FormatResolved.Alignment,
                        parameters.FormatResolved.LineAlignment);

                    // The clip is narrowed to the text block only when there is a layout size and
                    // clipping is on. The previous clip is kept so that finally can restore it
                    // even if drawing throws.
                    if (!parameters.LayoutSize.IsEmpty && 
                        renderer.IsClippingEnabled)
                    {
                        originalClip = parameters.Graphics.Clip;
                        parameters.Graphics.SetClip(
                            new RectangleF(textOrigin, renderer.overallSize),
                            CombineMode.Intersect);
                    }

                    // Each cell is drawn separately at the block origin plus its layout offset, in
                    // a rectangle of one column by one row.
                    foreach (CharacterLayoutItem layoutItem in 
                        renderer.characterLayoutItems)
                    {
                        CharacterLayoutItem currentItem = layoutItem;
                        RectangleF characterBounds = new RectangleF(
                            textOrigin.X + currentItem.Location.X,
                            textOrigin.Y + currentItem.Location.Y,
                            renderer.columnWidth,
                            renderer.rowHeight);

                        string characterString;
                        if (currentItem.ReplaceWithEllipsis)
                        {
                            characterString = EllipsisCharacter.ToString();
                        }
                        else
                        {
                            characterString = 
                                renderer.characters[currentItem.Index].ToString();

                            // The removed '&' is put back in front of the character, so the
                            // single-character draw call receives the mnemonic marker.
                            if (renderer.mnemonicCharacterIndices.Contains(
                                currentItem.Index))
                            {
                                characterString = '&' + characterString;
                            }
                        }

                        if (renderer.useGDIPlus)
                        {
                            parameters.Graphics.DrawString(
                                characterString,
                                parameters.Font,
                                parameters.Brush,
                                characterBounds,
                                renderer.formatForIndividualCharacters);
                        }
                        else
                        {
                            // TextRenderer needs integer bounds and a color, so the rectangle is
                            // rounded and the brush color is passed.
                            TextRenderer.DrawText(
                                parameters.Graphics,
                                characterString,
                                parameters.Font,
                                Rectangle.Round(characterBounds),
                                parameters.Brush.Color,
                                renderer.TextFormatFlagsForIndividualCharacters);
                        }
                    }
                }
                finally
                {
                    if (originalClip != null)
                    {
                        parameters.Graphics.Clip = originalClip;
                        originalClip.Dispose();
                    }
                }
            }
        }

        #endregion // DrawString

        #region MeasureString

        /// <summary>
        /// Measures the specified string and formatting and returns the
        /// size of the string if it had been displayed using the formatting
        /// passed in.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="trackCharactersFitted"> When true tracks the 
        /// characters that would fit using the formatting passed in and
        /// returns that information in the charactersFitted and linesFilled
        /// out parameters.  When false, the supplied out parameters are 
        /// set to zero.</param>
        /// <param name="charactersFitted">Out parameter filled with 
        /// the number of characters that would have been displayed if the
        /// string had been displayed using the formatting passed in.</param>
        /// <param name="linesFilled"> Out parameter filled with the number 
        /// of lines that would have been filled if the string had been 
        /// displayed using the formatting passed in.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">
        /// When parameters is null.
        /// </exception>
        public static SizeF MeasureString(
            ref DrawStringParameters parameters,
            bool trackCharactersFitted,
            out int charactersFitted,
            out int linesFilled)
        {
            // The out values are zero unless tracking is requested and the text is not empty.
            charactersFitted = 0;
            linesFilled = 0;

            if (string.IsNullOrEmpty(parameters.Text))
            {
                return SizeF.Empty;
            }

            LayoutReason layoutReason = 
                trackCharactersFitted ? 
                LayoutReason.MeasureTrackCharactersFitted : 
                LayoutReason.Measure;

            using (VerticalFlowTextRenderer renderer =
                new VerticalFlowTextRenderer(
                ref parameters,
                layoutReason))
            {
                if (trackCharactersFitted)
                {
                    // The fitted count is in original-text positions, and linesFilled is the
                    // number of columns that contributed width.
                    charactersFitted = renderer.charactersFittedCount;
                    linesFilled = renderer.columnCount;
                }

                return renderer.overallSize;
            }
        }

        #endregion // MeasureString

        #endregion // Public Methods

        #endregion Methods

        #region Properties

        #region Private Properties

        #region CanDisplayPartialColumns

        /// <summary>
        /// TextBoxControl forbids a column that would be cut by the layout width.
        /// </summary>
        private bool CanDisplayPartialColumns
        {
            get
            {
                return (this.textFormatFlags &
                    TextFormatFlags.TextBoxControl) != TextFormatFlags.TextBoxControl;
            }
        }

        #endregion // CanDisplayPartialColumns

        #region EllipsisPathReplacements

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<CharacterRange> EllipsisPathReplacements
        {
            // Populated on first access, which happens only from EllipsisPath code paths.
            get
            {
                // Lazy since it is relatively expensive and only used for 
                // EllipsisPath trimming.
                //
                if (this.ellipsisPathReplacements == null)
                {
                    this.PopulateEllipsisPathReplacements();
                }

                return this.ellipsisPathReplacements;
            }
        }

        #endregion // EllipsisPathReplacements

        #region IsClippingEnabled

        /// <summary>
        /// Clipping is on unless NoClipping is set. It affects visibility decisions, clamping of
        /// the size and the clip region used when drawing.
        /// </summary>
        private bool IsClippingEnabled
        {
            get
            {
                return (this.textFormatFlags &
                    TextFormatFlags.NoClipping) != TextFormatFlags.NoClipping;
            }
        }

        #endregion // IsClippingEnabled

        #region IsMeasuring

        private bool IsMeasuring
        {
            get
            {
                switch (this.layoutReason)
                {
                    case LayoutReason.Measure:
                    case LayoutReason.MeasureTrackCharactersFitted:
                        return true;

                    default:
                        return false;
                }
            }
        }

        #endregion // IsMeasuring

        #region ShouldCountCompletelyClippedCharacters

        /// <summary>
        /// Only a fitted-count measurement without trimming keeps counting characters that lie
        /// wholly outside the area, and keeps beginning columns past the width.
        /// </summary>
        private bool ShouldCountCompletelyClippedCharacters
        {
            get
            {
                return this.trimming == StringTrimming.None &&
                    this.layoutReason ==
                    LayoutReason.MeasureTrackCharactersFitted;
            }
        }

        #endregion ShouldCountCompletelyClippedCharacters

        #region ShouldMeasureTrailingSpaces

        /// <summary>
        /// Spaces that trail a column keep their row only while measuring with
        /// MeasureTrailingSpaces. When drawing, such spaces never take a row.
        /// </summary>
        private bool ShouldMeasureTrailingSpaces
        {
            get
            {
                return this.IsMeasuring &&
                    ((this.formatFlags & StringFormatFlags.MeasureTrailingSpaces) ==
                    StringFormatFlags.MeasureTrailingSpaces);
            }
        }

        #endregion // ShouldMeasureTrailingSpaces

        #region TextFormatFlagsForIndividualCharacters

        /// <summary>
        /// Each character is drawn horizontally centered in its own cell, without padding, and
        /// keeps the caller's clip and translation, which DrawString relies on for the clip region
        /// and the text origin.
        /// </summary>
        private TextFormatFlags TextFormatFlagsForIndividualCharacters
        {
            get
            {
                TextFormatFlags flags = this.textFormatFlags;
                flags &= ~TextFormatFlags.Left;
                flags &= ~TextFormatFlags.Right;

                return flags |
                    TextFormatFlags.HorizontalCenter |
                    TextFormatFlags.NoPadding |
                    TextFormatFlags.PreserveGraphicsClipping |
                    TextFormatFlags.PreserveGraphicsTranslateTransform;
            }
        }

        #endregion // TextFormatFlagsForIndividualCharacters

        #endregion // Private Properties

        #endregion Properties
    }
}
