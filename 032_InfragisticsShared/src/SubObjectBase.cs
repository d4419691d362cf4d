using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base class of the sub-objects of a component (appearances, items, collections ...). A change
	/// of one of its properties is passed to every listener of <see cref="SubObjectPropChanged"/>,
	/// normally its owner, which passes it on to its own owner as the trigger of its own change.
	/// </summary>
	public abstract class SubObjectBase : DisposableObject
	{
		private SubObjectPropChangeEventHandler listeners;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		protected object tagValue;

		/// <summary>
		/// Raised after a property of this object, or of one of its sub-objects, has changed.
		/// </summary>
		public event SubObjectPropChangeEventHandler SubObjectPropChanged
		{
			add
			{
				this.listeners = (SubObjectPropChangeEventHandler)Delegate.Combine(this.listeners, value);
			}
			remove
			{
				this.listeners = (SubObjectPropChangeEventHandler)Delegate.Remove(this.listeners, value);
			}
		}

		/// <summary>True while at least one listener is hooked to <see cref="SubObjectPropChanged"/>.</summary>
		protected bool HasListeners
		{
			get { return this.listeners != null; }
		}

		/// <summary>
		/// Tells the listeners that the property <paramref name="propId"/> of this object changed.
		/// </summary>
		protected virtual void NotifyPropChange(Enum propId)
		{
			this.NotifyPropChange(propId, null);
		}

		/// <summary>
		/// Tells the listeners that the property <paramref name="propId"/> of this object changed
		/// because of the sub-object change <paramref name="trigger"/>.
		/// </summary>
		protected virtual void NotifyPropChange(Enum propId, PropChangeInfo trigger)
		{
			SubObjectPropChangeEventHandler handler = this.listeners;
			if (handler != null)
				handler(new PropChangeInfo(this, propId, trigger));
		}

		/// <summary>
		/// A handler (made once) that calls <see cref="OnSubObjectPropChanged"/>; hook it to the
		/// SubObjectPropChanged event of the sub-objects this object owns.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if (this.subObjectPropChangeHandler == null)
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				return this.subObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// Called when a property of a sub-object hooked through <see cref="SubObjectPropChangeHandler"/>
		/// has changed.
		/// </summary>
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
		}

		/// <summary>
		/// Any object the application wants to keep with this one.
		/// </summary>
		[Browsable(false), DefaultValue(null)]
		public object Tag
		{
			get { return this.tagValue; }
			set { this.tagValue = value; }
		}

		/// <summary>True when <see cref="Tag"/> holds a value to persist.</summary>
		protected virtual bool ShouldSerializeTag()
		{
			return this.tagValue != null;
		}

		/// <summary>Clears <see cref="Tag"/>.</summary>
		public void ResetTag()
		{
			this.tagValue = null;
		}

		/// <summary>Writes <see cref="Tag"/> under the name "Tag" when it holds a serializable value.</summary>
		protected void SerializeTag(System.Runtime.Serialization.SerializationInfo info)
		{
			if (this.tagValue != null && this.tagValue.GetType().IsSerializable)
				Infragistics.Shared.Serialization.Utils.SerializeObjectProperty(info, "Tag", this.tagValue);
		}

		/// <summary>Reads <see cref="Tag"/> back from its serialization entry.</summary>
		protected void DeserializeTag(System.Runtime.Serialization.SerializationEntry entry)
		{
			this.tagValue = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(entry);
		}

		/// <summary>True when any property of this object differs from its default.</summary>
		protected virtual bool ShouldSerialize()
		{
			return this.ShouldSerializeTag();
		}

		/// <summary>
		/// Written by the forms designer so that the object's localizable resources get applied; the
		/// value itself is not kept.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ForceApplyResources
		{
			get { return null; }
			set { }
		}

		/// <summary>
		/// Unhooks every listener.
		/// </summary>
		protected override void OnDispose()
		{
			this.listeners = null;
			base.OnDispose();
		}
	}
}
