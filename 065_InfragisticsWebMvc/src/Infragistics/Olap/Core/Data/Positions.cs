using System.Collections.Generic;

namespace Infragistics.Olap.Core.Data
{
    public interface IPosition<TKey, TValue>
    {
        IPositionItem<TKey, TValue> this[int index] { get; }
        int Count { get; }
    }

    public interface IPositionItem<TKey, TValue>
    {
        TKey Key { get; }
        TValue Value { get; }
    }

    /// <summary>
    /// A node of an axis' position tree: the children are keyed by the key of the member at
    /// PositionItemIndex + 1; a node whose path ends a tuple holds that tuple's index.
    /// </summary>
    public class PositionItemInfo<TKey, TValue> : Dictionary<TKey, PositionItemInfo<TKey, TValue>>
    {
        public PositionItemInfo(TKey key, int positionItemIndex)
        {
            this.Key = key;
            this.PositionItemIndex = positionItemIndex;
            this.TupleIndex = -1;
            this.PositionIndex = -1;
        }

        public TKey Key { get; private set; }

        /// <summary>
        /// Index of the member in the tuple this node stands for; -1 for the root.
        /// </summary>
        public int PositionItemIndex { get; private set; }

        public bool IsExpanded { get; set; }

        /// <summary>
        /// Index of the first tuple whose path runs through this node; -1 for the root.
        /// </summary>
        public int PositionIndex { get; set; }

        /// <summary>
        /// Caption of the member this node stands for.
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// Level number of the member this node stands for in its hierarchy.
        /// </summary>
        public int PositionItemDepth { get; set; }

        /// <summary>
        /// Whether the member this node stands for has children to drill down to.
        /// </summary>
        public bool IsExpandable { get; set; }

        /// <summary>
        /// Index of the tuple that ends at this node, or -1.
        /// </summary>
        public int TupleIndex { get; set; }

        /// <summary>
        /// Child keys in the order they were first registered.
        /// </summary>
        public IList<TKey> OrderedKeys
        {
            get
            {
                if (this._orderedKeys == null)
                    this._orderedKeys = new List<TKey>();
                return this._orderedKeys;
            }
        }
        IList<TKey> _orderedKeys;

        public new void Clear()
        {
            base.Clear();
            this.OrderedKeys.Clear();
        }

        public PositionItemInfo<TKey, TValue> GetOrAdd(TKey key)
        {
            PositionItemInfo<TKey, TValue> child;
            if (!this.TryGetValue(key, out child))
            {
                child = new PositionItemInfo<TKey, TValue>(key, this.PositionItemIndex + 1);
                this.Add(key, child);
                this.OrderedKeys.Add(key);
            }
            return child;
        }
    }

    /// <summary>
    /// Resolves tuples of an axis to their index through a tree of the tuples' member keys.
    /// Tuples are registered lazily: the tree is built on first use.
    /// </summary>
    public class PositionResolver
    {
        Axis _axis;
        int _registeredCount;

        public PositionResolver(Axis axis)
        {
            this._axis = axis;
            this.RootPositionInfo = new PositionItemInfo<string, object>(null, -1);
        }

        public PositionItemInfo<string, object> RootPositionInfo { get; set; }

        public bool HasUnregisterdPositions
        {
            get { return this._registeredCount < this._axis.Tuples.Count; }
        }

        public void CompleteRegisterPositions()
        {
            for (int i = this._registeredCount; i < this._axis.Tuples.Count; i++)
            {
                var node = this.RootPositionInfo;
                var tuple = this._axis.Tuples[i];
                for (int m = 0; m < tuple.Count; m++)
                {
                    node = node.GetOrAdd(tuple[m].Key);
                    if (node.PositionIndex < 0)
                    {
                        AxisMember member = tuple.Members[m];
                        node.PositionIndex = i;
                        node.Caption = member.Caption;
                        node.PositionItemDepth = member.LevelNumber;
                        node.IsExpandable = member.ChildrenCount > 0;
                    }
                }
                if (node.TupleIndex < 0)
                {
                    node.TupleIndex = i;
                }
            }
            this._registeredCount = this._axis.Tuples.Count;
        }

        /// <summary>
        /// Index in this axis of the tuple whose members have the same keys as the given tuple, or
        /// -1.
        /// </summary>
        public int GetPositionIndex(IPosition<string, object> position)
        {
            if (this.HasUnregisterdPositions)
                this.CompleteRegisterPositions();

            var node = this.RootPositionInfo;
            for (int m = 0; m < position.Count; m++)
            {
                if (!node.TryGetValue(position[m].Key, out node))
                    return -1;
            }
            return node.TupleIndex;
        }

        /// <summary>
        /// The node that holds the member at memberIndex of the tuple among its children.
        /// </summary>
        public PositionItemInfo<string, object> GetHostPositionItemInfo(IPosition<string, object> position, int memberIndex)
        {
            if (this.HasUnregisterdPositions)
                this.CompleteRegisterPositions();

            var node = this.RootPositionInfo;
            for (int m = 0; m < memberIndex; m++)
            {
                PositionItemInfo<string, object> next;
                if (!node.TryGetValue(position[m].Key, out next))
                    return null;
                node = next;
            }
            return node;
        }
    }
}
