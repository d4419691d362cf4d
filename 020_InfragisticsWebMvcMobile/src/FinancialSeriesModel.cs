/*
 * Abstract option model shared by financial indicators and overlays. It holds a negative brush, x
 * and y axis strings, and five member paths naming the open, high, low, close and volume
 * properties of each data item. All of them are strings kept under camel-cased keys through
 * GetString and SetString, so null can be assigned. The FinancialSeries builder fills the member
 * paths either from lambdas or from plain strings.
 */
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc.Mobile 
{
    public abstract class FinancialSeriesModel : SeriesModel
    {
        public string NegativeBrush
        {
            get
            {
                return GetString("negativeBrush");
            }
            set
            {
                SetString("negativeBrush", value);
            }
        }
        public string XAxis
        {
            get
            {
                return GetString("xAxis");
            }
            set
            {
                SetString("xAxis", value);
            }
        }
        public string YAxis
        {
            get
            {
                return GetString("yAxis");
            }
            set
            {
                SetString("yAxis", value);
            }
        }
        /// <summary>
        /// Set by FinancialSeries from a lambda's property name or from a raw string; for example,
        /// OpenMemberPath(x =&gt; x.Open) stores "Open" here.
        /// </summary>
        public string OpenMemberPath
        {
            get
            {
                return GetString("openMemberPath");
            }
            set
            {
                SetString("openMemberPath", value);
            }
        }
        public string HighMemberPath
        {
            get
            {
                return GetString("highMemberPath");
            }
            set
            {
                SetString("highMemberPath", value);
            }
        }
        public string LowMemberPath
        {
            get
            {
                return GetString("lowMemberPath");
            }
            set
            {
                SetString("lowMemberPath", value);
            }
        }
        public string CloseMemberPath
        {
            get
            {
                return GetString("closeMemberPath");
            }
            set
            {
                SetString("closeMemberPath", value);
            }
        }
        public string VolumeMemberPath
        {
            get
            {
                return GetString("volumeMemberPath");
            }
            set
            {
                SetString("volumeMemberPath", value);
            }
        }
    }
}
