namespace Infragistics.Web.Mvc.Mobile
{
	//What the HTML looks like:
	//<li data-ig-filterexpressions="[{key: 'Name', logic: 'input == value'}, {key: 'Name2', logic: 'input != value'}]">...
    public class FilterExpression : DataExpression
    {
        public string Expr
        {
            get { return GetString("expr"); }
            set { SetString("expr", value); }
        }

        public string Condition
        {
            get { return GetString("condition"); }
            set { SetString("condition", value); }
        }
    }
}
