/*
 * Converts editor sizes and flags into the Word writer's terms. A pixel size becomes points, with
 * width and height converted separately through DrawUtility using a horizontal or vertical flag,
 * and then into the given writer's unit. DefaultableBoolean maps True to true, and both False and
 * Default to false.
 */
using Infragistics.Documents.Word;
using System.Drawing;

namespace Infragistics.Win.UltraWinFormattedText.WordWriter;

public static class Utilities
{

    #region Methods

    #region Internal

    internal static bool DefaultableBooleanToBool(DefaultableBoolean boolean)
    {
        bool result = false;
        if (boolean == DefaultableBoolean.True)
            result = true;
        return result;
    }

    internal static SizeF PixelsToPoints(SizeF sizeInPixels)
    {
        return new SizeF(DrawUtility.PixelsToPoints(sizeInPixels.Width, true), DrawUtility.PixelsToPoints(sizeInPixels.Height, false));
    }

    internal static SizeF PixelsToWordUnits(Size sizeInPixels, WordDocumentWriter wordDocumentWriter)
    {
        SizeF finalSize = PixelsToPoints((SizeF)sizeInPixels);

        finalSize.Width = WordDocumentWriter.ConvertUnits(finalSize.Width, UnitOfMeasurement.Point, wordDocumentWriter.Unit);
        finalSize.Height = WordDocumentWriter.ConvertUnits(finalSize.Height, UnitOfMeasurement.Point, wordDocumentWriter.Unit);

        return finalSize;
    }

    #endregion // Internal

    #endregion // Methods
}
