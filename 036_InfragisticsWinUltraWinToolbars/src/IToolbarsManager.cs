using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// What a component that draws a form's caption and border (a toolbars or form manager) tells
	/// the controls docked in that form, such as status bars.
	/// </summary>
	public interface IToolbarsManager
	{
		/// <summary>The display style of the managed form.</summary>
		FormDisplayStyle FormDisplayStyle { get; }

		/// <summary>The display style used for the given MDI child form.</summary>
		FormDisplayStyle GetFormDisplayStyle( Form mdiChildForm );

		/// <summary>True when the form's caption is drawn as active.</summary>
		bool IsFormActive { get; }

		/// <summary>The border style of the managed form.</summary>
		ToolbarFormBorderStyle ToolbarFormBorderStyle { get; }

		/// <summary>The control that holds the managed area (the form).</summary>
		Control DockWithinContainer { get; }

		/// <summary>True when the form's caption can be drawn on glass.</summary>
		bool IsGlassSupported { get; }

		/// <summary>The width of a rounded form border.</summary>
		int RoundedFormBorderWidth { get; }

		/// <summary>Resolves the appearance of the form's border.</summary>
		void ResolveFormBorderAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps );

		/// <summary>Gives the manager a message before it is dispatched; true if it handled it.</summary>
		bool ProcessPreFilterMessage( ref Message msg );

		/// <summary>Raised when the manager is disposed.</summary>
		event EventHandler Disposed;

		/// <summary>Raised when the display style changes.</summary>
		event EventHandler FormDisplayStyleChanged;

		/// <summary>Raised when the form is activated or deactivated.</summary>
		event EventHandler FormActivationChanged;

		/// <summary>Raised when the border style changes.</summary>
		event EventHandler ToolbarFormBorderStyleChanged;
	}
}
