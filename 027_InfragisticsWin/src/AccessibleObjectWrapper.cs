using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// An accessible object of something that is no control (a button of a calculator, an item ...): the
	/// control it belongs to answers for it where accessibility needs a control.
	/// </summary>
	public abstract class AccessibleObjectWrapper : AccessibleObject
	{
		/// <summary>The accessible object handed to accessibility clients: this object.</summary>
		public AccessibleObject AccessibleObject { get { return this; } }

		/// <summary>The control that the object belongs to.</summary>
		protected abstract Control GetMarshallingControl();

		/// <summary>True when the object is selected as part of a selection mode (several items may be selected).</summary>
		public virtual bool SelectionMode { get { return false; } }
	}
}
