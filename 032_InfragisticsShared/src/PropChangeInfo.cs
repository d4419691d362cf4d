using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// Describes a property change: the object whose property changed, the property's id, and the
	/// change of a sub-object that caused it (the trigger), so a chain leads from the outermost
	/// owner down to the original change.
	/// </summary>
	public class PropChangeInfo
	{
		private object source;
		private Enum propId;
		private PropChangeInfo trigger;

		/// <summary>
		/// Creates the description of a change of <paramref name="propId"/> on <paramref name="source"/>,
		/// caused by <paramref name="trigger"/> (null for an original change).
		/// </summary>
		public PropChangeInfo(object source, Enum propId, PropChangeInfo trigger)
		{
			this.source = source;
			this.propId = propId;
			this.trigger = trigger;
		}

		/// <summary>The object whose property changed.</summary>
		public object Source
		{
			get { return this.source; }
		}

		/// <summary>The id of the property that changed.</summary>
		public Enum PropId
		{
			get { return this.propId; }
		}

		/// <summary>The change of a sub-object that caused this one, or null.</summary>
		public PropChangeInfo Trigger
		{
			get { return this.trigger; }
		}

		/// <summary>
		/// Walks this change and its triggers and returns the first whose source is
		/// <paramref name="source"/>. With null it returns the original change at the end of the chain.
		/// </summary>
		public PropChangeInfo FindTrigger(object source)
		{
			PropChangeInfo info = this;

			if (source == null)
			{
				while (info.trigger != null)
					info = info.trigger;
				return info;
			}

			for (; info != null; info = info.trigger)
			{
				if (info.source == source)
					return info;
			}
			return null;
		}

		/// <summary>
		/// Walks this change and its triggers and returns the first with the property id
		/// <paramref name="propId"/>, or null.
		/// </summary>
		public PropChangeInfo FindPropId(Enum propId)
		{
			for (PropChangeInfo info = this; info != null; info = info.trigger)
			{
				if (info.propId != null && info.propId.Equals(propId))
					return info;
			}
			return null;
		}
	}

	/// <summary>
	/// Handles the SubObjectPropChanged notification of a sub-object.
	/// </summary>
	public delegate void SubObjectPropChangeEventHandler(PropChangeInfo propChange);
}
