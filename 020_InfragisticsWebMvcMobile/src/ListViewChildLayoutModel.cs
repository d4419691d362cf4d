using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web;

namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// A class representing a child model in igListView.
	/// </summary>
	public class ListViewChildLayoutModel : ListViewModel, IListViewChildLayoutModel
	{
        ///<summary>
        /// Gets or sets the key of the child layout.
        ///</summary>
        public string Key { get { return GetString("key"); } set { SetString("key", value); } }

        ///<summary>
        /// Returns the JSON for the child layout, or null when no key is set.
        ///</summary>
        protected override string JsonFromModelStore(IDictionary<string, object> store)
        {
          // A null or empty key makes this return null, so a child layout without a key emits no
          // JSON at all.
          if (string.IsNullOrEmpty(this.Key))
          {
            return null;
          }

          // child layout does not accept odata option
          this.SetBool("odata", null);

          // The odata option is cleared from the store before the base serializes it, so it never
          // appears in a child layout's JSON.
          return base.JsonFromModelStore(store);
        }
	}
}
