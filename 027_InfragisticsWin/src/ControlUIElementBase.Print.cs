namespace Infragistics.Win
{
	public abstract partial class ControlUIElementBase
	{
		private bool isPrint;

		/// <summary>
		/// True while the element tree is drawn for print (borders and buttons then draw flat).
		/// </summary>
		public bool IsPrint
		{
			get { return this.isPrint; }
			internal set { this.isPrint = value; }
		}
	}
}
