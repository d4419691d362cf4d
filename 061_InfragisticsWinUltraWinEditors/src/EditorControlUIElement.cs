using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The root element of the text and combo editors: their appearance's back color with a solid
	/// border in its border color, around the edit control they hold.
	/// </summary>
	internal class EditorControlUIElement : ControlUIElementBase
	{
		private Func<AppearanceBase> appearance;

		internal EditorControlUIElement( UltraControlBase control, Func<AppearanceBase> appearance )
			: base( control, control )
		{
			this.appearance = appearance;
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			AppearanceBase app = this.appearance();
			if ( null != app )
				app.MergeData( ref appearance, ref requestedProps );

			if ( appearance.BackColor.IsEmpty )
				appearance.BackColor = this.Control.BackColor;
		}

		/// <summary>
		/// Gives the edit control the colors and font of the appearance (the owner's where it
		/// sets none).
		/// </summary>
		internal static void ApplyAppearance( Control owner, Control editControl, AppearanceBase appearance )
		{
			AppearanceData data = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			if ( null != appearance )
				appearance.MergeData( ref data, ref flags );

			editControl.BackColor = data.BackColor.IsEmpty ? owner.BackColor : data.BackColor;
			editControl.ForeColor = data.ForeColor.IsEmpty ? owner.ForeColor : data.ForeColor;
			editControl.Font = data.HasFontData ? data.CreateFont( owner.Font ) : owner.Font;
		}

		/// <summary>The owner's back color and font are passed on to its edit control when they change.</summary>
		internal static void FollowOwner( Control owner, Action applyAppearance )
		{
			owner.BackColorChanged += delegate { applyAppearance(); };
			owner.FontChanged += delegate { applyAppearance(); };
		}
	}
}
