using System.Collections.Generic;
using System.Globalization;

namespace Infragistics.Documents.Excel
{
    /// <summary>
    /// A workbook: its worksheets and the culture its values are shown in.
    /// </summary>
    public class Workbook
    {
        private readonly List<Worksheet> _worksheets = new List<Worksheet>();

        public List<Worksheet> Worksheets
        {
            get { return _worksheets; }
        }

        /// <summary>
        /// The culture of the workbook; null for the current culture.
        /// </summary>
        public CultureInfo Culture { get; set; }

        public CultureInfo CultureResolved
        {
            get { return this.Culture ?? CultureInfo.CurrentCulture; }
        }

        public Worksheet AddWorksheet(string name)
        {
            Worksheet worksheet = new Worksheet(this, name);
            _worksheets.Add(worksheet);
            return worksheet;
        }
    }
}
