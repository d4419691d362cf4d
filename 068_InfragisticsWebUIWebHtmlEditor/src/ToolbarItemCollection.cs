using System;
using System.Collections;

namespace Infragistics.WebUI.WebHtmlEditor
{
	/// <summary>
	/// The items of a <see cref="Toolbar"/>. Public mutators go through the toolbar, which records
	/// the change in its view state and calls back into the Internal methods to change the list
	/// itself (as <see cref="HtmlBoxMenuItemCollection"/> does for a menu).
	/// </summary>
	public class ToolbarItemCollection : ArrayList
	{
		private Toolbar _ParentToolbar = null;
		private WebHtmlEditor _OwnerEditor = null;

		public ToolbarItemCollection()
		{
		}

		internal ToolbarItemCollection(Toolbar parentToolbar, WebHtmlEditor owner)
		{
			this._ParentToolbar = parentToolbar;
			this._OwnerEditor = owner;
		}

		/// <summary>
		/// Reading this with no toolbar set creates a detached Toolbar, so changes made afterwards
		/// go to that toolbar.
		/// </summary>
		public Toolbar ParentToolbar
		{
			get
			{
				if (this._ParentToolbar == null)
					this._ParentToolbar = new Toolbar(this._OwnerEditor);
				return this._ParentToolbar;
			}
		}

		internal int InsertItemInternal(int index, object item)
		{
			if (index < 0)
				return base.Add(item);

			base.Insert(index, item);
			return base.Count - 1;
		}

		private int InsertItem(int index, object item)
		{
			// An item that is not a BaseToolbarItem is passed on as null, which the toolbar rejects.
			return this.ParentToolbar.InsertItemAt(index, item as BaseToolbarItem);
		}

		public int Add(BaseToolbarItem item)
		{
			return this.InsertItem(-1, item);
		}

		public override int Add(object item)
		{
			return this.InsertItem(-1, item);
		}

		public override void AddRange(ICollection c)
		{
			foreach (BaseToolbarItem item in c)
				Add(item);
		}

		public override void Insert(int index, object item)
		{
			this.InsertItem(index, item);
		}

		public override void InsertRange(int index, ICollection c)
		{
			foreach (BaseToolbarItem item in c)
				this.Insert(index++, item);
		}

		internal void ClearInternal()
		{
			base.Clear();
		}

		public override void Clear()
		{
			this.ParentToolbar.ClearItems();
		}

		internal void RemoveAtInternal(int index)
		{
			base.RemoveAt(index);
		}

		public override void RemoveAt(int index)
		{
			this.ParentToolbar.RemoveItemAt(index);
		}

		public override void Remove(object obj)
		{
			int index = obj == null ? -1 : this.IndexOf(obj);
			if (index >= 0)
				this.RemoveAt(index);
		}

		public override void RemoveRange(int index, int count)
		{
			for (int i = 0; i < count; ++i)
				RemoveAt(index);
		}
	}

	/// <summary>
	/// The items of a <see cref="ToolbarDropDown"/>. Public mutators go through the drop-down,
	/// which records the change in its view state; a collection made on its own (as the
	/// designer's <see cref="DropDownItemsForm"/> does) is a plain list.
	/// </summary>
	public class ToolbarDropDownItemCollection : ArrayList
	{
		private ToolbarDropDown _ParentDropDown = null;

		public ToolbarDropDownItemCollection()
		{
		}

		internal ToolbarDropDownItemCollection(ToolbarDropDown parentDropDown)
		{
			this._ParentDropDown = parentDropDown;
		}

		internal int InsertItemInternal(int index, object item)
		{
			if (index < 0)
				return base.Add(item);

			base.Insert(index, item);
			return base.Count - 1;
		}

		private int InsertItem(int index, object item)
		{
			if (this._ParentDropDown == null)
				return this.InsertItemInternal(index, item);
			return this._ParentDropDown.InsertItemAt(index, item as ToolbarDropDownItem);
		}

		public int Add(ToolbarDropDownItem item)
		{
			return this.InsertItem(-1, item);
		}

		public override int Add(object item)
		{
			return this.InsertItem(-1, item);
		}

		public override void AddRange(ICollection c)
		{
			foreach (ToolbarDropDownItem item in c)
				Add(item);
		}

		public override void Insert(int index, object item)
		{
			this.InsertItem(index, item);
		}

		internal void ClearInternal()
		{
			base.Clear();
		}

		public override void Clear()
		{
			if (this._ParentDropDown == null)
				base.Clear();
			else
				this._ParentDropDown.ClearItems();
		}

		internal void RemoveAtInternal(int index)
		{
			base.RemoveAt(index);
		}

		public override void RemoveAt(int index)
		{
			if (this._ParentDropDown == null)
				base.RemoveAt(index);
			else
				this._ParentDropDown.RemoveItemAt(index);
		}

		public override void Remove(object obj)
		{
			int index = obj == null ? -1 : this.IndexOf(obj);
			if (index >= 0)
				this.RemoveAt(index);
		}
	}
}
