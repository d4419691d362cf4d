using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Keeps the application styling settings of the inbox (standard Windows Forms) controls of a
	/// form, with the style library and style set they default to.
	/// </summary>
	public class InboxControlStyler : Component, ISupportInitialize
	{
		private Dictionary<Control, InboxControlStyleSettings> styleSettings = new Dictionary<Control, InboxControlStyleSettings>();
		private string defaultStyleLibraryName = string.Empty;
		private string defaultStyleSetName = string.Empty;
		private ApplyAppStyling applyAppStyling = ApplyAppStyling.Default;

		/// <summary>Creates the styler and adds it to the container, which disposes it.</summary>
		public InboxControlStyler( IContainer container )
		{
			if ( null != container )
				container.Add( this );
		}

		/// <summary>The style library the controls use when theirs is not set.</summary>
		public string DefaultStyleLibraryName
		{
			get { return this.defaultStyleLibraryName; }
			set { this.defaultStyleLibraryName = null == value ? string.Empty : value; }
		}

		/// <summary>The style set the controls use when theirs is not set.</summary>
		public string DefaultStyleSetName
		{
			get { return this.defaultStyleSetName; }
			set { this.defaultStyleSetName = null == value ? string.Empty : value; }
		}

		/// <summary>Whether the controls are styled through the application styling provider.</summary>
		public ApplyAppStyling ApplyAppStyling
		{
			get { return this.applyAppStyling; }
			set { this.applyAppStyling = value; }
		}

		/// <summary>Sets the styling settings of the control; null removes them.</summary>
		public void SetStyleSettings( Control control, InboxControlStyleSettings settings )
		{
			if ( null == control )
				return;

			if ( null == settings )
				this.styleSettings.Remove( control );
			else
				this.styleSettings[control] = settings;
		}

		/// <summary>The styling settings of the control, null when none were set.</summary>
		public InboxControlStyleSettings GetStyleSettings( Control control )
		{
			InboxControlStyleSettings settings;
			if ( null != control && this.styleSettings.TryGetValue( control, out settings ) )
				return settings;

			return null;
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		/// <summary>Drops the settings of the controls.</summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
				this.styleSettings.Clear();

			base.Dispose( disposing );
		}
	}
}
