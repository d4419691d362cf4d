/*
 * Adds a ParenLogic grouping setting to the shared FilterExpression for ListView filters.
 */
using System.Linq.Expressions;

namespace Infragistics.Web.Mvc.Mobile
{
    public class ListViewFilterExpression : FilterExpression
    {
        public ParenLogic Paren { get; set; }
    }
}
