using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.Misc
{
	/// <summary>A named set of controls validated together (the controls whose settings name the group).</summary>
	public class ValidationGroup : SubObjectBase
	{
		private string key;
		private bool enabled = true;
		private UltraValidator validator;

		/// <summary>Creates a group with the key.</summary>
		public ValidationGroup( string key )
		{
			this.key = key;
		}

		/// <summary>The name the group is found by.</summary>
		public string Key
		{
			get { return this.key; }
		}

		/// <summary>False to skip the group's controls.</summary>
		[DefaultValue( true )]
		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; this.NotifyPropChange( ValidatorPropertyIds.Enabled ); }
		}

		internal void SetValidator( UltraValidator validator )
		{
			this.validator = validator;
		}

		/// <summary>The controls whose validation settings name this group.</summary>
		public List<Control> Controls
		{
			get
			{
				List<Control> controls = new List<Control>();
				if ( null == this.validator )
					return controls;

				foreach ( KeyValuePair<Control, ValidationSettings> entry in this.validator.ValidationManager.Controls )
				{
					if ( entry.Value.ValidationGroup == this )
						controls.Add( entry.Key );
				}
				return controls;
			}
		}
	}

	/// <summary>The validation groups of an <see cref="UltraValidator"/>.</summary>
	public class ValidationGroupsCollection : SubObjectBase, IEnumerable
	{
		private UltraValidator validator;
		private List<ValidationGroup> groups = new List<ValidationGroup>();

		internal ValidationGroupsCollection( UltraValidator validator )
		{
			this.validator = validator;
		}

		/// <summary>The number of groups.</summary>
		public int Count
		{
			get { return this.groups.Count; }
		}

		/// <summary>The group with the key, or null.</summary>
		public ValidationGroup this[ string key ]
		{
			get
			{
				foreach ( ValidationGroup group in this.groups )
				{
					if ( string.Equals( group.Key, key, StringComparison.OrdinalIgnoreCase ) )
						return group;
				}
				return null;
			}
		}

		/// <summary>Adds a group with the key.</summary>
		public ValidationGroup Add( string key )
		{
			ValidationGroup group = new ValidationGroup( key );
			group.SetValidator( this.validator );
			this.groups.Add( group );
			this.NotifyPropChange( ValidatorPropertyIds.ValidationGroupAdded );
			return group;
		}

		/// <summary>True when the group is in the collection.</summary>
		public bool Contains( ValidationGroup group )
		{
			return this.groups.Contains( group );
		}

		/// <summary>True when a group has the key.</summary>
		public bool Exists( string key )
		{
			return null != this[ key ];
		}

		/// <summary>Removes every group.</summary>
		public void Reset()
		{
			this.groups.Clear();
			this.NotifyPropChange( ValidatorPropertyIds.ValidationGroupsCollectionCleared );
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.groups.GetEnumerator();
		}
	}
}
