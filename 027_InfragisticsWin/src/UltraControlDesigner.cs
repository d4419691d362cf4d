#region Using directives

#endregion 			// Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win
{
    #region UltraControlDesigner Class

    #region Doc

    /// <summary>
    /// 
    /// Custom designer to add property pages and license info to the UltraGrid and
    /// UltraDropDown controls.
    /// 
    /// </summary>
	#endregion Doc

    public class UltraControlDesigner : System.Windows.Forms.Design.ControlDesigner
	{
		/// <summary>
		/// 
		/// Enceapsulates a collection of DesignerVerband ICommandController 
		/// implementations available for a control.
		/// 
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
            // The base collection is added to once; verbsAdded stops the About and property page
            // verbs from being added again each time Verbs is read.
            get
            {
                DesignerVerbCollection dvc = base.Verbs;

                if (!this.verbsAdded && dvc != null)
                {
                    //	If the control implements IUltraLicensedComponent then
                    //	we want to add an about dialog verb to the collection.
                    //	
                    if (this.Control is IUltraLicensedComponent)
                        dvc.Add(new DesignerVerb("About", new EventHandler(OnShowLicenseDialog)));

                    // A settings property page that can preselect a particular tab.
                    //
					string text = Shared.SR.GetString( "UltraControlDesignerVerbCustomPropertyPage" );
					// This verb is added whether or not the control is licensed.
					dvc.Add( new DesignerVerb( text, new EventHandler( OnShowPropertyPageDialog ) ));

                    // set the flag to indicate we've added the verbs...
                    this.verbsAdded = true;
                }

				return dvc;
            }
		}

		/// <summary>
		/// Displays the UltraGrid License About Dialog.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnShowLicenseDialog(object sender, EventArgs e)
		{
			// the control may or maynot be licensed...
			IUltraLicensedComponent component = this.Control as IUltraLicensedComponent;
			if (component != null)
			{
				// show the boilerplate
				AboutDialog dlg = new AboutDialog(component);
				dlg.ShowDialog();
				// Dispose runs only after the modal dialog closes; if ShowDialog throws, the
				// dialog is not disposed.
				dlg.Dispose();
			}
		}

		/// <summary>
		/// Displays the UltraGrid banded property page dialog.
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnShowPropertyPageDialog(object sender, EventArgs e)
		{
			// No property page is shown when the designer has no control yet.
			if (this.Control == null)
				return;
			UltraPropertyPageDialog dlg	= new UltraPropertyPageDialog(this.Control);
			
			dlg.ShowDialog();
		}

		/// <summary>
		/// The overriden GetHitTest allows the designer to indicate if it will accept
		/// the provided point as a hit on it's control. Returning true indicates that
		/// the designer host will bring the designer selected and will allow the
		/// customer use the right mouse button to pop the Site menu
		/// 
		/// The designer will forward certain mouse events to the control during design time
		/// that are necessary for the control to properly function.
		/// </summary>
		/// <param name="point">Screen position (Parent client coordinates).</param>
		/// <returns>Returns true if the control should receive the mouse events at design time.</returns>
		protected override bool GetHitTest(Point point) 
		{
			UltraControlBase	target	= this.Control as UltraControlBase;

			if (target != null)
			{
				// The control decides design-time hot areas in its own client coordinates, so the
				// screen point is converted first.
				Point	clientPoint	= this.Control.PointToClient(point);

				if (target.IsPointDesignTimeActive(clientPoint))
				{
					// Remembers that this press landed on an active area, so the drag moves that
					// follow are forwarded to the control.
					this.dragSelection = true;

					return true;
				}
				else
					return base.GetHitTest(point);
			}
			else
				return base.GetHitTest(point);
		}

		/// <summary>
		/// A new drag always starts without forwarding; GetHitTest turns it on for the next press.
		/// </summary>
		protected override void OnMouseDragBegin(int x, int y)
		{
			this.dragSelection = false;

			base.OnMouseDragBegin(x, y);
		}

		protected override void OnMouseDragEnd(bool cancel)
		{
			// Clears forwarding so a later drag that did not start on an active area does not
			// reach the control.
			this.dragSelection = false;

			base.OnMouseDragEnd(cancel);
		}

		protected override void OnMouseDragMove(int x, int y)
		{
			if (this.dragSelection)
			{
				UltraControlBase	target	= this.Control as UltraControlBase;

				if (target != null)
				{
					Point				newPoint	= this.Control.PointToClient(new Point(x,y));
					// The click count is fixed at 1 and the wheel delta at 0; only the position
					// and the buttons currently held come from real input.
					MouseEventArgs		args 		= new MouseEventArgs(Control.MouseButtons, 1, newPoint.X, newPoint.Y, 0);

					target.ForwardMouseMove(args);
				}
			}

			// The base drag handling always runs, whether or not the move was forwarded.
			base.OnMouseDragMove(x, y);
		}

		#region Control Event

		/// <summary>
		/// OnControlMouseUp
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnControlMouseUp(object sender, MouseEventArgs e)
		{
			// Tests the Right bit with a mask, so a release that includes the right button along
			// with other buttons still opens the designer context menu.
			if ((int)MouseButtons.Right == ((int)(e.Button) & (int)MouseButtons.Right))
			{
				// get the UI pos	
				Point	screenPos = new Point(e.X, e.Y);

				// Convert to Screen coordinates
				screenPos = this.Control.PointToScreen(screenPos);

				// spec our handler
				this.OnContextMenu(screenPos.X, screenPos.Y);
			}
		}

		/// <summary>
		/// OnControlMouseDown
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnControlMouseDown(object sender, MouseEventArgs e)
		{
			// A press forwarded to the control would otherwise bypass the designer, so the control
			// is selected here explicitly.
			this.SelectControl();
		}

		/// <summary>
		/// OnControlDoubleClick
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnControlDoubleClick(object sender, EventArgs e)
		{
			// default dbl click handler shows the code view.
			this.DoDefaultAction();
		}

		#endregion // Control Event

		/// <summary>
		/// Performs custom initialization for the designer.
		/// </summary>
		/// <param name="component">The component being customized.</param>
		public override void Initialize(IComponent component)
		{
			
			// Handlers are attached only to UltraControlBase controls; Dispose removes them under
			// the same type test.
			if (component is UltraControlBase)
			{
				UltraControlBase target = (UltraControlBase)component;

				// Attach handlers
				
				if (OnControlMouseUpDelegate == null)
				{
					// The delegate is stored so the same instance can be removed in Dispose.
					OnControlMouseUpDelegate = new MouseEventHandler(this.OnControlMouseUp);
				}
				target.MouseUp		+= OnControlMouseUpDelegate;	

				if (OnControlMouseDownDelegate == null)
				{
					OnControlMouseDownDelegate = new MouseEventHandler(this.OnControlMouseDown);
				}
				target.MouseDown	+= OnControlMouseDownDelegate;	

				if (OnControlDoubleClickDelegate == null)
				{
					OnControlDoubleClickDelegate = new EventHandler(this.OnControlDoubleClick);
				}
				target.DoubleClick	+= OnControlDoubleClickDelegate;	

			}
		    
			// Send the base designers message
			base.Initialize (component);
		}

		/// <summary>
		/// Disposes the UltraControlDesigner.
		/// </summary>
		/// <param name="disposing">if disposing is true then the designer should
		/// free all memory otherwize the designer should dispose only of it's specific memory.</param>
		protected override void Dispose(bool disposing) 
		{
			// Runs before base.Dispose, while this.Control still refers to the control the
			// handlers were attached to.
			if (this.Control is UltraControlBase)
			{
				UltraControlBase target = (UltraControlBase)this.Control;
	    	
				// make sure we detach the handlers
				if (OnControlMouseUpDelegate != null)
				{
					target.MouseUp		-= OnControlMouseUpDelegate;	
				}
				if (OnControlMouseDownDelegate != null)
				{
					target.MouseDown	-= OnControlMouseDownDelegate;	
				}
				if (OnControlDoubleClickDelegate != null)
				{
					target.DoubleClick	-= OnControlDoubleClickDelegate;	
				}
			}

			// Be sure to send the base designer down stream
			base.Dispose (disposing);
		}

		/// <summary>
		/// SelectControl
		/// </summary>
		private void SelectControl()
		{
			ISelectionService	service		= (ISelectionService)GetService(typeof(ISelectionService));

			if (service == null)
				return;

			// Replace makes this control the only selected component.
			service.SetSelectedComponents( new object[] { this.Control }, SelectionTypes.Replace );
		}

		#region Data

		private bool verbsAdded  = false;
		
		private EventHandler		OnControlDoubleClickDelegate;
		private MouseEventHandler	OnControlMouseUpDelegate;
		private MouseEventHandler	OnControlMouseDownDelegate;
        /// <summary>
        /// True only between a hit on a design-time active area and the end of that drag.
        /// </summary>
        private bool dragSelection = false;

        #endregion // Data
    }

    #endregion // UltraControlDesigner Class
}
