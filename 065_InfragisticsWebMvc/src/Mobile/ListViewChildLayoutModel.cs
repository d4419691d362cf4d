using System.Collections.Generic;
using System.Text;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Represents a list view child layout model
    /// </summary>
    public class ListViewChildLayoutModel : ListViewModel, IListViewChildLayoutModel
    {
        /// <summary>
        /// Gets/sets the data key associated with the layout
        /// </summary>
        /// <remarks>
        /// The key is used by the filtering and grouping features to determine context and match fields or apply groups against.
        /// </remarks>
        public string Key 
        {
            get
            {
                return this.GetString("key");
            }
            set
            {
                this.SetString("key", value);
            }
        }

        protected override string JsonFromModelStore(IDictionary<string, object> store)
        {
            // A layout without a key produces no JSON, because the key is what ties its data to
            // the parent row.
            if( string.IsNullOrEmpty( this.Key ) )
            {
                return null;
            }
			
			// The odata option is cleared before serializing, so a child layout never emits its
			// own odata setting.
			this.SetBool("odata", null);
			return base.JsonFromModelStore(store);
        }

    }
}
