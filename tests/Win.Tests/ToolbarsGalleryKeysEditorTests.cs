using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Win.Tests
{
    // The gallery group item-keys editor: it offers the gallery's items that no group holds yet,
    // adds the chosen ones to the group by key and reorders the group's keys.
    public class ToolbarsGalleryKeysEditorTests
    {
        private class Item : IGalleryToolItemDesignerInfo
        {
            public Item(string key) { Key = key; }
            public string Key { get; private set; }
            public override string ToString() { return Key; }
        }

        /// <summary>
        /// Backed by a plain list of key strings. The indexer and enumerator resolve each key
        /// through the gallery, so a key with no gallery item throws there.
        /// </summary>
        private class Keys : IGalleryToolItemKeysCollectionDesignerInfo
        {
            private readonly Gallery gallery;
            public readonly List<string> List = new List<string>();
            public Keys(Gallery gallery, params string[] keys) { this.gallery = gallery; List.AddRange(keys); }
            /// <summary>
            /// Each call makes a new proxy, and none holds state.
            /// </summary>
            public IUltraToolbarsManagerDesignerInfo ToolbarsManager { get { return ManagerProxy.Create(); } }
            public IPopupGalleryToolDesignerInfo GalleryTool { get { return gallery; } }
            public int Count { get { return List.Count; } }
            public IGalleryToolItemDesignerInfo this[int index] { get { return gallery.Find(List[index]); } }
            public void Add(string key) { List.Add(key); }
            public void Remove(string key) { List.Remove(key); }
            public void Insert(int index, string key) { List.Insert(index, key); }
            public void RemoveAt(int index) { List.RemoveAt(index); }
            /// <summary>
            /// Matches by key, so any item object with the same key is found.
            /// </summary>
            public int IndexOf(IGalleryToolItemDesignerInfo item) { return List.IndexOf(item.Key); }
            public IEnumerator GetEnumerator() { return List.Select(k => gallery.Find(k)).GetEnumerator(); }
        }

        private class Group : IGalleryToolItemGroupDesignerInfo
        {
            public Keys Keys;
            public IGalleryToolItemKeysCollectionDesignerInfo Items { get { return Keys; } }
        }

        private class Gallery : IPopupGalleryToolDesignerInfo
        {
            public readonly List<Item> ItemList = new List<Item>();
            public readonly List<Group> Groups = new List<Group>();
            public IEnumerable Items { get { return ItemList; } }
            public IEnumerable GetAllGroups() { return Groups; }
            /// <summary>
            /// First throws when no item has the key.
            /// </summary>
            public Item Find(string key) { return ItemList.First(i => i.Key == key); }
        }

        // The manager is only asked for the move buttons' arrow images.
        private class ManagerProxy : RealProxy
        {
            private ManagerProxy() : base(typeof(IUltraToolbarsManagerDesignerInfo)) { }
            public static IUltraToolbarsManagerDesignerInfo Create() { return (IUltraToolbarsManagerDesignerInfo)new ManagerProxy().GetTransparentProxy(); }
            /// <summary>
            /// Answers GetArrowBitmap1 with a new 8x8 bitmap and every other member with null.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object result = call.MethodName == "GetArrowBitmap1" ? new Bitmap(8, 8) : null;
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// Reads a private instance field of the form by reflection. A renamed field makes GetField
        /// return null, and the call then throws.
        /// </summary>
        private static T Field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void AddsUngroupedItemsToTheGroupAndMovesKeysDown()
        {
            var gallery = new Gallery();
            foreach (var k in new[] { "A", "B", "C", "D" }) gallery.ItemList.Add(new Item(k));
            // This group holds A and the other group holds B, which leaves only C and D ungrouped.
            var thisGroup = new Group(); thisGroup.Keys = new Keys(gallery, "A");
            var otherGroup = new Group(); otherGroup.Keys = new Keys(gallery, "B");
            gallery.Groups.Add(thisGroup); gallery.Groups.Add(otherGroup);

            using (var form = new GalleryToolItemKeysCollectionEditorForm(thisGroup.Keys))
            {
                form.Show();
                var available = Field<ListBox>(form, "lbAvailableKeys");
                var inGroup = Field<ListBox>(form, "lbKeysInCollection");

                // Items in any group (A here, B in the other group) are not offered.
                Assert.Equal(new[] { "C", "D" }, available.Items.Cast<IGalleryToolItemDesignerInfo>().Select(i => i.Key));

                // Cleared first so exactly one item, C, is selected for the add.
                available.ClearSelected();
                available.SetSelected(0, true);
                Field<Button>(form, "btAdd").PerformClick();
                // An added key goes to the end of the group's list.
                Assert.Equal(new[] { "A", "C" }, thisGroup.Keys.List);
                Assert.Equal(new[] { "D" }, available.Items.Cast<IGalleryToolItemDesignerInfo>().Select(i => i.Key));

                // Selects A, the first key in the group.
                inGroup.ClearSelected();
                inGroup.SetSelected(0, true);
                Field<Button>(form, "btMoveDown").PerformClick();
                // The selection follows the moved key to index 1. As the last key it can't go
                // further down, so Move Down turns off.
                Assert.Equal(new[] { "C", "A" }, thisGroup.Keys.List);
                Assert.Equal(new[] { 1 }, inGroup.SelectedIndices.Cast<int>());
                Assert.False(Field<Button>(form, "btMoveDown").Enabled);
            }
        }
    }
}
