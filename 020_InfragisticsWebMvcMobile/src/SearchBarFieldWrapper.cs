/*
 * Wraps one SearchBarField created together with the wrapper. Each setter writes into that field
 * and returns the wrapper. SearchField exposes the same instance, so edits made after a builder
 * has added it to its list remain visible there.
 */
namespace Infragistics.Web.Mvc.Mobile
{ 
	public class SearchBarFieldWrapper
    {
		public SearchBarFieldWrapper( )
		{}

		public SearchBarField SearchField
		{ 
			get
			{
				return f; 
			}
		}

		public SearchBarFieldWrapper FieldName(string fieldName)
        {
            f.FieldName = fieldName;
            return this;
        }

		public SearchBarFieldWrapper FilterCondition(string filterCondition)
        {
            f.FilterCondition = filterCondition;
            return this;
        }

		public SearchBarFieldWrapper Text(string text)
        {
            f.Text = text;
            return this;
        }

		private SearchBarField f = new SearchBarField();
    }
}
