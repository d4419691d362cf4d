namespace Infragistics.Win
{
	public partial class DrawUtility
	{
		/// <summary>The flags of the control a value list's owner shows it under (none without an owner).</summary>
		public static GdiDrawStringFlags GetGdiDrawStringFlags( IValueListOwner owner )
		{
			return null != owner ? GetGdiDrawStringFlags( owner.Control as UltraControlBase ) : GdiDrawStringFlags.None;
		}
	}
}
