using System;
using Infragistics.Shared;
using Xunit;

namespace Core.Tests
{
	public class SharedObjectModelTests
	{
		enum ItemProps { Text, Items }

		class Item : KeyedSubObjectBase
		{
			string text;
			public Item(string key) : base(key) { }
			public string Text
			{
				get { return this.text; }
				set { this.text = value; this.NotifyPropChange(ItemProps.Text); }
			}
		}

		// An owner as the controls write them: it hooks its items through SubObjectPropChangeHandler
		// and passes their changes on as the trigger of its own.
		class ItemsCollection : KeyedSubObjectsCollectionBase
		{
			protected override int InitialCapacity { get { return 2; } }
			public override bool IsReadOnly { get { return false; } }
			public Item this[string key] { get { return (Item)this.GetItem(key); } }
			/// <summary>
			/// Add hooks the item's event and Remove unhooks it. Without the handler the owner
			/// never hears of item changes, as the removal test shows.
			/// </summary>
			public void Add(Item item) { this.InternalAdd(item); item.SubObjectPropChanged += this.SubObjectPropChangeHandler; }
			public void Remove(Item item) { item.SubObjectPropChanged -= this.SubObjectPropChangeHandler; this.InternalRemove(item); }
			protected override void OnSubObjectPropChanged(PropChangeInfo propChange) { this.NotifyPropChange(ItemProps.Items, propChange); }
		}

		[Fact]
		public void ItemPropertyChangeReachesTheOwnersListenerWithItsTrigger()
		{
			var items = new ItemsCollection();
			var item = new Item("a");
			items.Add(item);
			PropChangeInfo seen = null;
			items.SubObjectPropChanged += info => seen = info;

			item.Text = "changed";

			Assert.Same(items, seen.Source);
			Assert.Equal(ItemProps.Items, seen.PropId);
			// The owner's change carries the item's change as its trigger, and both lookups reach
			// the same item.
			Assert.Same(item, seen.FindTrigger(null).Source);
			Assert.Same(item, seen.FindPropId(ItemProps.Text).Source);

			seen = null;
			items.Remove(item);
			item.Text = "after removal";
			Assert.Null(seen);
		}

		[Fact]
		public void KeyedCollectionFindsByKeyAndRefusesDuplicateKeys()
		{
			var items = new ItemsCollection();
			var first = new Item("First");
			items.Add(first);
			items.Add(new Item("second"));

			Assert.Equal(2, items.Count);
			// Keys compare without case, so "first" finds "First" and "SECOND" finds "second".
			Assert.Same(first, items["first"]);
			Assert.True(items.Exists("SECOND"));
			Assert.Throws<ArgumentException>(() => items["third"]);
			Assert.Throws<ArgumentException>(() => items.Add(new Item("FIRST")));
			// A key already held by another item of the same collection is refused, and the old
			// key stays.
			Assert.Throws<ArgumentException>(() => first.Key = "Second");
			Assert.Equal("First", first.Key);

			items.Remove(first);
			Assert.Equal(1, items.Count);
			Assert.False(items.Exists("first"));
			first.Key = "second";   // no longer checked against the collection it left
		}
	}
}
