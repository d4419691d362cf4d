using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Grid.ColumnMoving
{
	/// <summary>
	/// Provides properties to configure the globalization and error messages of ColumnMoving.
	/// </summary>
	public class ColumnMovingLocale : ModelBase
	{
        /// <summary>
        /// Specifies the text for the "descending move" button of the move dialog.
        /// </summary>
        public string MovingDialogCaptionButtonDesc { get { return GetString( "movingDialogCaptionButtonDesc" ); } set { SetString( "movingDialogCaptionButtonDesc", value ); } }

        /// <summary>
        /// Specifies the text for the "ascending move" button of the move dialog.
        /// </summary>
        public string MovingDialogCaptionButtonAsc { get { return GetString( "movingDialogCaptionButtonAsc" ); } set { SetString( "movingDialogCaptionButtonAsc", value ); } }

        /// <summary>
        /// Specifies the move dialog caption text.
        /// </summary>
        public string MovingDialogCaptionText { get { return GetString( "movingDialogCaptionText" ); } set { SetString( "movingDialogCaptionText", value ); } }

        /// <summary>
        /// Specifies the text that shows while a column is moved in the grid.
        /// </summary>
        public string MovingDialogDisplayText { get { return GetString( "movingDialogDisplayText" ); } set { SetString( "movingDialogDisplayText", value ); } }

        /// <summary>
        /// Specifies the text that shows as a tooltip while moving a column.
        /// </summary>
        public string MovingDialogDropTooltipText { get { return GetString( "movingDialogDropTooltipText" ); } set { SetString( "movingDialogDropTooltipText", value ); } }

        /// <summary>
        /// Specifies the text that shows in the menu move left column command.
        /// </summary>
        public string DropDownMoveLeftText { get { return GetString( "dropDownMoveLeftText" ); } set { SetString( "dropDownMoveLeftText", value ); } }

        /// <summary>
        /// Specifies the text that shows in the menu move right column command.
        /// </summary>
        public string DropDownMoveRightText { get { return GetString( "dropDownMoveRightText" ); } set { SetString( "dropDownMoveRightText", value ); } }

        /// <summary>
        /// Specifies the text that shows in the menu move to beginning column command.
        /// </summary>
        public string DropDownMoveFirstText { get { return GetString( "dropDownMoveFirstText" ); } set { SetString( "dropDownMoveFirstText", value ); } }

        /// <summary>
        /// Specifies the text that shows in the menu move to end column command.
        /// </summary>
        public string DropDownMoveLastText { get { return GetString( "dropDownMoveLastText" ); } set { SetString( "dropDownMoveLastText", value ); } }

        /// <summary>
        /// Specifies the text that shows in the column moving tooltip.
        /// </summary>
        public string MovingToolTipMove { get { return GetString( "movingToolTipMove" ); } set { SetString( "movingToolTipMove", value ); } }

        /// <summary>
        /// Specifies the text that shows in the feature chooser for the column moving.
        /// </summary>
        public string FeatureChooserSubmenuText { get { return GetString( "featureChooserSubmenuText" ); } set { SetString( "featureChooserSubmenuText", value ); } }
	}

    /// <summary>
    /// A fluent interface class for creating a <see cref="ColumnMovingLocale"/>.
    /// </summary>
    public class ColumnMovingLocaleBuilder<T>
    {
        /// <summary>
        /// Each builder owns exactly one column moving locale, created together with the builder.
        /// Every fluent call below writes into this same object.
        /// </summary>
        private ColumnMovingLocale locale = new ColumnMovingLocale();

        /// <summary>
        /// Gets the <see cref="ColumnMovingLocale"/> object being built.
        /// </summary>
        public ColumnMovingLocale Locale
        {
            // This returns the live instance held by the builder, not a copy. Values set through
            // the builder after this read still show up in it.
            get { return locale; }
        }

        /// <summary>
        /// Specifies the text for the "descending move" button of the move dialog.
        /// </summary>
        public ColumnMovingLocaleBuilder<T> MovingDialogCaptionButtonDesc( string movingDialogCaptionButtonDesc )
        {
          locale.MovingDialogCaptionButtonDesc = movingDialogCaptionButtonDesc;
          // Returning the builder allows chained calls. Each setter in this class writes one
          // property and leaves all the others untouched.
          return this;
        }


        /// <summary>
        /// Specifies the text for the "ascending move" button of the move dialog.
        /// </summary>
        public ColumnMovingLocaleBuilder<T> MovingDialogCaptionButtonAsc( string movingDialogCaptionButtonAsc )
        {
          // The ascending and descending button texts are separate keys. Setting one does not
          // change the other.
          locale.MovingDialogCaptionButtonAsc = movingDialogCaptionButtonAsc;
          return this;
        }


        /// <summary>
        /// Specifies the move dialog caption text.
        /// </summary>
        public ColumnMovingLocaleBuilder<T> MovingDialogCaptionText( string movingDialogCaptionText )
        {
          locale.MovingDialogCaptionText = movingDialogCaptionText;
          return this;
        }


        /// <summary>
        /// Specifies the text that shows while a column is moved in the grid.
        /// </summary>
        public ColumnMovingLocaleBuilder<T> MovingDialogDisplayText( string movingDialogDisplayText )
        {
          locale.MovingDialogDisplayText = movingDialogDisplayText;
          return this;
        }


        /// <summary>
        /// Specifies the text that shows as a tooltip while moving a column.
        /// </summary>
        public ColumnMovingLocaleBuilder<T> MovingDialogDropTooltipText( string movingDialogDropTooltipText )
        {
          // MovingDialogDropTooltipText and MovingToolTipMove are separate properties with
          // separate keys. Setting one leaves the other as it was.
          locale.MovingDialogDropTooltipText = movingDialogDropTooltipText;
          return this;
        }


        /// <summary>
        /// Specifies the text that shows in the menu move left column command.
        /// </summary>
        public ColumnMovingLocaleBuilder<T> DropDownMoveLeftText( string dropDownMoveLeftText )
        {
          // The left, right, first and last menu texts each have their own key, and each one has
          // to be set individually.
          locale.DropDownMoveLeftText = dropDownMoveLeftText;
          return this;
        }


        /// <summary>
        /// Specifies the text that shows in the menu move right column command.
        /// </summary>
        public ColumnMovingLocaleBuilder<T> DropDownMoveRightText( string dropDownMoveRightText )
        {
          locale.DropDownMoveRightText = dropDownMoveRightText;
          return this;
        }


        /// <summary>
        /// Specifies the text that shows in the menu move to beginning column command.
        /// </summary>
        public ColumnMovingLocaleBuilder<T> DropDownMoveFirstText( string dropDownMoveFirstText )
        {
          locale.DropDownMoveFirstText = dropDownMoveFirstText;
          return this;
        }


        /// <summary>
        /// Specifies the text that shows in the menu move to end column command.
        /// </summary>
        public ColumnMovingLocaleBuilder<T> DropDownMoveLastText( string dropDownMoveLastText )
        {
          locale.DropDownMoveLastText = dropDownMoveLastText;
          return this;
        }


        /// <summary>
        /// Specifies the text that shows in the column moving tooltip.
        /// </summary>
        public ColumnMovingLocaleBuilder<T> MovingToolTipMove( string movingToolTipMove )
        {
          locale.MovingToolTipMove = movingToolTipMove;
          return this;
        }


        /// <summary>
        /// Specifies the text that shows in the feature chooser for the column moving.
        /// </summary>
        public ColumnMovingLocaleBuilder<T> FeatureChooserSubmenuText( string featureChooserSubmenuText )
        {
          locale.FeatureChooserSubmenuText = featureChooserSubmenuText;
          return this;
        }

    }
}
