using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Abstract class for user defined function libraries.
	/// </summary>
	[ToolboxBitmap(typeof(UltraCalcManager), "ToolboxBitmaps.CLR2.UltraCalcUserDefinedLibraryBase.png")]
	[ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow)]
	public abstract class UltraCalcUserDefinedLibraryBase : Component
	{
		#region Private Fields
		
		private IUltraCalcManager				calcManager = null;

		#endregion Private Fields

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraCalcUserDefinedLibraryBase"/> class.
		/// </summary>
		protected UltraCalcUserDefinedLibraryBase()
		{
		}

		#endregion Constructor

		#region Base Overrides

		/// <summary>
		/// Gets or sets the associated calculation manager.
		/// </summary>
		[DefaultValue((string)null)]
		[Browsable(false)]
		public IUltraCalcManager CalcManager
		{
			get
			{
				return this.calcManager;
			}
			set
			{
				// Assigning the same manager again skips re-registration and a duplicate Disposed
				// handler.
				if (this.calcManager != value)
				{
					// Unhooked before the field changes, because ConcreteCalcManager reads the
					// field; otherwise disposing the old manager would later clear the new one.
					if (this.ConcreteCalcManager != null)
						this.ConcreteCalcManager.Disposed -= new EventHandler(this.OnCalcManagerDisposed);

					this.calcManager = value;

					if (this.ConcreteCalcManager != null)
					{
						// GetType() gives the derived library's assembly, so its functions are the
						// ones registered. A manager that isn't an UltraCalcManager is stored with
						// no registration or disposal tracking.
						this.ConcreteCalcManager.RegisterUserDefinedFunctionLibrary(this.GetType().Assembly);						
						this.ConcreteCalcManager.Disposed += new EventHandler(this.OnCalcManagerDisposed);
					}
				}
			}
		}

		/// <summary>
		/// Handler called when the calc manager is disposed
		/// </summary>
		private void OnCalcManagerDisposed(object sender, EventArgs e)
		{
			if (this.ConcreteCalcManager != null)
			{
				this.ConcreteCalcManager.Disposed -= new EventHandler(this.OnCalcManagerDisposed);
				this.calcManager = null;
			}
		}

		#endregion Base Overrides

		#region Properties

		private UltraCalcManager ConcreteCalcManager
		{
			get
			{
				return this.calcManager as UltraCalcManager;
			}
		}

		#endregion Properties
	}
}
