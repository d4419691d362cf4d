using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The owner a toggle control (check editor) gives its toggle editor: the control's check state is the
	/// value, the control's appearance, glyph and image transparent colour are the editor's.
	/// </summary>
	internal abstract class UltraToggleEditorOwnerInfoBase : EmbeddableEditorOwnerBase
	{
		private UltraToggleEditorBase control;

		protected UltraToggleEditorOwnerInfoBase( UltraToggleEditorBase control )
		{
			this.control = control;
		}

		/// <summary>The control that owns the editor.</summary>
		internal UltraToggleEditorBase ToggleControl { get { return this.control; } }

		/// <summary>The control's check state as a value: true, false, or DBNull when indeterminate.</summary>
		public override object GetValue( object ownerContext )
		{
			CheckState checkState = this.control.CheckState;
			return checkState == CheckState.Indeterminate ? (object)DBNull.Value : checkState == CheckState.Checked;
		}

		public override Type GetDataType( object ownerContext )
		{
			return typeof( bool );
		}

		public override Control GetControl( object ownerContext )
		{
			return this.control;
		}

		public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			if ( hotTracking && this.control.HasHotTrackingAppearance )
				this.control.HotTrackingAppearance.MergeData( ref appearance, ref requestedProps );

			this.control.ResolveAppearance( ref appearance, ref requestedProps );

			return base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
		}

		public override bool IsEnabled( object ownerContext )
		{
			return this.control.Enabled;
		}

		public override bool DesignMode
		{
			get { return this.control.IsDesignMode; }
		}

		public override Color GetImageTransparentColor( object ownerContext )
		{
			return this.control.ImageTransparentColorResolved;
		}

		public override bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
		{
			borderStyle = UIElementBorderStyle.None;
			return true;
		}

		public override bool GetButtonStyle( object ownerContext, out UIElementButtonStyle buttonStyle )
		{
			buttonStyle = this.control.ButtonStyleResolved;
			return true;
		}

		public override EmbeddableEditorBase GetEditor( object ownerContext )
		{
			return this.control.ToggleEditor;
		}

		/// <summary>Answers "GlyphInfo" with the control's resolved glyph.</summary>
		public override bool GetExtendedInfo( object ownerContext, ref object info )
		{
			if ( "GlyphInfo".Equals( info ) )
			{
				info = this.control.GlyphInfoResolved;
				return true;
			}
			return base.GetExtendedInfo( ownerContext, ref info );
		}

		public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
		{
			UltraToggleControlUIElementBase element = this.control.mainElement;
			return null != element ? element.EmbeddableElement : null;
		}
	}
}
