/*
 * Holds the names of the data columns that supply a series' X, Y and Z values, on top of the
 * shared appearance settings from its base class. Each name is stored exactly as given, and
 * nothing here checks that the column exists or is numeric, so code reading these properties must
 * cope with null or unknown names.
 */
using System.ComponentModel;
using System.Drawing.Design;

using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;
using System.Windows.Forms;

namespace Infragistics.UltraChart.Data.Series
{
    public class XYZSeriesDataAppearance : SeriesDataAppearance
    {
        #region Private Variables

        /// <summary>
        /// Each column name starts as null and is independent of the other two.
        /// </summary>
        private string _ValueXColumn = null;
        private string _ValueYColumn = null;
        private string _ValueZColumn = null;

        #endregion Private Variables

        #region Constructor

        /// <summary>
        /// Gives a parameterless constructor by passing a null chart component to the base.
        /// </summary>
        public XYZSeriesDataAppearance() : this(null) { }

        public XYZSeriesDataAppearance(IChartComponent chartComponent)
            : base(chartComponent)
        {

        }

        #endregion Constructor

        #region PropertyDescriptors

        /// <summary>
        /// The editor is named by a type string, so it is resolved only when a designer shows the
        /// property; the setter still accepts any string.
        /// </summary>
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v18.2.Design, Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string ValueXColumn
        {
            get { return this._ValueXColumn; }
            set
            {
                this._ValueXColumn = value;
            }
        }

        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v18.2.Design, Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string ValueYColumn
        {
            get { return this._ValueYColumn; }
            set
            {
                this._ValueYColumn = value;
            }
        }

        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesNumericDataColumnEditor, Fensarix.Win.UltraChart.v18.2.Design, Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string ValueZColumn
        {
            get { return this._ValueZColumn; }
            set
            {
                this._ValueZColumn = value;
            }
        }

        #endregion PropertyDescriptors

    }
}
