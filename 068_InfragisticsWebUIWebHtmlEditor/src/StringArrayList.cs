using System;
using System.Collections;
using System.Text;

namespace Infragistics.WebUI.WebHtmlEditor 
{
	/// <summary>
	/// Allows returning string list of items along with standard ArrayList functionality.
	/// </summary>
	public class StringArrayList : ArrayList
	{
		// Modified flag to track whether the list was modified.
		internal bool Modified = false;

		/// <summary>
		/// Empty constructor.
		/// </summary>
		public StringArrayList()
		{
		}

		/// <summary>
		/// Constructor with the initial value set to the character delimited list provided.
		/// </summary>
		public StringArrayList(string list)
		{
			// Assigning List runs Clear and Add, so an instance built from a non-empty string, or
			// even from an empty one, starts with Modified already true.
			this.List = list;
		}

		/// <summary>
		/// Appends String value to the end of the list.
		/// </summary>
		/// <param name="value">String to add to the list.</param>
		public int Add(string value)
		{
			// Every mutating path sets Modified, but nothing here resets it; the owner must clear
			// the flag after saving.
			Modified = true;
			return base.Add(value);
		}

		/// <summary>
		/// Inserts String value at the specified index.
		/// </summary>
		/// <param name="index">Position at which to insert the specified value.</param>
		/// <param name="value">The String value to insert.</param>
		public void Insert(int index, string value)
		{
			Modified = true;
			base.Insert(index, value);
		}

		/// <summary>
		/// Gets/Sets the list of items as a comma-delimited string (ie: Item1,Item2,Item3).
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
				
				foreach(Object o in this)
				{
					// The separator goes in before each item after the first, so null items still
					// take a slot: [a, null, b] gives "a,,b".
					if(sb.Length > 0) sb.Append(','); 
					
					// Items are not escaped, so an item that contains a comma splits into two
					// items when the text is read back.
					if(o != null) sb.Append(o.ToString());
				}

				return sb.ToString();
			}
			set
			{
				try
				{
					// Clear runs before the empty check, so assigning null or "" empties the list
					// and still marks it modified.
					Clear();

					if(null == value || value.Length == 0)
						return;

					// Empty segments are kept: "a,,b" yields three items, the middle one an empty
					// string.
					string [] items = value.Split(',');

					// Any exception during the rebuild is swallowed, which can leave the list only
					// partly filled.
					foreach(string item in items)
						Add(item);
				}
				catch(Exception)
				{
				}
			}
		}

		#region ArrayList Overrides

		/// <summary>
		/// Appends an object to the end of the ArrayList.
		/// </summary>
		/// <param name="item">The item to append to the ArrayList.</param>
		/// <returns>The index at which the value has been added.</returns>
		public override int Add(Object item)
		{
			Modified = true;
			return base.Add (item);
		}

		/// <summary>
		/// Adds a number of objects to the end of the ArrayList.
		/// </summary>
		/// <param name="c">An item implementing the ICollection interface, whose items are to be added to the ArrayList.</param>
		public override void AddRange(ICollection c)
		{
			Modified = true;
			base.AddRange (c);
		}

		/// <summary>
		/// Inserts an element into the ArrayList at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which the item should be inserted.</param>
		/// <param name="item">The Object to insert.</param>
		public override void Insert(int index, Object item)
		{
			Modified = true;
			base.Insert (index, item);
		}

		/// <summary>
		/// Inserts the elements of a collection into the ArrayList at the specified index.
		/// </summary>
		/// <param name="index">The index at which to insert the first element of thecollection.</param>
		/// <param name="c">The ICollection whose elements should be inserted into theArrayList. The collection itself cannot be null, but it can containelements that are null.</param>
		public override void InsertRange(int index, ICollection c)
		{
			Modified = true;
			base.InsertRange (index, c);
		}

		/// <summary>
		/// Removes all elements from the ArrayList.
		/// </summary>
		public override void Clear()
		{
			Modified = true;
			base.Clear ();
		}

		/// <summary>
		/// Removes the element at the specified index of the ArrayList.
		/// </summary>
		/// <param name="index">The zero-based index of the element to remove.</param>
		public override void RemoveAt(int index)
		{
			Modified = true;
			base.RemoveAt(index);
		}

		/// <summary>
		/// Removes the first occurrence of a specific object from the ArrayList.
		/// </summary>
		/// <param name="obj">The Object to remove from the ArrayList. </param>
		/// <exception cref="T:System.SystemException">The value is null (Nothing in Visual Basic.)</exception>
		public override void Remove(Object obj)
		{
			Modified = true;
			base.Remove (obj);
		}

		/// <summary>
		/// Removes a range of elements from the ArrayList.
		/// </summary>
		/// <param name="index">The zero-based starting index of the range of elements toremove.</param>
		/// <param name="count">The number of elements to remove. </param>
		public override void RemoveRange(int index, int count)
		{
			Modified = true;
			base.RemoveRange (index, count);
		}

		/// <summary>
		/// Copies the elements of a collection over a range of elements in the ArrayList.
		/// </summary>
		/// <param name="index">The zero-based ArrayList index at which to start copyingthe elements of c. </param>
		/// <param name="c">The ICollection whose elements should be inserted into theArrayList. The collection itself cannot be null, but it can containelements that are null.</param>
		public override void SetRange(int index, ICollection c)
		{
			Modified = true;
			base.SetRange (index, c);
		}
		#endregion

	}
}
