namespace Infragistics.Web.Mvc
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

        /// <summary>
        /// The grid column the expression filters (the grid and combo data actions read its data
        /// type); not written into the expression's options.
        /// </summary>
        public GridColumn Column { get; set; }
    }
}
