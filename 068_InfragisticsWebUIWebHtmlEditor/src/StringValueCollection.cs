using System;
namespace Infragistics.WebUI.WebHtmlEditor 
{
using System.Collections;
using System.Collections.Specialized;
using System.Text;

	/// <summary>
	/// Allows returning string list of items along with standard ArrayList functionality.
	/// </summary>
	public class StringValueCollection : NameValueCollection
	{
		// Modified flag to track whether the list was modified.
		internal bool Modified = false;

		/// <summary>
		/// Empty constructor.
		/// </summary>
		public StringValueCollection()
		{
		}

		/// <summary>
		/// Constructor with the initial value set to the character delimited list provided.
		/// </summary>
		public StringValueCollection(string list)
		{
			// The setter calls value.Split, so a null argument throws, but the exception is
			// swallowed and the collection is left empty.
			this.List = list;
		}

		/// <summary>
		/// Gets/Sets the list of items as an ampersand-delimited string of name=value pairs (ie: Key1=Value1&amp;Key2=Value2).
		/// </summary>
		/// <remarks>
		/// <p class="body">Use <b>List</b> to quickly add many items to the collection.</p>
		/// <p class="body">Use <b>Clear</b> to clear all items from the collection.</p>
		/// </remarks>
		public string List
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				String [] keys = this.AllKeys;

				try
				{
					foreach(String key in keys)
					{
						// The test is Length > 1 rather than 0, so after a first entry that is
						// only a bare "=" (empty key and empty value), no '&' separates it from
						// the next entry.
						if(sb.Length > 1)
							sb.Append('&'); 

						// A key with several values is written once, with the values joined by
						// commas: a=1 and a=2 give "a=1,2".
						sb.Append(key).Append('=').Append(this[key]);
					}
				}
				catch(Exception)
				{
				}

				return sb.ToString();
			}
			set
			{
				try
				{
					// The base Clear is called directly, so clearing alone does not set Modified;
					// only the Add calls that follow do.
					base.Clear();

					string [] items = value.Split('&');

					foreach(string row in items)
					{
						// Only rows with exactly one '=' are kept; "k=v=w" or a bare "k" is
						// dropped silently.
						string [] kvp = row.Split('=');

						// Add, not Set, is used, so a repeated key keeps all its values instead of
						// replacing them.
						if (kvp.Length == 2)
							Add(kvp[0], kvp[1]);
					}
				}
				catch(Exception)
				{
				}
			}
		}

		#region NameValueCollection Overrides
		/// <summary>
		/// Adds an entry with the specified key and value into the <see cref="System.Collections.Specialized.NameValueCollection"></see>.
		/// </summary>
		/// <param name="name">The <see cref="System.String"></see> key of the entry to add. The key can be nulL.</param>
		/// <param name="value">The <see cref="System.String"></see> value of the entry to add. The value can be null.</param>
		public override void Add(string name, string value)
		{
			Modified = true;
			base.Add (name, value);
		}

		/// <summary>
		/// Sets the value of an entry in the <see cref="System.Collections.Specialized.NameValueCollection"></see> instance.
		/// </summary>
		/// <param name="name">The <see cref="System.String"></see> key of the entry to add the new value to. The key can be null.</param>
		/// <param name="value">The <see cref="System.String"></see> value for the entry to add. This value can be null.</param>
		public override void Set(string name, string value)
		{
			Modified = true;
			base.Set (name, value);
		}

		/// <summary>
		/// Removes the entries with the specified key and <see cref="System.String"></see> value from the instance of <see cref="System.Collections.Specialized.NameValueCollection"></see>. 
		/// </summary>
		/// <param name="name">The <see cref="System.String"></see> key of the entry with the value to remove. The key can be null.</param>
		public override void Remove(string name)
		{
			Modified = true;
			base.Remove (name);
		}
		#endregion

	}
}
