using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>What a node of the formula builder's reference tree stands for.</summary>
	public enum ReferenceNodeType
	{
		/// <summary>A control of its own kind, shown with the control's toolbox image.</summary>
		CustomReference,
		/// <summary>A group of references (a grid holding its columns).</summary>
		Group,
		/// <summary>A collection grouped under its parent.</summary>
		GroupedCollection,
		/// <summary>A reference with an index.</summary>
		IndexerReference,
		/// <summary>A reference to one value or column of values.</summary>
		SimpleReference,
		/// <summary>A member of its parent.</summary>
		Member,
		/// <summary>A row.</summary>
		Row,
	}

	/// <summary>
	/// A node of the reference tree a calculation manager gives the formula builder: the reference
	/// it stands for (null for a group with none), its name and its children.
	/// </summary>
	public class ReferenceNode
	{
		private readonly IUltraCalcReference reference;
		private readonly string displayName;
		private readonly ReferenceNodeType referenceNodeType;
		private readonly bool isDataReference;
		private ReferenceNode[] childReferences;

		public ReferenceNode( IUltraCalcReference reference, string displayName, ReferenceNodeType referenceNodeType, bool isDataReference, ReferenceNode[] childReferences )
		{
			this.reference = reference;
			this.displayName = displayName;
			this.referenceNodeType = referenceNodeType;
			this.isDataReference = isDataReference;
			this.childReferences = childReferences;
		}

		/// <summary>The reference, or null.</summary>
		public IUltraCalcReference Reference
		{
			get { return this.reference; }
		}

		/// <summary>The name shown: the one given, else the reference's element name.</summary>
		public string DisplayNameResolved
		{
			get
			{
				if ( !string.IsNullOrEmpty( this.displayName ) || null == this.reference )
					return this.displayName ?? string.Empty;

				return this.reference.ElementName;
			}
		}

		/// <summary>What the node stands for.</summary>
		public ReferenceNodeType ReferenceNodeType
		{
			get { return this.referenceNodeType; }
		}

		/// <summary>True when a formula can name the node's reference for its values.</summary>
		public bool IsDataReference
		{
			get { return this.isDataReference; }
		}

		/// <summary>The child nodes (none: null or empty).</summary>
		public ReferenceNode[] ChildReferences
		{
			get { return this.childReferences; }
		}
	}
}
