/*
 * A small control that hosts one PanelUIElement, whose layout and appearance callbacks are set by
 * Initialize, and answers IUltraControl queries by forwarding them to the owning pivot grid. The
 * element is created on the first ControlUIElement read and captures the delegates current at that
 * moment. So Initialize must run before the panel is laid out or painted for its delegates to
 * apply. Calling Initialize again makes the next read build a fresh element.
 */
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinPivotGrid.Data;
using Infragistics.Win.UltraWinPivotGrid.UIElements;

namespace Infragistics.Win.UltraWinPivotGrid.Internal
{
	internal class SimplePanel : UltraControlBase, IUltraControl
	{
		#region Member Variables

		private PanelUIElement controlElement;
		private UltraPivotGrid pivotGrid;
		private PanelUIElement.PositionElementsDelegate		positionElementsDelegate;
		private PanelUIElement.InitAppearanceDelegate			initAppearanceDelegate;

		#endregion //Member Variables

		#region Constructor
		internal SimplePanel()
		{
		} 
		#endregion //Constructor

		#region Initialize
		internal void Initialize(
			UltraPivotGrid pivotGrid,
			PanelUIElement.PositionElementsDelegate positionElementsDelegate,
			PanelUIElement.InitAppearanceDelegate initAppearanceDelegate)
		{
			this.pivotGrid = pivotGrid;
			this.positionElementsDelegate = positionElementsDelegate;
			this.initAppearanceDelegate = initAppearanceDelegate;
			// Disposes any existing element (so it takes the panel's input no more) and drops it,
			// so the next access builds one with the new delegates.
			if (null != this.controlElement)
				this.controlElement.Dispose();
			this.controlElement = null;
		}
		#endregion //Initialize

		#region PivotGrid

		internal UltraPivotGrid PivotGrid
		{
			get { return this.pivotGrid; }
		}
		#endregion //PivotGrid

		#region ControlUIElement

		protected override ControlUIElementBase ControlUIElement
		{
			get { 
				if (null == this.controlElement)
					this.controlElement = new PanelUIElement(this, this.initAppearanceDelegate, this.positionElementsDelegate);

				return this.controlElement; 
			}
		}
		#endregion //ControlUIElement

		#region DirtyView

		internal void DirtyView( bool invalidate = true, bool update = true )
		{
			// Reading ControlUIElement here creates the element if needed. Update then paints the
			// invalidated areas at once rather than waiting for the next paint message; passing
			// update false leaves painting to the normal cycle.
			this.ControlUIElement.DirtyChildElements(invalidate);

			if (update)
				this.Update();
		}
		#endregion //DirtyView

		#region IUltraControl Members

		ComponentRole IUltraControl.ComponentRole 
		{
			// Without a pivot grid the role and filters are null and the flags below are false, so
			// the panel uses plain defaults.
			get { return this.pivotGrid == null ? null : this.pivotGrid.ComponentRole; }
		}

		IUIElementCreationFilter IUltraControl.CreationFilter
		{
			get { return this.pivotGrid == null ? null : this.pivotGrid.CreationFilter; }
		}

		IUIElementCursorFilter IUltraControl.CursorFilter
		{
			get { return this.pivotGrid == null ? null : this.pivotGrid.CursorFilter; }
		}

		Cursor IUltraControl.DefaultCursor
		{
			get { return Cursors.Default; }
		}

		IUIElementDrawFilter IUltraControl.DrawFilter
		{
			get { return this.pivotGrid == null ? null : this.pivotGrid.DrawFilter; }
		}

		/// <summary>
		/// Mouse enter and leave notifications are ignored for this panel.
		/// </summary>
		void IUltraControl.FireMouseEnterElement(UIElementEventArgs e)
		{
		}

		void IUltraControl.FireMouseLeaveElement(UIElementEventArgs e)
		{
		}

		bool IUltraControl.IsFlatMode
		{
			get { return this.pivotGrid == null ? false : this.pivotGrid.UseFlatMode == DefaultableBoolean.True; }
		}

		ISelectionManager IUltraControl.SelectionManager
		{
			get { return null; }
		}

		bool IUltraControl.SupportThemes
		{
			get { return this.pivotGrid == null ? false : this.pivotGrid.UseOsThemesResolved; }
		}

		#endregion
	}
}
