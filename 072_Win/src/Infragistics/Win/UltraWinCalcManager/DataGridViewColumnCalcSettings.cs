#region Using directives
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

using Infragistics.Win.CalcEngine;
using Infragistics.Shared;
#endregion // Using directives

namespace Infragistics.Win.UltraWinCalcManager
{
    /// <summary>
    /// Provides calculations settings at the column level.
    /// </summary>
    /// <remarks>
    /// <para class="body">Members of this class provide the necessary formula and error value at the column level</para>
    /// </remarks>
    [TypeConverter(typeof(DataGridViewCalcSettingsConverter))]
    public class DataGridViewColumnCalcSettings: SubObjectBase,
                                                 IFormulaProvider
    {
        /// <summary>
        /// Column-level calculation settings: the formula, the error value and an optional value
        /// converter, bound to one column and one manager.
        /// </summary>
        private string formula;
        private object errorValue;
        private IFormulaValueConverter formulaValueConverter;
        private ColumnReference columnReference;

        internal DataGridViewColumn column;
        internal UltraCalcManager calcManager;

        internal bool isPropertyChangeHooked;

        #region Constants
        private const string DEFAULT_formula = null;
        /// <summary>
        /// A null error value is shown as DBNull through ErrorValueResolved.
        /// </summary>
        private const object DEFAULT_errorValue = null;

        #endregion // Constants

        /// <summary>
        /// Creates <see cref="DataGridViewColumnCalcSettings"/> instance
        /// </summary>
        public DataGridViewColumnCalcSettings() : this(null, null)
        {
        }

        /// <summary>
        /// Creates <see cref="DataGridViewColumnCalcSettings"/>
        /// </summary>
        /// <param name="errorValue"><see cref="ErrorValue"/> property</param>
        /// <param name="formula"><see cref="Formula"/> property</param>
        public DataGridViewColumnCalcSettings(object errorValue, string formula)
        {
            this.errorValue = errorValue;
            this.formula = formula;
        }


        #region Props

        #region Formula

        /// <summary>
        /// Specifies the formula used to calaculate values in this column
        /// </summary>
        [LocalizedDescription("LD_CalcSettings_P_Formula")]
        [LocalizedCategory("LC_Behavior")]
    	[Editor(typeof(Infragistics.Win.UltraWinCalcManager.FormulaBuilder.FormulaUITypeEditor),
            typeof(System.Drawing.Design.UITypeEditor))]
        [MergableProperty(false)]
        [DefaultValue(DataGridViewColumnCalcSettings.DEFAULT_formula)]
        public string Formula
        {
            get { return this.formula; }
            set 
            {
                // The formula is trimmed before the comparison, so assigning the same text with
                // extra spaces changes nothing.
                if ( value != null )
                    value = value.Trim();

                if ( this.formula != value )
                {
                    this.formula = value;

                    // At design time or while the manager is initializing, the formula is only
                    // stored. Deferred compilation through CreateColumnReference picks it up
                    // later.
                    if ( this.calcManager != null && !this.calcManager.IsInDesignMode && !this.calcManager.initializing)
                    {
                        ColumnReference reference = this.ColumnReference;
                        if ( reference != null )
                            reference.SetAndCompileFormula( this.formula );
                    }

                    NotifyPropChange(PropertyIds.Formula);
                }
            }
        }
        #endregion // Formula

        #region FormulaValueConverter

        /// <summary>
        /// Gets or sets the formula value converter to be used when storing values.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IFormulaValueConverter FormulaValueConverter
        {
            get { return this.formulaValueConverter; }
            set { this.formulaValueConverter = value; }
        }
        #endregion // FormulaValueConverter

        #region ErrorValue

        /// <summary>
        /// Specifies the value when the attempt to calculate the task failes
        /// </summary>
        [LocalizedDescription("LD_CalcSettings_P_ErrorValue")]
        [LocalizedCategory("LC_Behavior")]
        [Editor(typeof(PrimitiveTypeUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(PrimitiveTypeConverter))]
        [DefaultValue(DataGridViewColumnCalcSettings.DEFAULT_errorValue)]
        public object ErrorValue
        {
            get
            {
                return this.errorValue;
            }
            set
            {
                // This compares references, so a boxed value equal to the current one still counts
                // as a change and raises the notification.
                if ( this.errorValue != value )
                {
                    this.errorValue = value;
                    NotifyPropChange( PropertyIds.ErrorValue );
                }
            }
        }
        #endregion // ErrorValue

        internal ColumnReference ColumnReference
        {
            // Resolved lazily through the manager. This can return null when the column has no
            // grid or the grid is not used by the manager.
            get
            {
                if (this.columnReference == null)
                {
                    this.columnReference = this.CalcManager.DataGridViewReferenceManager.GetColumnReference(this.column);
                }
                return this.columnReference;
            }
            set { this.columnReference = value; }
        }

        internal UltraCalcManager CalcManager
        {
            get { return this.calcManager; }
        }
        
        internal IUltraCalcManager iUltraCalcManager
        {
            get { return this.calcManager; }
        }

        internal DataGridViewColumn Column
        {
            get { return this.column; }

            set
            {
                if (this.column != value)
                {
                    this.column = value;
                }
            }
        }

        internal bool HasFormula
        {
            get
            {
                return this.Formula != null && this.Formula.Length > 0;
            }
        }

        internal bool HasReference
        {
            get { return this.columnReference != null; }
        }

        internal object ErrorValueResolved
        {
            get
            {
                if (this.errorValue == null)
                    return DBNull.Value;
                return this.errorValue;
            }
        }

        /// <summary>
        /// The reference is unregistered from the engine before it is disposed, and the field is
        /// cleared so the next ColumnReference access makes a new one.
        /// </summary>
        internal void RemoveReference()
        {
            if (this.columnReference != null && this.calcManager != null)
            {
                this.iUltraCalcManager.RemoveReference(this.columnReference);
                this.columnReference.Dispose();
                this.columnReference = null;
            }
        }

        internal void CreateColumnReference()
        {
            if ( null == this.calcManager )
                return;

            // Since we need to create the column reference when we hook the formula, 
            // put this col calc settings onto the pending list.
            //
            if (this.calcManager.initializing)
            {
                this.calcManager.ReferencesForDeferredFormulaCompilation.Add(this);
                return;
            }

            if (this.Column == null || this.Column.DataGridView == null)
                return;

            GridReference gridReference = this.calcManager.DataGridViewReferenceManager.GetGridReference(this.Column.DataGridView);
            
            if (gridReference == null)
                return;

            this.columnReference =  gridReference.GetColumnReference ( this.Column );
            // This compiles even when formula is null; see the note in
            // GridReference.GetColumnReference about null formulas and unhooking.
            this.columnReference.SetAndCompileFormula( this.formula );
        }

        /// <summary>Returns a boolean value indicating if the object needs to be persisted.</summary>
        /// <returns>Boolean value indicating if the object needs to be persisted.</returns>
        public bool ShouldSerialize()
        {
            // An empty formula string still counts as set here, because only null is treated as
            // the default.
            return (this.ErrorValue != null || null != this.Formula);
        }

        /// <summary> Resets the object</summary>
        public void Reset()
        {
            // These go through the setters, so Reset raises change notifications and can recompile
            // the column.
            this.ErrorValue = null;
            this.Formula = null;
        }

        /// <summary>
        /// Provides a string representation of this instance. This is typically the formula
        /// used to provide a summary value for the column.
        /// </summary>
        /// <returns>A string representation of this instance.</returns>
        public override string ToString()
        {
            string formula = this.formula == null ? string.Empty : this.formula;
            string s = string.Format("Formula: [{0}]", formula);
            return s;
        }

        #endregion

        #region IFormulaProvider Members

        /// <summary>
        /// This may build the column reference on first access; see ColumnReference.
        /// </summary>
        IUltraCalcReference IFormulaProvider.Reference
        {
            get { return this.ColumnReference; }
        }

        IUltraCalcParticipant IFormulaProvider.Participant
        {
            get { return null; }
        }

        IUltraCalcManager IFormulaProvider.CalcManager
        {
            get { return this.calcManager; }
        }

        #endregion
    }
}
